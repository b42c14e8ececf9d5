/*
 * Describes the PlayerShortermActivityRecord protobuf-net message. It holds a required id, process
 * and updatedAt, plus a repeated list of booleans. Fields with numbers not declared here are kept
 * in an extension buffer, so they are written back when the object is serialized again.
 */
namespace proto_structs {
          [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerShortermActivityRecord")]
  public partial class PlayerShortermActivityRecord : global::ProtoBuf.IExtensible
  {
    private string _id = default(string);
    /// <summary>
    /// The list is readonly and has no setter, so deserialization appends to this same list. It is
    /// not marked packed, so each bool is written under its own field-2 key.
    /// </summary>
    private readonly global::System.Collections.Generic.List<bool> _claimedStatus = new global::System.Collections.Generic.List<bool>();
    private int _process;
    private long _updatedAt;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"claimedStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<bool> claimedStatus
    {
      get { return _claimedStatus; }
    }

    /// <summary>
    /// ZigZag encodes the int so negatives stay short: -1 is written as 1 and 2 as 4, each in one
    /// varint byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"process", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int process
    {
      get { return _process; }
      set { _process = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"updatedAt", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public long updatedAt
    {
      get { return _updatedAt; }
      set { _updatedAt = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
