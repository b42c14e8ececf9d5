namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqRandomKey")]
  public class RqRandomKey : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Asks for this connection's random key. publicKey is the client's RSA public key
    /// (SubjectPublicKeyInfo, DER), which the server encrypts the key with.
    /// </summary>
    public RqRandomKey() {}
    
    private RqData _rqData;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RqData rqData
    {
      get { return _rqData; }
      set { _rqData = value; }
    }
    private byte[] _publicKey;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"publicKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] publicKey
    {
      get { return _publicKey; }
      set { _publicKey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
