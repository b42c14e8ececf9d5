/*
 * Protobuf-net request message whose four members are all marked required: field 1, a realmId
 * number at field 2, and playerId and token strings at fields 3 and 4. Each is written on every
 * serialize.
 */
namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqUserLogin")]
  public class RqUserLogin : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Logs the player playerId in on realm realmId, with the token from RpDeviceReg.
    /// </summary>
    public RqUserLogin() {}
    
    private RqData _rqData;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RqData rqData
    {
      get { return _rqData; }
      set { _rqData = value; }
    }
    /// <summary>
    /// Required, so realmId is written even when it is 0, as tag 2 and one zero byte, rather than
    /// being dropped the way an optional zero would be.
    /// </summary>
    private uint _realmId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"realmId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint realmId
    {
      get { return _realmId; }
      set { _realmId = value; }
    }
    private string _playerId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    /// <summary>
    /// token travels as length-prefixed UTF-8 like playerId, and both are always written because of
    /// IsRequired.
    /// </summary>
    private string _token;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
