namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqData")]
  public class RqData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Header of every request: the sequence number SocketMgr keys the RC/RE callbacks on.
    /// Sent on its own for requests without arguments, else nested as required field 1.
    /// </summary>
    public RqData() {}
    
    private uint _seqNum;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"seqNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint seqNum
    {
      get { return _seqNum; }
      set { _seqNum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
