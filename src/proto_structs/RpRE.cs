namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpRE")]
  public class RpRE : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Request error: the request with this seqNum failed with errorId (a common.ErrorId).
    /// </summary>
    public RpRE() {}
    
    private uint _seqNum;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"seqNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint seqNum
    {
      get { return _seqNum; }
      set { _seqNum = value; }
    }
    private int _errorId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"errorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int errorId
    {
      get { return _errorId; }
      set { _errorId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
