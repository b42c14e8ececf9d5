/*
 * Defines protobuf-net message contracts for camp leadership, voting, diaries, camp status and
 * capital-war data. Each class only holds tagged members that protobuf-net reads and writes; none
 * has logic of its own. Every class whose name starts with Rp carries an optional rpData at tag 1
 * beside its own payload, and several hold lists of the smaller element classes declared here,
 * such as CampStatus, RpCapitalBuildingInfo, CapitalPositions and CapitalDebuffSuitableRoles. Each
 * class implements IExtensible with a single extension field, so fields with tags it does not
 * declare are kept on read and written back on write instead of being lost. Wire compatibility
 * rests on the tag numbers and data formats, not on member names or declaration order.
 */
namespace proto_structs
{
  using System;
  using ProtoBuf;
  using System.Collections.Generic;
  
  /// <summary>
  /// Carries the campaign round number, the time left in the round, the candidate list and the
  /// local player's sign-up and vote state. candidateInfo is declared between tags 3 and 4 but uses
  /// tag 7, which shows that the source order of members has no effect on the wire. Only the tag
  /// number identifies a field.
  /// </summary>
  [Serializable, ProtoContract(Name = @"RpCampLeaderShipCampaignInfo")]
  public class RpCampLeaderShipCampaignInfo : IExtensible
  {
    /// <summary>
    /// The field is not required and has DefaultValue(null), so a null value is simply not written.
    /// A message without tag 1 leaves the field null, so readers must check it before use. The same
    /// pattern holds for rpData in every Rp class below.
    /// </summary>
    private RpData _rpData;
    [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }

    /// <summary>
    /// Because IsRequired is true, the value is written even when it is the enum's zero value, so a
    /// receiver always gets an explicit status. TwosComplement writes the enum's underlying integer
    /// as a plain varint.
    /// </summary>
    private CampLeaderShipStatus _status;
    [ProtoMember(2, IsRequired = true, Name = @"status", DataFormat = DataFormat.TwosComplement)]
    public CampLeaderShipStatus status
    {
      get { return _status; }
      set { _status = value; }
    }

    /// <summary>
    /// Signed long in TwosComplement format without zigzag, so a negative value encodes as a full
    /// ten-byte varint while small positive values take one or two bytes.
    /// </summary>
    private long _roundLeftTime;
    [ProtoMember(3, IsRequired = true, Name = @"roundLeftTime", DataFormat = DataFormat.TwosComplement)]
    public long roundLeftTime
    {
      get { return _roundLeftTime; }
      set { _roundLeftTime = value; }
    }

    /// <summary>
    /// The list is readonly and exposed only through a getter, so protobuf-net adds decoded
    /// elements to this existing instance. Deserializing into an object that already holds entries
    /// therefore appends to them instead of replacing them. An empty list writes no tag 7 at all,
    /// and reading a message without it leaves the list empty, never null.
    /// </summary>
    private readonly List<CampCandidate> _candidateInfo = new List<CampCandidate>();
    [ProtoMember(7, Name = @"candidateInfo", DataFormat = DataFormat.Default)]
    public List<CampCandidate> candidateInfo
    {
      get { return _candidateInfo; }
    }

    /// <summary>
    /// Shares the CampOpterateStatus type with myVoteStatus at tag 6. The two are told apart on the
    /// wire only by their tags, 4 and 6.
    /// </summary>
    private CampOpterateStatus _mySignUpStatus;
    [ProtoMember(4, IsRequired = true, Name = @"mySignUpStatus", DataFormat = DataFormat.TwosComplement)]
    public CampOpterateStatus mySignUpStatus
    {
      get { return _mySignUpStatus; }
      set { _mySignUpStatus = value; }
    }

    /// <summary>
    /// Has no initializer, so unlike the string fields of CapitalPositions it stays null until it
    /// is set or a tag 5 value is read.
    /// </summary>
    private string _myVotePlayerId;
    [ProtoMember(5, IsRequired = true, Name = @"myVotePlayerId", DataFormat = DataFormat.Default)]
    public string myVotePlayerId
    {
      get { return _myVotePlayerId; }
      set { _myVotePlayerId = value; }
    }

