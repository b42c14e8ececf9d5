/*
 * Holds one owner record as a protobuf message. It carries player id, name, icon and level, four
 * ulong values, a double gatherSpeedEffect, a march team id, a ulong power, a uint load and an
 * optional nested MarchTeam. Twelve of the thirteen fields are required and written on every
 * serialize. Only marchTeamInfo is optional, and it is dropped while null. Unknown tags survive
 * round trips through extensionObject.
 */
namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SuperResourceTileOwner")]
  public partial class SuperResourceTileOwner : global::ProtoBuf.IExtensible
  {
    public SuperResourceTileOwner() {}
    
    private string _playerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private string _playerName;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    private string _playerIcon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"playerIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerIcon
    {
      get { return _playerIcon; }
      set { _playerIcon = value; }
    }
    private uint _playerLevel;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"playerLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint playerLevel
    {
      get { return _playerLevel; }
      set { _playerLevel = value; }
    }
    /// <summary>
    /// takenAt here is ulong, while MapTreasure.takenAt is long. A negative long cast to ulong
    /// wraps around, so -2 becomes 18446744073709551614.
    /// </summary>
    private ulong _takenAt;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"takenAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong takenAt
    {
      get { return _takenAt; }
      set { _takenAt = value; }
    }
    private ulong _expiredAt;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"expiredAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong expiredAt
    {
      get { return _expiredAt; }
      set { _expiredAt = value; }
    }
    private ulong _startTaken;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"startTaken", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong startTaken
    {
      get { return _startTaken; }
      set { _startTaken = value; }
    }
    /// <summary>
    /// Stored as a ulong varint, so any 64-bit unsigned value passes through. For example, 1 takes
    /// one byte and 2^32 takes five.
    /// </summary>
    private ulong _canCollect;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"canCollect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong canCollect
    {
      get { return _canCollect; }
      set { _canCollect = value; }
    }
    /// <summary>
    /// A double. Mixing it with the ulong fields needs explicit conversion, and converting a ulong
    /// above 2^53 to double can lose precision.
    /// </summary>
    private double _gatherSpeedEffect;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"gatherSpeedEffect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double gatherSpeedEffect
    {
      get { return _gatherSpeedEffect; }
      set { _gatherSpeedEffect = value; }
    }
    private string _marchTeamId;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"marchTeamId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string marchTeamId
    {
      get { return _marchTeamId; }
      set { _marchTeamId = value; }
    }
    /// <summary>
    /// Unsigned, so it cannot hold a negative value, unlike MassMarchInfo.totalPower, which is a
    /// long.
    /// </summary>
    private ulong _marchTeamPower;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"marchTeamPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong marchTeamPower
    {
      get { return _marchTeamPower; }
      set { _marchTeamPower = value; }
    }
    private uint _marchTeamLoad;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"marchTeamLoad", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint marchTeamLoad
    {
      get { return _marchTeamLoad; }
      set { _marchTeamLoad = value; }
    }
    /// <summary>
    /// Optional and null by default. A reader that gets no tag 13 sees null, so check it before
    /// touching its members.
    /// </summary>
    private MarchTeam _marchTeamInfo = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"marchTeamInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MarchTeam marchTeamInfo
    {
      get { return _marchTeamInfo; }
      set { _marchTeamInfo = value; }
    }

    /// <summary>
    /// Keeps fields whose tags are not declared in this class, allocated on demand, so reading and
    /// re-writing preserves them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
