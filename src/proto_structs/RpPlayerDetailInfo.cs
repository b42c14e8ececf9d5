/*
 * Describes the RpPlayerDetailInfo protobuf-net message. It carries a player's identity, level and
 * experience, alliance id, name, tag and flag, battle counters, rank, camp, feats level, arena
 * rank, VIP level and a list of SimpleGeneral entries, with an optional RpData header. Required
 * members are always written, while optional ones are written only when they differ from their
 * declared defaults. The repeated topGeneral list writes each element as its own nested message.
 * Unrecognized fields go to extensionObject and are written back on re-serialization.
 */
namespace proto_structs {
          [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpPlayerDetailInfo")]
  public partial class RpPlayerDetailInfo : global::ProtoBuf.IExtensible
  {
    private proto_structs.RpData _rpData;
    private string _playerId;
    private string _playerName;
    private string _playerIcon;
    private uint _playerLevel;
    private ulong _playerExp;
    private string _allianceId;
    /// <summary>
    /// Starts as an empty string, so an unset alliance name reads as "" rather than null. Because
    /// of DefaultValue(""), an empty name is not written.
    /// </summary>
    private string _allianceName = string.Empty;
    /// <summary>
    /// Follows the same empty-string start and skip-when-empty rule as _allianceName.
    /// </summary>
    private string _allianceTag = string.Empty;
    /// <summary>
    /// Also starts as "" and is written only when non-empty.
    /// </summary>
    private string _allianceFlag = string.Empty;
    private uint _killTroopCount;
    private uint _loseTroopCount;
    private uint _attackWinTimes;
    private uint _attackLoseTimes;
    private uint _spyTimes;
    private uint _defenseWinTimes;
    private uint _defenseLoseTimes;
    private uint _rank;
    private proto_structs.CampType _camp;
    private uint _featsLevel;
    /// <summary>
    /// This list is readonly and filled in place by the deserializer, which appends. Reading into
    /// an instance that already has entries adds to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<proto_structs.SimpleGeneral> _topGeneral = new global::System.Collections.Generic.List<proto_structs.SimpleGeneral>();
    private int _arenaRank = default(int);
    private int _vipLevel = default(int);
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Field 1 is optional with a null default, so it is left off the wire while rpData is null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(proto_structs.RpData))]
    public proto_structs.RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    /// <summary>
    /// playerId is the required string identifying the player here; it is field 2, whereas RpPlayer
    /// names its id field id.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"playerIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerIcon
    {
      get { return _playerIcon; }
      set { _playerIcon = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"playerLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint playerLevel
    {
      get { return _playerLevel; }
      set { _playerLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"playerExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong playerExp
    {
      get { return _playerExp; }
      set { _playerExp = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceId
    {
      get { return _allianceId; }
      set { _allianceId = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string allianceName
    {
      get { return _allianceName; }
      set { _allianceName = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string allianceTag
    {
      get { return _allianceTag; }
      set { _allianceTag = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"allianceFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string allianceFlag
    {
      get { return _allianceFlag; }
      set { _allianceFlag = value; }
    }
    /// <summary>
    /// The battle counters in fields 11 to 17 are uint and cannot go below 0. TwosComplement writes
    /// them as plain varints, so 127 takes one byte and 128 takes two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"killTroopCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint killTroopCount
    {
      get { return _killTroopCount; }
      set { _killTroopCount = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"loseTroopCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint loseTroopCount
    {
      get { return _loseTroopCount; }
      set { _loseTroopCount = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"attackWinTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attackWinTimes
    {
      get { return _attackWinTimes; }
      set { _attackWinTimes = value; }
    }
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"attackLoseTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attackLoseTimes
    {
      get { return _attackLoseTimes; }
      set { _attackLoseTimes = value; }
    }
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"spyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint spyTimes
    {
      get { return _spyTimes; }
      set { _spyTimes = value; }
    }
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"defenseWinTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint defenseWinTimes
    {
      get { return _defenseWinTimes; }
      set { _defenseWinTimes = value; }
    }
    [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"defenseLoseTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint defenseLoseTimes
    {
      get { return _defenseLoseTimes; }
      set { _defenseLoseTimes = value; }
    }
    [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// Uses the same CampType enum as RpPlayer.campType, but here it is named camp and sits at
    /// field 19.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public proto_structs.CampType camp
    {
      get { return _camp; }
      set { _camp = value; }
    }
    [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"featsLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint featsLevel
    {
      get { return _featsLevel; }
      set { _featsLevel = value; }
    }
    /// <summary>
    /// topGeneral takes field 23 even though it is declared before fields 21 and 22. Each
    /// SimpleGeneral is a length-delimited entry under its own key, and an empty list writes
    /// nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(23, Name=@"topGeneral", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto_structs.SimpleGeneral> topGeneral
    {
      get { return _topGeneral; }
    }
    /// <summary>
    /// arenaRank is a signed int under ZigZag, so -1 is written as 1. Its default, 0, is not
    /// written at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"arenaRank", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int arenaRank
    {
      get { return _arenaRank; }
      set { _arenaRank = value; }
    }
    /// <summary>
    /// vipLevel follows the same rule: it is ZigZag encoded and omitted while 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipLevel
    {
      get { return _vipLevel; }
      set { _vipLevel = value; }
    }
    /// <summary>
    /// Same extension hook as the other messages; it holds fields not declared here so they survive
    /// a round trip.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
