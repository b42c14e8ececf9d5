namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpError")]
  public class RpError : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An error the server reports, with the text to show. errorId is a common.ErrorId.
    /// </summary>
    public RpError() {}
    
    private int _errorId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"errorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int errorId
    {
      get { return _errorId; }
      set { _errorId = value; }
    }
    private string _message = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string message
    {
      get { return _message; }
      set { _message = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