    private CampOpterateStatus _myVoteStatus;
    [ProtoMember(6, IsRequired = true, Name = @"myVoteStatus", DataFormat = DataFormat.TwosComplement)]
    public CampOpterateStatus myVoteStatus
    {
      get { return _myVoteStatus; }
      set { _myVoteStatus = value; }
    }

    /// <summary>
    /// Unsigned varint, so any uint value fits in at most five bytes and is written even when it is
    /// zero, because the field is required.
    /// </summary>
    private uint _round;
    [ProtoMember(8, IsRequired = true, Name = @"round", DataFormat = DataFormat.TwosComplement)]
    public uint round
    {
      get { return _round; }
      set { _round = value; }
    }

    /// <summary>
    /// Holds any fields whose tags this class does not declare. Extensible.GetExtensionObject
    /// creates the holder only when createIfMissing is true, so the field stays null for messages
    /// that have no unknown fields.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Pairs a list of CampPositions entries at tag 2 with a required Announcement string at tag 3.
  /// </summary>
  [Serializable, ProtoContract(Name = @"RpCampLeaderShipInfo")]
  public class RpCampLeaderShipInfo : IExtensible
  {
    private RpData _rpData;
    [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }

    private readonly List<CampPositions> _positions = new List<CampPositions>();
    [ProtoMember(2, Name = @"positions", DataFormat = DataFormat.Default)]
    public List<CampPositions> positions
    {
      get { return _positions; }
    }

