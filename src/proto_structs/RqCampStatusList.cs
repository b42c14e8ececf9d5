/*
 * Request message asking for camp status in one realm, with both the rqData header and the realmId
 * number marked required.
 */
namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqCampStatusList")]
  public class RqCampStatusList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Asks for the camps of realm realmId.
    /// </summary>
    public RqCampStatusList() {}
    
    private RqData _rqData;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RqData rqData
    {
      get { return _rqData; }
      set { _rqData = value; }
    }
    /// <summary>
    /// Required, so realmId is written even when it is 0; realm 0 is sent explicitly rather than
    /// dropped as a default.
    /// </summary>
    private uint _realmId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"realmId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint realmId
    {
      get { return _realmId; }
      set { _realmId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Holds fields read from the wire that match no member, so serializing the object again passes
    /// them on.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
