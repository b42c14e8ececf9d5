namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpRandomKey")]
  public class RpRandomKey : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This connection's random key, encrypted with the client's RSA public key (OAEP SHA-1).
    /// </summary>
    public RpRandomKey() {}
    
    private byte[] _encryptedKey;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"encryptedKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] encryptedKey
    {
      get { return _encryptedKey; }
      set { _encryptedKey = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