    /// <summary>
    /// The contract name keeps the capital A. Name-based tooling has to match that spelling
    /// exactly, while the binary form uses only tag 3.
    /// </summary>
    private string _Announcement;
    [ProtoMember(3, IsRequired = true, Name = @"Announcement", DataFormat = DataFormat.Default)]
    public string Announcement
    {
      get { return _Announcement; }
      set { _Announcement = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Wraps a single repeated field, a list of CampPositionSuitableRole entries at tag 2. It has the
  /// same append-on-read behavior as every other getter-only list here.
  /// </summary>
  [Serializable, ProtoContract(Name = @"RpCampPositionSuitableRoles")]
  public class RpCampPositionSuitableRoles : IExtensible
  {
    private RpData _rpData;
    [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    private readonly System.Collections.Generic.List<CampPositionSuitableRole> _roles = new System.Collections.Generic.List<CampPositionSuitableRole>();
    [ProtoMember(2, Name = @"roles", DataFormat = DataFormat.Default)]
    public List<CampPositionSuitableRole> roles
    {
      get { return _roles; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Holds the remaining use count, the skill list, a refresh moment and a capital-camp flag. All
  /// scalar members are required, so each one is written even at zero or false.
  /// </summary>
  [Serializable, ProtoContract(Name = @"RpCampLeaderSkills")]
  public class RpCampLeaderSkills : IExtensible
  {
    private RpData _rpData;
    [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }

    private uint _leftTimes;
    [ProtoMember(2, IsRequired = true, Name = @"leftTimes", DataFormat = DataFormat.TwosComplement)]
    public uint leftTimes
    {
      get { return _leftTimes; }
      set { _leftTimes = value; }
    }

    private readonly List<CampSkill> _skills = new List<CampSkill>();
    [ProtoMember(3, Name = @"skills", DataFormat = DataFormat.Default)]
    public List<CampSkill> skills
    {
      get { return _skills; }
    }

    /// <summary>
    /// Required signed long; a zero value is still written, and a negative value costs ten bytes as
    /// a varint.
    /// </summary>
    private long _refreshAt;
    [ProtoMember(4, IsRequired = true, Name = @"refreshAt", DataFormat = DataFormat.TwosComplement)]
    public long refreshAt
    {
      get { return _refreshAt; }
      set { _refreshAt = value; }
    }

    /// <summary>
    /// With DataFormat.Default a bool encodes as a one-byte varint of 0 or 1. Because the field is
    /// required, false is written explicitly rather than omitted.
    /// </summary>
    private bool _isCapitalCamp;
    [ProtoMember(5, IsRequired = true, Name = @"isCapitalCamp", DataFormat = DataFormat.Default)]
    public bool isCapitalCamp
    {
      get { return _isCapitalCamp; }
      set { _isCapitalCamp = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Repeats candidateInfo, round, myVotePlayerId and myVoteStatus from
  /// RpCampLeaderShipCampaignInfo, but at tags 5, 2, 3 and 4 instead of 7, 8, 5 and 6. Bytes
  /// written for one class therefore cannot be read as the other, and values have to be copied
  /// member by member.
  /// </summary>
  [Serializable, ProtoContract(Name = @"RpGetCampVoteInfo")]
  public class RpGetCampVoteInfo : IExtensible
  {
    private RpData _rpData;
    [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }

    private readonly List<CampCandidate> _candidateInfo = new List<CampCandidate>();
    [ProtoMember(5, Name = @"candidateInfo", DataFormat = DataFormat.Default)]
    public List<CampCandidate> candidateInfo
    {
      get { return _candidateInfo; }
    }

    private uint _round;
    [ProtoMember(2, IsRequired = true, Name = @"round", DataFormat = DataFormat.TwosComplement)]
    public uint round
    {
      get { return _round; }
      set { _round = value; }
    }

    private string _myVotePlayerId;
    [ProtoMember(3, IsRequired = true, Name = @"myVotePlayerId", DataFormat = DataFormat.Default)]
    public string myVotePlayerId
    {
      get { return _myVotePlayerId; }
      set { _myVotePlayerId = value; }
    }

    private CampOpterateStatus _myVoteStatus;
    [ProtoMember(4, IsRequired = true, Name = @"myVoteStatus", DataFormat = DataFormat.TwosComplement)]
    public CampOpterateStatus myVoteStatus
    {
      get { return _myVoteStatus; }
      set { _myVoteStatus = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A page of diary entries together with the page index and total page count. The list sits at
  /// tag 4 after the two required counters at tags 2 and 3.
  /// </summary>
  [Serializable, ProtoContract(Name = @"RpCampDiaryList")]
  public class RpCampDiaryList : IExtensible
  {
    private RpData _rpData;
    [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    private readonly System.Collections.Generic.List<CampDiary> _diaryList = new System.Collections.Generic.List<CampDiary>();
    [ProtoMember(4, Name = @"diaryList", DataFormat = DataFormat.Default)]
    public List<CampDiary> diaryList
    {
      get { return _diaryList; }
    }

    /// <summary>
    /// Nothing in this class ties page to totalPage; a message with page greater than totalPage
    /// deserializes without complaint.
    /// </summary>
    private uint _page;
    [ProtoMember(2, IsRequired = true, Name = @"page", DataFormat = DataFormat.TwosComplement)]
    public uint page
    {
      get { return _page; }
      set { _page = value; }
    }

    private uint _totalPage;
    [ProtoMember(3, IsRequired = true, Name = @"totalPage", DataFormat = DataFormat.TwosComplement)]
    public uint totalPage
    {
      get { return _totalPage; }
      set { _totalPage = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// A list of per-camp CampStatus entries plus a single recommended CampType. Each CampStatus also
  /// has its own recommended flag, and nothing here keeps the two consistent.
  /// </summary>
  [Serializable, ProtoContract(Name = @"RpCampStatusList")]
  public class RpCampStatusList : IExtensible
  {
    private RpData _rpData;
    [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    private readonly System.Collections.Generic.List<CampStatus> _campList = new System.Collections.Generic.List<CampStatus>();
    [ProtoMember(2, Name = @"campList", DataFormat = DataFormat.Default)]
    public List<CampStatus> campList
    {
      get { return _campList; }
    }

    private CampType _recommended;
    [ProtoMember(3, IsRequired = true, Name = @"recommended", DataFormat = DataFormat.TwosComplement)]
    public CampType recommended
    {
      get { return _recommended; }
      set { _recommended = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Element type of RpCampStatusList.campList. It has no rpData and describes one camp by its
  /// type, a recommended flag and an enabled flag.
  /// </summary>
  [Serializable, ProtoContract(Name = @"CampStatus")]
  public class CampStatus : IExtensible
  {
    private CampType _campType;
    [ProtoMember(1, IsRequired = true, Name = @"campType", DataFormat = DataFormat.TwosComplement)]
    public CampType campType
    {
      get { return _campType; }
      set { _campType = value; }
    }

    /// <summary>
    /// Optional with DefaultValue false, so false is left off the wire and an absent tag reads back
    /// as false. Only true produces bytes for tag 2, whereas the required enabled flag is always
    /// written.
    /// </summary>
    private bool _recommended;
    [ProtoMember(2, IsRequired = false, Name = @"recommended", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool recommended
    {
      get { return _recommended; }
      set { _recommended = value; }
    }

    private bool _enabled;
    [ProtoMember(3, IsRequired = true, Name = @"enabled", DataFormat = DataFormat.Default)]
    public bool enabled
    {
      get { return _enabled; }
      set { _enabled = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Wraps a list of RpCapitalBuildingInfo at tag 2. Each element carries its own optional rpData,
  /// so rpData can appear both on this wrapper and on each building.
  /// </summary>
  [Serializable, ProtoContract(Name = @"RpCapitalBuildings")]
  public class RpCapitalBuildings : IExtensible
  {
    private RpData _rpData;
    [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    private readonly System.Collections.Generic.List<RpCapitalBuildingInfo> _buildings = new System.Collections.Generic.List<RpCapitalBuildingInfo>();
    [ProtoMember(2, Name = @"buildings", DataFormat = DataFormat.Default)]
    public List<RpCapitalBuildingInfo> buildings
    {
      get { return _buildings; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Describes one capital building: its defending camp, a taken-at value, its id and an optional
  /// skill. Besides the shared rpData pattern, it embeds a nested skill message.
  /// </summary>
  [Serializable, ProtoContract(Name = @"RpCapitalBuildingInfo")]
  public class RpCapitalBuildingInfo : IExtensible
  {
    private RpData _rpData;
    [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }

    private CampType _defCamp;
    [ProtoMember(2, IsRequired = true, Name = @"defCamp", DataFormat = DataFormat.TwosComplement)]
    public CampType defCamp
    {
      get { return _defCamp; }
      set { _defCamp = value; }
    }

    private long _takenAt;
    [ProtoMember(3, IsRequired = true, Name = @"takenAt", DataFormat = DataFormat.TwosComplement)]
    public long takenAt
    {
      get { return _takenAt; }
      set { _takenAt = value; }
    }

    /// <summary>
    /// Uses DataFormat.Default rather than the TwosComplement format that the enum-typed members
    /// use, so its encoding is whatever protobuf-net chooses for CapitalBuildingId. Because it is
    /// required, it is always written.
    /// </summary>
    private CapitalBuildingId _bid;
    [ProtoMember(4, IsRequired = true, Name = @"bid", DataFormat = DataFormat.Default)]
    public CapitalBuildingId bid
    {
      get { return _bid; }
      set { _bid = value; }
    }

    /// <summary>
    /// An optional nested message with DefaultValue(null); a null skill writes no tag 5, and
    /// reading a message without it leaves the property null.
    /// </summary>
    private CapitalwarSkill _skill;
    [ProtoMember(5, IsRequired = false, Name = @"skill", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public CapitalwarSkill skill
    {
      get { return _skill; }
      set { _skill = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Wraps a list of long values at tag 2 with no other payload besides the optional rpData.
  /// </summary>
  [Serializable, ProtoContract(Name = @"RpCapitalCampTakenTime")]
  public class RpCapitalCampTakenTime : IExtensible
  {
    private RpData _rpData;
    [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    /// <summary>
    /// IsPacked is not set, so each element is written as its own tag-2 varint pair; three values
    /// produce three tag/value pairs. Negative entries take ten bytes each because no zigzag is
    /// used.
    /// </summary>
    private readonly global::System.Collections.Generic.List<long> _AccTime = new global::System.Collections.Generic.List<long>();
    [ProtoMember(2, Name = @"AccTime", DataFormat = DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<long> AccTime
    {
      get { return _AccTime; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Carries two lists of the same CapitalPositions type at tags 2 and 3, told apart on the wire
  /// only by their tag. It also holds a required announcement and the leading CampType.
  /// </summary>
  [Serializable, ProtoContract(Name = @"RpCapitalLeaderInfo")]
  public class RpCapitalLeaderInfo : IExtensible
  {
    private RpData _rpData;
    [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }

    private readonly List<CapitalPositions> _positions = new List<CapitalPositions>();
    [ProtoMember(2, Name = @"positions", DataFormat = DataFormat.Default)]
    public List<CapitalPositions> positions
    {
      get { return _positions; }
    }

    private readonly List<CapitalPositions> _dePositions = new List<CapitalPositions>();
    [ProtoMember(3, Name = @"dePositions", DataFormat = DataFormat.Default)]
    public List<CapitalPositions> dePositions
    {
      get { return _dePositions; }
    }

    private string _Announcement;
    [ProtoMember(4, IsRequired = true, Name = @"Announcement", DataFormat = DataFormat.Default)]
    public string Announcement
    {
      get { return _Announcement; }
      set { _Announcement = value; }
    }

    /// <summary>
    /// Required enum written as a varint of its underlying value; the zero value is sent
    /// explicitly.
    /// </summary>
    private CampType _LeaderCamp;
    [ProtoMember(5, IsRequired = true, Name = @"LeaderCamp", DataFormat = DataFormat.TwosComplement)]
    public CampType LeaderCamp
    {
      get { return _LeaderCamp; }
      set { _LeaderCamp = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Element type used by both lists of RpCapitalLeaderInfo. position and cd are required, while
  /// the player details are optional with empty or zero defaults.
  /// </summary>
  [Serializable, ProtoContract(Name = @"CapitalPositions")]
  public class CapitalPositions : IExtensible
  {
    private CapitalPosition _position;
    [ProtoMember(1, IsRequired = true, Name = @"position", DataFormat = DataFormat.TwosComplement)]
    public CapitalPosition position
    {
      get { return _position; }
      set { _position = value; }
    }
    /// <summary>
    /// Initialized to string.Empty and marked DefaultValue(""), so an empty string is not written
    /// and an absent tag leaves "" rather than null. name, icon and allianceTag follow the same
    /// rule, so readers of these four strings never see null from deserialization alone.
    /// </summary>
    private string _playerId = string.Empty;
    [ProtoMember(2, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }

    private string _name = string.Empty;
    [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _icon = string.Empty;
    [ProtoMember(4, IsRequired = false, Name = @"icon", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }

    /// <summary>
    /// Optional with a default of 0; a level of 0 produces no tag 5, and an absent tag reads back
    /// as 0.
    /// </summary>
    private uint _level;
    [ProtoMember(5, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(uint))]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    private string _allianceTag = string.Empty;
    [ProtoMember(6, IsRequired = false, Name = @"allianceTag", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string allianceTag
    {
      get { return _allianceTag; }
      set { _allianceTag = value; }
    }

    /// <summary>
    /// Required signed long, so it is written even when zero, unlike the optional player details
    /// above.
    /// </summary>
    private long _cd;
    [ProtoMember(7, IsRequired = true, Name = @"cd", DataFormat = DataFormat.TwosComplement)]
    public long cd
    {
      get { return _cd; }
      set { _cd = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Wraps a list of CapitalDebuffSuitableRoles at tag 2 beside the optional rpData.
  /// </summary>
  [Serializable, ProtoContract(Name = @"RpCapitalDebuffSuitableRoles")]
  public class RpCapitalDebuffSuitableRoles : IExtensible
  {
    private RpData _rpData;
    [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    private readonly System.Collections.Generic.List<CapitalDebuffSuitableRoles> _roles = new System.Collections.Generic.List<CapitalDebuffSuitableRoles>();
    [ProtoMember(2, Name = @"roles", DataFormat = DataFormat.Default)]
    public List<CapitalDebuffSuitableRoles> roles
    {
      get { return _roles; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Holds the same kind of player details as CapitalPositions, but every member is required and
  /// the strings have no initializer. When a tag is absent, these strings remain null instead of
  /// becoming empty.
  /// </summary>
  [Serializable, ProtoContract(Name = @"CapitalDebuffSuitableRoles")]
  public class CapitalDebuffSuitableRoles : IExtensible
  {
    private string _playerId;
    [ProtoMember(1, IsRequired = true, Name = @"playerId", DataFormat = DataFormat.Default)]
    public string playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }

    private string _name;
    [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private string _icon;
    [ProtoMember(3, IsRequired = true, Name = @"icon", DataFormat = DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }

    /// <summary>
    /// Required here, so a level of 0 is written. In CapitalPositions the same level value is
    /// optional and omitted when zero.
    /// </summary>
    private uint _level;
    [ProtoMember(4, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Per-player capital-war statistics in which every member is required, so each counter is
  /// written even when it is zero.
  /// </summary>
  [Serializable, ProtoContract(Name = @"RpCapitalWarPlayerInfo")]
  public class RpCapitalWarPlayerInfo : IExtensible
  {
    private RpData _rpData;
    [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }

    /// <summary>
    /// Unsigned long written as an unsigned varint; values up to 127 take one byte and the largest
    /// values take ten.
    /// </summary>
    private ulong _killNum;
    [ProtoMember(2, IsRequired = true, Name = @"killNum", DataFormat = DataFormat.TwosComplement)]
    public ulong killNum
    {
      get { return _killNum; }
      set { _killNum = value; }
    }

    private ulong _defenceLen;
    [ProtoMember(3, IsRequired = true, Name = @"defenceLen", DataFormat = DataFormat.TwosComplement)]
    public ulong defenceLen
    {
      get { return _defenceLen; }
      set { _defenceLen = value; }
    }

    private ulong _winNum;
    [ProtoMember(4, IsRequired = true, Name = @"winNum", DataFormat = DataFormat.TwosComplement)]
    public ulong winNum
    {
      get { return _winNum; }
      set { _winNum = value; }
    }

    private ulong _loseNum;
    [ProtoMember(5, IsRequired = true, Name = @"loseNum", DataFormat = DataFormat.TwosComplement)]
    public ulong loseNum
    {
      get { return _loseNum; }
      set { _loseNum = value; }
    }

    private ulong _useBuildNum;
    [ProtoMember(6, IsRequired = true, Name = @"useBuildNum", DataFormat = DataFormat.TwosComplement)]
    public ulong useBuildNum
    {
      get { return _useBuildNum; }
      set { _useBuildNum = value; }
    }

    private ulong _score;
    [ProtoMember(7, IsRequired = true, Name = @"score", DataFormat = DataFormat.TwosComplement)]
    public ulong score
    {
      get { return _score; }
      set { _score = value; }
    }

    /// <summary>
    /// Signed int in TwosComplement format, like ammunition below; a negative value is
    /// sign-extended and encodes as a ten-byte varint.
    /// </summary>
    private int _rank;
    [ProtoMember(8, IsRequired = true, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }

    private int _ammunition;
    [ProtoMember(9, IsRequired = true, Name = @"ammunition", DataFormat = DataFormat.TwosComplement)]
    public int ammunition
    {
      get { return _ammunition; }
      set { _ammunition = value; }
    }

    /// <summary>
    /// Same lazily created extension holder as in the other classes, keeping unknown tags for
    /// round-tripping.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
