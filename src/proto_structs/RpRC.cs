namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpRC")]
  public class RpRC : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Request complete: the server has handled the request with this seqNum. serverTime is the
    /// server's clock in milliseconds, which ApplicationProxy keeps the client clock on.
    /// </summary>
    public RpRC() {}
    
    private uint _seqNum;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"seqNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint seqNum
    {
      get { return _seqNum; }
      set { _seqNum = value; }
    }
    private ulong _serverTime = default(ulong);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong serverTime
    {
      get { return _serverTime; }
      set { _serverTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
