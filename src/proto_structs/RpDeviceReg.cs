/*
 * A protobuf-net message holding an optional RpData, a required hasUser flag, an optional User and
 * a required token string.
 */
namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpDeviceReg")]
  public class RpDeviceReg : global::ProtoBuf.IExtensible
  {
    public RpDeviceReg() {}
    
    private RpData _rpData = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    /// <summary>
    /// hasUser is written on every serialization. Nothing in this class ties it to whether user is
    /// null, so the two are set independently.
    /// </summary>
    private bool _hasUser;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"hasUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool hasUser
    {
      get { return _hasUser; }
      set { _hasUser = value; }
    }
    /// <summary>
    /// This field's DefaultValue is null, so it is left out of the output while user is null, and a
    /// reader then sees null.
    /// </summary>
    private User _user = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"user", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public User user
    {
      get { return _user; }
      set { _user = value; }
    }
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
