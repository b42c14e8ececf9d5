/*
 * Holds plain data records that protobuf-net writes to and reads from the protobuf wire format:
 * spy reports, the matching report for the spied side, mail attachments, treasure and mass hijack
 * results, and map entities such as alliance territory, bombs, buffs and capital buildings. Each
 * class pairs private backing fields with properties, and each property carries a ProtoMember tag,
 * a required flag and a wire format. The serializer matches fields by these tags, not by name or
 * order. Some classes nest others or types declared elsewhere in the namespace. Each class keeps
 * fields it does not recognize in an extension object, so they survive a read followed by a write.
 */
namespace proto_structs {
  /// <summary>
  /// Tags 1-6 and 11-15 are required and always written, even when zero. Tags 7-10 and 17-19 are
  /// optional and are skipped when they equal their declared default. Tag 16 is a repeated list.
  /// Changing a tag number breaks compatibility with data already encoded, while renaming a
  /// property does not affect the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SpyReportContent")]
  public class SpyReportContent : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The public parameterless constructor gives the serializer a way to create empty instances.
    /// All initial state comes from the field initializers below.
    /// </summary>
    public SpyReportContent() {}
    
    /// <summary>
    /// TwosComplement writes an unsigned value as a plain varint, so small amounts stay short: 300
    /// takes two bytes and 0 takes one. Because the member is required, a zero is still written
    /// rather than omitted.
    /// </summary>
    private ulong _food;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"food", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong food
    {
      get { return _food; }
      set { _food = value; }
    }
    private ulong _silver;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong silver
    {
      get { return _silver; }
      set { _silver = value; }
    }
    private ulong _wood;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"wood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong wood
    {
      get { return _wood; }
      set { _wood = value; }
    }
    /// <summary>
    /// The three *_can_hijack amounts are stored separately from food, silver and wood. Nothing in
    /// this class derives one from the other or checks them against each other.
    /// </summary>
    private ulong _food_can_hijack;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"food_can_hijack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong food_can_hijack
    {
      get { return _food_can_hijack; }
      set { _food_can_hijack = value; }
    }
    private ulong _silver_can_hijack;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"silver_can_hijack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong silver_can_hijack
    {
      get { return _silver_can_hijack; }
      set { _silver_can_hijack = value; }
    }
    private ulong _wood_can_hijack;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"wood_can_hijack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong wood_can_hijack
    {
      get { return _wood_can_hijack; }
      set { _wood_can_hijack = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue both use 0. A wall_lvl of 0 is therefore never written, and
    /// a message without tag 7 reads back as 0, so "absent" and "zero" cannot be told apart.
    /// </summary>
    private uint _wall_lvl = default(uint);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"wall_lvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint wall_lvl
    {
      get { return _wall_lvl; }
      set { _wall_lvl = value; }
    }
    private ulong _def_power = default(ulong);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"def_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong def_power
    {
      get { return _def_power; }
      set { _def_power = value; }
    }
    /// <summary>
    /// This optional nested message starts as null and stays null when tag 9 is missing from the
    /// input. Code reading a decoded report must check it before use, and the same applies to
    /// player_info and unit.
    /// </summary>
    private MarchTeam _def_team = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"def_team", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MarchTeam def_team
    {
      get { return _def_team; }
      set { _def_team = value; }
    }
    private RpPlayerInfo _player_info = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"player_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpPlayerInfo player_info
    {
      get { return _player_info; }
      set { _player_info = value; }
    }
    /// <summary>
    /// X and Y are required at tags 11 and 12 here. Other classes in this file number their
    /// coordinates differently, so each class's tags must be read on their own.
    /// </summary>
    private uint _X;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"X", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint X
    {
      get { return _X; }
      set { _X = value; }
    }
    private uint _Y;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"Y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Y
    {
      get { return _Y; }
      set { _Y = value; }
    }
    private uint _typ;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"typ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint typ
    {
      get { return _typ; }
      set { _typ = value; }
    }
    /// <summary>
    /// This is a required string with no initializer, so a freshly constructed instance holds null
    /// here until it is assigned or decoded.
    /// </summary>
    private string _target_name;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"target_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string target_name
    {
      get { return _target_name; }
      set { _target_name = value; }
    }
    private uint _sentry_lvl;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"sentry_lvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint sentry_lvl
    {
      get { return _sentry_lvl; }
      set { _sentry_lvl = value; }
    }
    /// <summary>
    /// The list is readonly and has no setter, so its instance is never replaced. The serializer
    /// fills it by appending each decoded SpyReinforceTeam. Merging data into an instance that
    /// already holds entries therefore adds to them rather than replacing them. Without IsPacked,
    /// each element is written as its own length-delimited entry under tag 16.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SpyReinforceTeam> _reinforceTeams = new global::System.Collections.Generic.List<SpyReinforceTeam>();
    [global::ProtoBuf.ProtoMember(16, Name=@"reinforceTeams", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SpyReinforceTeam> reinforceTeams
    {
      get { return _reinforceTeams; }
    }
  
    /// <summary>
    /// A signed int with TwosComplement is not zigzag encoded. A value of 1 takes one byte, but -1
    /// takes ten, because the negative number is sign-extended to 64 bits before varint encoding. A
    /// value of 0 is skipped entirely because it equals the DefaultValue.
    /// </summary>
    private int _max_city_defence = default(int);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"max_city_defence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int max_city_defence
    {
      get { return _max_city_defence; }
      set { _max_city_defence = value; }
    }
    private int _cur_city_defence = default(int);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"cur_city_defence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cur_city_defence
    {
      get { return _cur_city_defence; }
      set { _cur_city_defence = value; }
    }
    /// <summary>
    /// unit is optional with a null default, so a report decoded without tag 19 leaves it null.
    /// </summary>
    private RpUnitList _unit = null;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpUnitList unit
    {
      get { return _unit; }
      set { _unit = value; }
    }
    /// <summary>
    /// This holds any fields whose tags this class does not declare. protobuf-net writes them back
    /// out on serialization, so an older reader does not drop data from a newer sender when it
    /// re-sends a message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it is reachable only through an IExtensible
    /// reference. Extensible.GetExtensionObject creates the backing store only when createIfMissing
    /// is true; otherwise it returns the current field, which may be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Of its four members, only spy_player_info is optional. target_name, X and Y are required and
  /// always written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SpyedReportContent")]
  public class SpyedReportContent : global::ProtoBuf.IExtensible
  {
    public SpyedReportContent() {}
    
    private string _target_name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"target_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string target_name
    {
      get { return _target_name; }
      set { _target_name = value; }
    }
    /// <summary>
    /// This optional nested message is null both by default and when tag 2 is absent. Consumers
    /// must handle the null case.
    /// </summary>
    private RpPlayerInfo _spy_player_info = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"spy_player_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpPlayerInfo spy_player_info
    {
      get { return _spy_player_info; }
      set { _spy_player_info = value; }
    }
    /// <summary>
    /// Here the coordinates use tags 3 and 4, unlike SpyReportContent, which puts them at 11 and
    /// 12.
    /// </summary>
    private uint _X;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"X", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint X
    {
      get { return _X; }
      set { _X = value; }
    }
    private uint _Y;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Y
    {
      get { return _Y; }
      set { _Y = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// All three members are required, so each attachment always carries a type, a name and a
  /// quantity on the wire. Because the string has no initializer, name is null on a new instance
  /// until it is set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailAttachment")]
  public class MailAttachment : global::ProtoBuf.IExtensible
  {
    public MailAttachment() {}
    
    /// <summary>
    /// An enum with TwosComplement is written as its underlying numeric value. Renumbering an
    /// ItemType member therefore changes how existing encoded attachments decode.
    /// </summary>
    private ItemType _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ItemType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// The quantity is an unsigned varint. A zero quantity is still written because the member is
    /// required.
    /// </summary>
    private ulong _quantity;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong quantity
    {
      get { return _quantity; }
      set { _quantity = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Every one of its twelve members is required and none has a default, so each is written on
  /// every serialization. The two nested messages, hijackInfo and playerInfo, start as null on a
  /// new instance.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TreasureReportContent")]
  public class TreasureReportContent : global::ProtoBuf.IExtensible
  {
    public TreasureReportContent() {}
    
    private string _marchTeamId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"marchTeamId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string marchTeamId
    {
      get { return _marchTeamId; }
      set { _marchTeamId = value; }
    }
    /// <summary>
    /// startAt and endAt are signed longs encoded without zigzag. Non-negative values stay compact,
    /// but any negative value takes ten bytes.
    /// </summary>
    private long _startAt;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"startAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long startAt
    {
      get { return _startAt; }
      set { _startAt = value; }
    }
    private long _endAt;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"endAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long endAt
    {
      get { return _endAt; }
      set { _endAt = value; }
    }
    private uint _duration;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint duration
    {
      get { return _duration; }
      set { _duration = value; }
    }
    /// <summary>
    /// tid is a signed int, so the ten-byte cost for negative values described for the longs
    /// applies here too.
    /// </summary>
    private int _tid;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }
    private uint _hijackTimes;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"hijackTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hijackTimes
    {
      get { return _hijackTimes; }
      set { _hijackTimes = value; }
    }
    private uint _X;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"X", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint X
    {
      get { return _X; }
      set { _X = value; }
    }
    private uint _Y;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Y
    {
      get { return _Y; }
      set { _Y = value; }
    }
    /// <summary>
    /// Although required, this reference has no initializer, so it remains null on a constructed
    /// instance until assigned or decoded from tag 9.
    /// </summary>
    private HijackInfo _hijackInfo;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"hijackInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public HijackInfo hijackInfo
    {
      get { return _hijackInfo; }
      set { _hijackInfo = value; }
    }
    private RpPlayerInfo _playerInfo;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"playerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RpPlayerInfo playerInfo
    {
      get { return _playerInfo; }
      set { _playerInfo = value; }
    }
    /// <summary>
    /// fromX and fromY sit at tags 11 and 12, alongside the X and Y pair at tags 7 and 8. Swapping
    /// either pair's tags would silently exchange the values in existing data.
    /// </summary>
    private uint _fromX;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"fromX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint fromX
    {
      get { return _fromX; }
      set { _fromX = value; }
    }
    private uint _fromY;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"fromY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint fromY
    {
      get { return _fromY; }
      set { _fromY = value; }
    }
    /// <summary>
    /// This is the extension store for unknown fields, which lets them round-trip as described for
    /// SpyReportContent.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// MassHijackInfo holds a required playerId, three required resource totals and a repeated list
  /// of Reward entries. Every scalar is written even when it is zero or empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MassHijackInfo")]
  public class MassHijackInfo : global::ProtoBuf.IExtensible
  {
    public MassHijackInfo() { }

    private string _playerId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private ulong _food;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"food", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong food
    {
      get { return _food; }
      set { _food = value; }
    }
    private ulong _silver;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong silver
    {
      get { return _silver; }
      set { _silver = value; }
    }
    private ulong _wood;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"wood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong wood
    {
      get { return _wood; }
      set { _wood = value; }
    }
    /// <summary>
    /// Like reinforceTeams, this readonly list has no setter and is filled by appending. Decoding
    /// into a reused instance accumulates Reward entries from each message rather than replacing
    /// them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Reward> _itemList = new global::System.Collections.Generic.List<Reward>();
    [global::ProtoBuf.ProtoMember(5, Name = @"itemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Reward> itemList
    {
      get { return _itemList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// All six members are required. The four alliance strings have no initializer and are null on a
  /// new instance until they are set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapAllianceTerritory")]
  public class MapAllianceTerritory : global::ProtoBuf.IExtensible
  {
    public MapAllianceTerritory() { }

    private AllianceTerritory _terr;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"terr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public AllianceTerritory terr
    {
      get { return _terr; }
      set { _terr = value; }
    }
    private string _allianceId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceId
    {
      get { return _allianceId; }
      set { _allianceId = value; }
    }
    private string _allianceTag;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceTag
    {
      get { return _allianceTag; }
      set { _allianceTag = value; }
    }
    private string _allianceName;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceName
    {
      get { return _allianceName; }
      set { _allianceName = value; }
    }
    private string _allianceFlag;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"allianceFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceFlag
    {
      get { return _allianceFlag; }
      set { _allianceFlag = value; }
    }
    /// <summary>
    /// The enum value is written as a number, so CampType members must keep their numeric values
    /// for stored or transmitted data to stay meaningful.
    /// </summary>
    private CampType _campType;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"campType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CampType campType
    {
      get { return _campType; }
      set { _campType = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Its coordinates use lowercase names, with x and y at tags 2 and 3 and fromX and fromY at tags
  /// 4 and 5. Every member is required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapBomb")]
  public class MapBomb : global::ProtoBuf.IExtensible
  {
    public MapBomb() { }

    private string _bombId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bombId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string bombId
    {
      get { return _bombId; }
      set { _bombId = value; }
    }
    private uint _x;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint x
    {
      get { return _x; }
      set { _x = value; }
    }
    private uint _y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint y
    {
      get { return _y; }
      set { _y = value; }
    }
    private uint _fromX;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"fromX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint fromX
    {
      get { return _fromX; }
      set { _fromX = value; }
    }
    private uint _fromY;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"fromY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint fromY
    {
      get { return _fromY; }
      set { _fromY = value; }
    }
    /// <summary>
    /// createdAt is a signed long encoded as a plain varint, which is compact for non-negative
    /// values and ten bytes for negative ones.
    /// </summary>
    private long _createdAt;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"createdAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long createdAt
    {
      get { return _createdAt; }
      set { _createdAt = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// MapBuff has the same shape as MapBomb without the from coordinates. Its four members, an id,
  /// x, y and createdAt, are all required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapBuff")]
  public class MapBuff : global::ProtoBuf.IExtensible
  {
    public MapBuff() { }

    private string _buffId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"buffId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string buffId
    {
      get { return _buffId; }
      set { _buffId = value; }
    }
    private uint _x;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint x
    {
      get { return _x; }
      set { _x = value; }
    }
    private uint _y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint y
    {
      get { return _y; }
      set { _y = value; }
    }
    private long _createdAt;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"createdAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long createdAt
    {
      get { return _createdAt; }
      set { _createdAt = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// MapCapitalBuilding nests this class as its optional tag 5. On its own, both camp and lastUseAt
  /// are required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CapitalwarSkill")]
  public class CapitalwarSkill : global::ProtoBuf.IExtensible
  {
    public CapitalwarSkill() { }

    private CampType _camp;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CampType camp
    {
      get { return _camp; }
      set { _camp = value; }
    }
    /// <summary>
    /// lastUseAt is a signed long. As a required member it is written even when zero.
    /// </summary>
    private long _lastUseAt;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"lastUseAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long lastUseAt
    {
      get { return _lastUseAt; }
      set { _lastUseAt = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Tags 1-4 are required. The skill and leaderName members are optional and are left out of the
  /// output when they hold their defaults.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MapCapitalBuilding")]
  public class MapCapitalBuilding : global::ProtoBuf.IExtensible
  {
    public MapCapitalBuilding() { }

    private uint _x;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint x
    {
      get { return _x; }
      set { _x = value; }
    }
    private uint _y;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint y
    {
      get { return _y; }
      set { _y = value; }
    }
    private CampType _defCamp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"defCamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CampType defCamp
    {
      get { return _defCamp; }
      set { _defCamp = value; }
    }
    private long _takenAt;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"takenAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long takenAt
    {
      get { return _takenAt; }
      set { _takenAt = value; }
    }
    /// <summary>
    /// skill is null unless tag 5 is present. When it is present, the serializer builds a
    /// CapitalwarSkill through its parameterless constructor and fills its fields from the nested
    /// message.
    /// </summary>
    private CapitalwarSkill _skill = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CapitalwarSkill skill
    {
      get { return _skill; }
      set { _skill = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue("") agree, so an empty name is not written, and a message
    /// without tag 6 reads back as "" rather than null. This differs from the required strings
    /// elsewhere in this file, which start as null.
    /// </summary>
    private string _leaderName = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"leaderName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string leaderName
    {
      get { return _leaderName; }
      set { _leaderName = value; }
    }

    /// <summary>
    /// This is the extension store that lets unknown fields round-trip, as for the other classes.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
