/*
 * A protobuf-net message naming one march by its string id, alongside the optional RpData at field
 * 1.
 */
namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpDismissedMassMarch")]
  public class RpDismissedMassMarch : global::ProtoBuf.IExtensible
  {
    public RpDismissedMassMarch() {}
    
    private RpData _rpData = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    /// <summary>
    /// This field is required and has no initializer. It starts null until it is assigned or
    /// deserialized.
    /// </summary>
    private string _marchId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"marchId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string marchId
    {
      get { return _marchId; }
      set { _marchId = value; }
    }
    /// <summary>
    /// Unknown fields from the wire are kept here so they survive a round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
