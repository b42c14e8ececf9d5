/*
 * Protobuf-net request that sends the RqData header together with device and client details. Three
 * fields are required: the header, mobileId and randomKey. These are written even when they hold
 * defaults. The four optional strings start out empty and carry DefaultValue(""), so they stay off
 * the wire until a caller sets them to something else, and a reader that gets none of them sees
 * empty strings rather than null. The class only stores values for the serializer.
 */
namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqDeviceReg")]
  public class RqDeviceReg : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Registers the device on this connection. randomKey is the key the server gave in
    /// RpRandomKey, decrypted, which ties the registration to this connection.
    /// </summary>
    public RqDeviceReg() {}
    
    private RqData _rqData;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RqData rqData
    {
      get { return _rqData; }
      set { _rqData = value; }
    }
    /// <summary>
    /// mobileId is required in the contract, so it is written on every send, unlike the optional
    /// strings further down.
    /// </summary>
    private string _mobileId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"mobileId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string mobileId
    {
      get { return _mobileId; }
      set { _mobileId = value; }
    }
    private string _randomKey;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"randomKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string randomKey
    {
      get { return _randomKey; }
      set { _randomKey = value; }
    }
    /// <summary>
    /// channel starts as an empty string, and because that matches its DefaultValue, it is skipped
    /// when serialized. A non-empty channel is written as a length-prefixed string.
    /// </summary>
    private string _channel = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string channel
    {
      get { return _channel; }
      set { _channel = value; }
    }
    /// <summary>
    /// token follows the same rule as channel: the initial empty value is never sent, and any other
    /// value is written.
    /// </summary>
    private string _token = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    /// <summary>
    /// platform is initialised to the same value as its DefaultValue attribute, so a field the
    /// caller never sets costs nothing on the wire.
    /// </summary>
    private string _platform = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"platform", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string platform
    {
      get { return _platform; }
      set { _platform = value; }
    }
    /// <summary>
    /// version behaves like the other optional strings: it is written only once it differs from the
    /// empty initial value.
    /// </summary>
    private string _version = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string version
    {
      get { return _version; }
      set { _version = value; }
    }
    /// <summary>
    /// Keeps fields that the reader finds but this class does not declare, so a re-serialized
    /// registration still carries them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
