/*
 * A protobuf-net message holding an optional RpData, a title, a content string and an endAt value.
 * Title, content and endAt are required and always written.
 */
namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpCustomActivityInfo")]
  public class RpCustomActivityInfo : global::ProtoBuf.IExtensible
  {
    public RpCustomActivityInfo() {}
    
    private RpData _rpData = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    /// <summary>
    /// These required strings have no initializer, so they start null until they are set or
    /// deserialized.
    /// </summary>
    private string _title;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    private string _content;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    /// <summary>
    /// A signed 64-bit value with TwosComplement: 0 takes one byte and any negative value takes
    /// ten.
    /// </summary>
    private long _endAt;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"endAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long endAt
    {
      get { return _endAt; }
      set { _endAt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
