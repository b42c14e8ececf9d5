/*
 * Protobuf-net request that carries the RqData header, a realm number, a camp, a token and two
 * optional flags. Four fields are marked IsRequired, so the serializer writes them even when they
 * hold their default values. The two optional ones carry DefaultValue attributes and are dropped
 * when unchanged. The class only stores values, and the serializer reads the attributes to lay out
 * fields 1 to 6.
 */
namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqCreateUser")]
  public class RqCreateUser : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Creates a player in realm realmId for camp. skipFte is set when the tutorial is skipped;
    /// randomChooseFlag tells whether the camp was chosen at random.
    /// </summary>
    public RqCreateUser() {}
    
    private RqData _rqData;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RqData rqData
    {
      get { return _rqData; }
      set { _rqData = value; }
    }
    /// <summary>
    /// realmId is an unsigned varint. Being required, it is written even when it is 0 rather than
    /// being dropped like the optional fields.
    /// </summary>
    private uint _realmId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"realmId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint realmId
    {
      get { return _realmId; }
      set { _realmId = value; }
    }
    /// <summary>
    /// camp is a signed varint: a camp of 2 costs one byte, while a negative camp would cost ten
    /// because TwosComplement sign-extends it.
    /// </summary>
    private int _camp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int camp
    {
      get { return _camp; }
      set { _camp = value; }
    }
    private string _token;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    /// <summary>
    /// The bool is encoded as varint 0 or 1, and since its default is false, only true reaches the
    /// wire.
    /// </summary>
    private bool _skipFte = default(bool);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"skipFte", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool skipFte
    {
      get { return _skipFte; }
      set { _skipFte = value; }
    }
    /// <summary>
    /// This 64-bit field is a plain varint whose DefaultValue is 0, so 0 is omitted. Large values
    /// can take up to ten bytes; for example, 1 takes one byte and 2^63 takes ten.
    /// </summary>
    private ulong _randomChooseFlag = default(ulong);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"randomChooseFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong randomChooseFlag
    {
      get { return _randomChooseFlag; }
      set { _randomChooseFlag = value; }
    }
    /// <summary>
    /// Holds unknown fields picked up during deserialization, so a message read and re-sent keeps
    /// them. The store is made only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
