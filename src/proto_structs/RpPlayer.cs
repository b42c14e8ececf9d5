/*
 * Describes the RpPlayer protobuf-net message, a flat record of one player's profile, currency,
 * alliance, energy, feats and timing values, plus an optional nested RpData. Each property maps to
 * a fixed field number, and that number identifies it on the wire, not its position in the class.
 * Renumbering or reusing a number changes how existing data is read. Required members are written
 * every time, while optional members with a DefaultValue are skipped while they equal that
 * default. Fields with numbers not declared here are held in extensionObject through IExtensible
 * and are written back out.
 */
namespace proto_structs {
          [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpPlayer")]
  public partial class RpPlayer : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Starts null; see the field 1 attribute for how a null value is handled on the wire.
    /// </summary>
    private proto_structs.RpData _rpData;
    private string _id;
    private string _userId;
    private string _name;
    private string _desc;
    private uint _level;
    /// <summary>
    /// A ulong is written as an unsigned varint, so values up to 2^64-1 take at most ten bytes.
    /// </summary>
    private ulong _exp;
    private ulong _power;
    private uint _realmId;
    private ulong _gold;
    private long _shareExp;
    private proto_structs.CampType _campType;
    private string _icon;
    private uint _shareSkillPoint;
    private long _lastSkillPointSpawnAt;
    private string _allianceId;
    private proto_structs.AllianceTitle _allianceTitle;
    /// <summary>
    /// The field starts at 0, which matches its DefaultValue, so a fresh instance writes no field
    /// 18 until growthPoint changes.
    /// </summary>
    private long _growthPoint = default(long);
    private bool _alreadyJoinedAlliance;
    private uint _accCounts = default(uint);
    private bool _claimedAcc = default(bool);
    private ulong _vipExperience;
    private uint _nameChangedTimes;
    private bool _notShowIpPos;
    private uint _allianceKickOutTimes;
    private uint _energy;
    private long _lastEnergySpawnAt;
    private ulong _playerContributePoints;
    private long _canJoinAllianceAt;
    private long _createAt;
    private uint _feats;
    private uint _featsLevel;
    private long _lastTimeFeatsAward;
    private uint _getFeatsToday;
    private uint _tradePortDrawFreeTimes;
    private long _tradePortDrawFreeTimesLastUpdateAt;
    private proto_structs.CampPosition _campPosition;
    private uint _completedChapter = default(uint);
    private proto_structs.CapitalPosition _capitalPosition;
    private long _soul = default(long);
    /// <summary>
    /// Backing store for unrecognized fields. It is created by Extensible.GetExtensionObject only
    /// when createIfMissing is true, so it can stay null.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Field 1 is a nested, length-delimited message. Because it is optional with a null default,
    /// it is omitted whenever rpData is null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(proto_structs.RpData))]
    public proto_structs.RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    /// <summary>
    /// Field 2 uses the length-delimited wire type, so its key is the single byte 18, from (2
    /// &lt;&lt; 3) | 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string userId
    {
      get { return _userId; }
      set { _userId = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string desc
    {
      get { return _desc; }
      set { _desc = value; }
    }
    /// <summary>
    /// TwosComplement on a uint gives a plain varint: a level of 300 is written as the two bytes
    /// 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong power
    {
      get { return _power; }
      set { _power = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"realmId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint realmId
    {
      get { return _realmId; }
      set { _realmId = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    /// <summary>
    /// shareExp is signed and ZigZag encoded, so -3 becomes 5 and 3 becomes 6, and small negative
    /// values stay at one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"shareExp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public long shareExp
    {
      get { return _shareExp; }
      set { _shareExp = value; }
    }
    /// <summary>
    /// campType is required, so its value is written even when it is the enum's zero member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"campType", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public proto_structs.CampType campType
    {
      get { return _campType; }
      set { _campType = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"shareSkillPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint shareSkillPoint
    {
      get { return _shareSkillPoint; }
      set { _shareSkillPoint = value; }
    }
    /// <summary>
    /// These timestamp-style longs use ZigZag, so a positive n is written as 2n (1000 goes out as
    /// 2000). Near a 7-bit boundary this can cost one byte more than a plain varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"lastSkillPointSpawnAt", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public long lastSkillPointSpawnAt
    {
      get { return _lastSkillPointSpawnAt; }
      set { _lastSkillPointSpawnAt = value; }
    }
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceId
    {
      get { return _allianceId; }
      set { _allianceId = value; }
    }
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"allianceTitle", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public proto_structs.AllianceTitle allianceTitle
    {
      get { return _allianceTitle; }
      set { _allianceTitle = value; }
    }
    /// <summary>
    /// The serializer skips field 18 while growthPoint is 0. A reader that finds no field 18 leaves
    /// the 0 set at construction.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"growthPoint", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long growthPoint
    {
      get { return _growthPoint; }
      set { _growthPoint = value; }
    }
    /// <summary>
    /// As a required bool, false is still written as a zero byte after its key. By contrast, the
    /// optional claimedAcc (field 21) is dropped when false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"alreadyJoinedAlliance", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool alreadyJoinedAlliance
    {
      get { return _alreadyJoinedAlliance; }
      set { _alreadyJoinedAlliance = value; }
    }
    /// <summary>
    /// accCounts (default 0) follows the same skip-at-default rule as growthPoint, and claimedAcc
    /// (default false) below does too.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"accCounts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint accCounts
    {
      get { return _accCounts; }
      set { _accCounts = value; }
    }
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"claimedAcc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool claimedAcc
    {
      get { return _claimedAcc; }
      set { _claimedAcc = value; }
    }
    /// <summary>
    /// vipExperience and nameChangedTimes are required unsigned values, written as plain varints
    /// even when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"vipExperience", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong vipExperience
    {
      get { return _vipExperience; }
      set { _vipExperience = value; }
    }
    [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"nameChangedTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint nameChangedTimes
    {
      get { return _nameChangedTimes; }
      set { _nameChangedTimes = value; }
    }
    /// <summary>
    /// Field 50 sits out of numeric order among the properties. Its number, not its position,
    /// identifies it, and like every number above 15 it needs a two-byte key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(50, IsRequired = true, Name=@"notShowIpPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool notShowIpPos
    {
      get { return _notShowIpPos; }
      set { _notShowIpPos = value; }
    }
    /// <summary>
    /// allianceKickOutTimes is field 36 even though it is declared here. Moving the property leaves
    /// the wire format unchanged, but changing the number does not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(36, IsRequired = true, Name=@"allianceKickOutTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint allianceKickOutTimes
    {
      get { return _allianceKickOutTimes; }
      set { _allianceKickOutTimes = value; }
    }
    /// <summary>
    /// energy (field 24) and lastEnergySpawnAt (field 25) are both required and stored as plain
    /// values. This class does no arithmetic on them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint energy
    {
      get { return _energy; }
      set { _energy = value; }
    }
    [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"lastEnergySpawnAt", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public long lastEnergySpawnAt
    {
      get { return _lastEnergySpawnAt; }
      set { _lastEnergySpawnAt = value; }
    }
    [global::ProtoBuf.ProtoMember(26, IsRequired = true, Name=@"playerContributePoints", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong playerContributePoints
    {
      get { return _playerContributePoints; }
      set { _playerContributePoints = value; }
    }
    [global::ProtoBuf.ProtoMember(27, IsRequired = true, Name=@"canJoinAllianceAt", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public long canJoinAllianceAt
    {
      get { return _canJoinAllianceAt; }
      set { _canJoinAllianceAt = value; }
    }
    /// <summary>
    /// createAt is a required signed long, so a value of 0 is still written as field 28.
    /// </summary>
    [global::ProtoBuf.ProtoMember(28, IsRequired = true, Name=@"createAt", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public long createAt
    {
      get { return _createAt; }
      set { _createAt = value; }
    }
    [global::ProtoBuf.ProtoMember(29, IsRequired = true, Name=@"feats", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint feats
    {
      get { return _feats; }
      set { _feats = value; }
    }
    [global::ProtoBuf.ProtoMember(30, IsRequired = true, Name=@"featsLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint featsLevel
    {
      get { return _featsLevel; }
      set { _featsLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(31, IsRequired = true, Name=@"lastTimeFeatsAward", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public long lastTimeFeatsAward
    {
      get { return _lastTimeFeatsAward; }
      set { _lastTimeFeatsAward = value; }
    }
    /// <summary>
    /// getFeatsToday is stored as given. Nothing in this class resets it or relates it to
    /// lastTimeFeatsAward.
    /// </summary>
    [global::ProtoBuf.ProtoMember(32, IsRequired = true, Name=@"getFeatsToday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint getFeatsToday
    {
      get { return _getFeatsToday; }
      set { _getFeatsToday = value; }
    }
    [global::ProtoBuf.ProtoMember(33, IsRequired = true, Name=@"tradePortDrawFreeTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint tradePortDrawFreeTimes
    {
      get { return _tradePortDrawFreeTimes; }
      set { _tradePortDrawFreeTimes = value; }
    }
    [global::ProtoBuf.ProtoMember(34, IsRequired = true, Name=@"tradePortDrawFreeTimesLastUpdateAt", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public long tradePortDrawFreeTimesLastUpdateAt
    {
      get { return _tradePortDrawFreeTimesLastUpdateAt; }
      set { _tradePortDrawFreeTimesLastUpdateAt = value; }
    }
    /// <summary>
    /// This optional enum is skipped on write while it equals POSITION_MASSES. A reader that finds
    /// no field 35 leaves whatever value the field had at construction.
    /// </summary>
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"campPosition", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(proto_structs.CampPosition.POSITION_MASSES)]
    public proto_structs.CampPosition campPosition
    {
      get { return _campPosition; }
      set { _campPosition = value; }
    }
    /// <summary>
    /// completedChapter follows the usual optional rule: it is written as field 37 only when it is
    /// not 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"completedChapter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint completedChapter
    {
      get { return _completedChapter; }
      set { _completedChapter = value; }
    }
    /// <summary>
    /// Follows the same rule as campPosition, with CAPITAL_POSITION_MASSES as the value that is not
    /// written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"capitalPosition", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(proto_structs.CapitalPosition.CAPITAL_POSITION_MASSES)]
    public proto_structs.CapitalPosition capitalPosition
    {
      get { return _capitalPosition; }
      set { _capitalPosition = value; }
    }
    /// <summary>
    /// soul (field 39) is an optional ZigZag long with default 0. Negative amounts can travel on
    /// the wire, but 0 is never written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"soul", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long soul
    {
      get { return _soul; }
      set { _soul = value; }
    }
    /// <summary>
    /// Explicit IExtensible member that protobuf-net calls to store and replay unknown fields.
    /// Passing the field by ref lets the helper create the buffer the first time it is needed.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
