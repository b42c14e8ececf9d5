/*
 * Declares protobuf-net message contracts. They are plain property bags whose ProtoMember tag
 * numbers and data formats, not their C# names, fix the binary layout, so any peer must use the
 * same numbers and formats to read them. Most top-level messages reserve tag 1 for a nested
 * RpData, named rpData or rqData, and put message-specific fields after it. Several messages nest
 * others: RpCityWarLists and RpUpdateCityWar carry CityWar, and RpCityOccupyInfo carries
 * OccupyInfo, which in turn carries CityWarRank. Repeated fields are read-only lists that the
 * serializer fills by adding items, so decoding into a reused instance appends instead of
 * replacing. Each instance keeps its own extension store for tags it does not declare, so those
 * fields survive a decode-and-encode round trip.
 */
namespace proto_structs
{
  /// <summary>
  /// Serializable also opens the type to .NET runtime serialization. The contract Name is the
  /// message name that schema tooling sees. The binary form carries only tag numbers, so renaming
  /// the class or this name leaves the encoded bytes unchanged.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpCheckAllianceFlag")]
  public class RpCheckAllianceFlag : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates the instance through a parameterless constructor before it assigns any
    /// field, so this constructor must stay accessible.
    /// </summary>
    public RpCheckAllianceFlag() {}
    
    /// <summary>
    /// Holds the nested RpData message and stays null until it is assigned or decoded, so readers
    /// must null-check it before use.
    /// </summary>
    private RpData _rpData;
    /// <summary>
    /// Optional with DefaultValue(null): nothing is written for tag 1 while the value is null, and
    /// a message without tag 1 decodes with rpData still null. When the value is set, it is written
    /// as a length-prefixed embedded message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    private bool _isDuplicated;
    /// <summary>
    /// IsRequired makes the serializer write tag 2 even when the value is false. A bool is encoded
    /// as a one-byte varint holding 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isDuplicated", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isDuplicated
    {
      get { return _isDuplicated; }
      set { _isDuplicated = value; }
    }
    /// <summary>
    /// Backing field for the IExtensible contract. protobuf-net fills it lazily when decoding meets
    /// tags this class does not map, and it belongs to this instance alone.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so the member stays off the public surface. It forwards
    /// to Extensible.GetExtensionObject through the ref field: with createIfMissing false it can
    /// return null when no unknown fields were seen, and with true it allocates the store.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// ProtoContractAttribute is the same attribute as ProtoContract, written with its full class
  /// name. The layout is a result flag in tag 2 plus optional text in tag 3, after the usual RpData
  /// in tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"RpCheckPlayerName")]
  public class RpCheckPlayerName : global::ProtoBuf.IExtensible
  {
    public RpCheckPlayerName() {}
    
    private RpData _rpData;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    private bool _isOk;
    /// <summary>
    /// Required, so the flag is written whether it is true or false.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"isOk", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isOk
    {
      get { return _isOk; }
      set { _isOk = value; }
    }
    /// <summary>
    /// Initialized to string.Empty, so a message decoded without tag 3 yields empty text rather
    /// than null.
    /// </summary>
    private string _errorMessage = string.Empty;
    /// <summary>
    /// DefaultValue("") matches the initializer, so an empty errorMessage is not written at all and
    /// decodes back to empty. If only one of the two were changed, an omitted field would decode to
    /// a value different from the one the sender held.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"errorMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string errorMessage
    {
      get { return _errorMessage; }
      set { _errorMessage = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has the largest field set here: identity strings, map coordinates, three ulong amounts,
  /// defense timers and values, a status enum, and repeated SatelliteCity entries in tag 13.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"RpCity")]
  public class RpCity : global::ProtoBuf.IExtensible
  {
    public RpCity() {}
    
    private RpData _rpData;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    private string _id;
    /// <summary>
    /// Required string with no initializer, so it is null until assigned or decoded. The same holds
    /// for playerId, name, defenseTeamId and defenseUntilType.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _playerId;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private uint _x;
    /// <summary>
    /// TwosComplement on an unsigned value means a plain varint. For example, x = 300 is written
    /// after its tag as the two bytes 0xAC 0x02, while any value below 128 takes a single byte.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint x
    {
      get { return _x; }
      set { _x = value; }
    }
    private uint _y;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint y
    {
      get { return _y; }
      set { _y = value; }
    }
    private uint _blockId;
    /// <summary>
    /// blockId is a third coordinate-style uint, also encoded as a required varint, so a zero is
    /// still written.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name=@"blockId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint blockId
    {
      get { return _blockId; }
      set { _blockId = value; }
    }
    private ulong _food;
    /// <summary>
    /// ulong amounts use the same varint form and can take up to 10 bytes near the top of their
    /// range. They are required, so a zero amount is still sent.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true, Name=@"food", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong food
    {
      get { return _food; }
      set { _food = value; }
    }
    private ulong _silver;
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = true, Name=@"silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong silver
    {
      get { return _silver; }
      set { _silver = value; }
    }
    private ulong _wood;
    [global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = true, Name=@"wood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong wood
    {
      get { return _wood; }
      set { _wood = value; }
    }
    private string _defenseTeamId;
    [global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = true, Name=@"defenseTeamId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string defenseTeamId
    {
      get { return _defenseTeamId; }
      set { _defenseTeamId = value; }
    }
    private long _defenseUntil;
    /// <summary>
    /// A signed long with TwosComplement rather than ZigZag encoding: small positive values stay
    /// short, but any negative value, such as -1, is sign-extended to 64 bits and costs 10 bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = true, Name=@"defenseUntil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long defenseUntil
    {
      get { return _defenseUntil; }
      set { _defenseUntil = value; }
    }
    /// <summary>
    /// Readonly and getter-only, so the list is never null. protobuf-net decodes tag 13 by adding
    /// each SatelliteCity to this same list, so decoding twice into one instance doubles the
    /// entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SatelliteCity> _satelliteCities = new global::System.Collections.Generic.List<SatelliteCity>();
    /// <summary>
    /// Each element is written as its own tag-13 length-prefixed entry, and an empty list writes
    /// nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(13, Name=@"satelliteCities", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SatelliteCity> satelliteCities
    {
      get { return _satelliteCities; }
    }
  
    private CityStatusType _cityStatus;
    /// <summary>
    /// An enum written as a varint of its member's value. It is required, so the zero-valued member
    /// is still sent.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = true, Name=@"cityStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CityStatusType cityStatus
    {
      get { return _cityStatus; }
      set { _cityStatus = value; }
    }
    private long _recoverAt = default(long);
    /// <summary>
    /// Optional long initialized to 0 and marked DefaultValue 0: a zero recoverAt is omitted, and a
    /// missing tag 15 decodes back to 0, so a reader cannot tell zero from absent.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name=@"recoverAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long recoverAt
    {
      get { return _recoverAt; }
      set { _recoverAt = value; }
    }
    private long _maxCityDefenceVal = default(long);
    /// <summary>
    /// The same optional-with-zero-default rule covers tags 16, 17 and 19.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(16, IsRequired = false, Name=@"maxCityDefenceVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long maxCityDefenceVal
    {
      get { return _maxCityDefenceVal; }
      set { _maxCityDefenceVal = value; }
    }
    private long _curCityDefenceVal = default(long);
    [global::ProtoBuf.ProtoMemberAttribute(17, IsRequired = false, Name=@"curCityDefenceVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long curCityDefenceVal
    {
      get { return _curCityDefenceVal; }
      set { _curCityDefenceVal = value; }
    }
    private string _defenseUntilType;
    /// <summary>
    /// A required string placed between optional tags. Tag numbers need only be unique within the
    /// message, not contiguous or grouped by requiredness.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(18, IsRequired = true, Name=@"defenseUntilType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string defenseUntilType
    {
      get { return _defenseUntilType; }
      set { _defenseUntilType = value; }
    }
    private long _LastAttackedAt = default(long);
    /// <summary>
    /// The wire name keeps the capital L; only schema tooling sees it, since the binary form
    /// identifies the field by tag 19.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(19, IsRequired = false, Name=@"LastAttackedAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long LastAttackedAt
    {
      get { return _LastAttackedAt; }
      set { _LastAttackedAt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs a block id and an x, y position with a MapCityStatus. Every field after rpData is
  /// required, so zero coordinates and the zero status are still written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"RpCityBroken")]
  public class RpCityBroken : global::ProtoBuf.IExtensible
  {
    public RpCityBroken() {}
    
    private RpData _rpData;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    private uint _blockId;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"blockId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint blockId
    {
      get { return _blockId; }
      set { _blockId = value; }
    }
    private uint _x;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint x
    {
      get { return _x; }
      set { _x = value; }
    }
    private uint _y;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint y
    {
      get { return _y; }
      set { _y = value; }
    }
    private MapCityStatus _status;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MapCityStatus status
    {
      get { return _status; }
      set { _status = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no constructor, so C# supplies the implicit public parameterless one that
  /// protobuf-net uses to create instances.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"RpCityDestroyDebuff")]
  public class RpCityDestroyDebuff : global::ProtoBuf.IExtensible
  {
    
    private RpData _rpData;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }

    private long _beginAt;

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"beginAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long beginAt
    {
      get { return _beginAt; }
      set { _beginAt = value; }
    }
    private long _overlying;
    /// <summary>
    /// A required signed long in TwosComplement form. A negative value here would take 10 bytes, as
    /// with the other long fields.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"overlying", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long overlying
    {
      get { return _overlying; }
      set { _overlying = value; }
    }
    /// <summary>
    /// Optional text that defaults to empty. As with errorMessage, an empty value is not sent, and
    /// a missing tag 4 decodes to empty rather than null.
    /// </summary>
    private string _exInfo = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"exInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string exInfo
    {
      get { return _exInfo; }
      set { _exInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Field 1 is named rqData here but has the same RpData type and tag as rpData elsewhere, so its
  /// encoded bytes are identical.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"RpGetCityWarInfo")]
  public class RpGetCityWarInfo : global::ProtoBuf.IExtensible
  {
    public RpGetCityWarInfo() {}
    
    private RpData _rqData;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rqData
    {
      get { return _rqData; }
      set { _rqData = value; }
    }

    private uint _id;

    /// <summary>
    /// A required uint id, written as a varint even when it is zero.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }

    private long _wallLife;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"wallLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long wallLife
    {
      get { return _wallLife; }
      set { _wallLife = value; }
    }

    private CityWarState _state;
    /// <summary>
    /// CityWarState is the same enum type used by CityWar.state, and it is sent as a required
    /// varint.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CityWarState state
    {
      get { return _state; }
      set { _state = value; }
    }

    private long _leftTime;
    /// <summary>
    /// A required signed long. It is written even at 0, unlike the optional longs in RpCity.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"leftTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long leftTime
    {
      get { return _leftTime; }
      set { _leftTime = value; }
    }

    /// <summary>
    /// Readonly repeated field: decoding adds CityWarBuilding items to this list, and the list
    /// starts empty rather than null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CityWarBuilding> _buildingInfo = new global::System.Collections.Generic.List<CityWarBuilding>();
    [global::ProtoBuf.ProtoMemberAttribute(6, Name=@"buildingInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CityWarBuilding> buildingInfo
    {
      get { return _buildingInfo; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps repeated CityWar entries in tag 2. Each entry is written as its own length-prefixed
  /// message, and an empty list adds no bytes beyond tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"RpCityWarLists")]
  public class RpCityWarLists : global::ProtoBuf.IExtensible
  {
    public RpCityWarLists() {}
    
    private RpData _rqData;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rqData
    {
      get { return _rqData; }
      set { _rqData = value; }
    }
    private readonly global::System.Collections.Generic.List<CityWar> _cityList = new global::System.Collections.Generic.List<CityWar>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"cityList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CityWar> cityList
    {
      get { return _cityList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Only cityId is required. The four alliance strings are optional with empty defaults, so a
  /// message without alliance data decodes to empty strings, never null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"RpCityWarFirstTaken")]
  public class RpCityWarFirstTaken : global::ProtoBuf.IExtensible
  {
    public RpCityWarFirstTaken() {}
    
    private RpData _rqData;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rqData
    {
      get { return _rqData; }
      set { _rqData = value; }
    }
    private uint _cityId;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint cityId
    {
      get { return _cityId; }
      set { _cityId = value; }
    }
    /// <summary>
    /// Empty alliance values are not sent, so the receiver sees the same empty string whether the
    /// sender assigned "" or never touched the property.
    /// </summary>
    private string _allianceId = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string allianceId
    {
      get { return _allianceId; }
      set { _allianceId = value; }
    }
    private string _allianceName = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string allianceName
    {
      get { return _allianceName; }
      set { _allianceName = value; }
    }
    private string _allianceFlag = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"allianceFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string allianceFlag
    {
      get { return _allianceFlag; }
      set { _allianceFlag = value; }
    }
    private string _allianceTag = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string allianceTag
    {
      get { return _allianceTag; }
      set { _allianceTag = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a single CityWar in required tag 2. Unlike rqData it has no DefaultValue, and it stays
  /// null until assigned or decoded.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"RpUpdateCityWar")]
  public class RpUpdateCityWar : global::ProtoBuf.IExtensible
  {

    private RpData _rqData;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rqData
    {
      get { return _rqData; }
      set { _rqData = value; }
    }

    private CityWar _cityWar;
    /// <summary>
    /// The nested CityWar is written as a length-prefixed embedded message using CityWar's own tag
    /// numbers, which start again at 1.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"cityWar", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CityWar cityWar
    {
      get { return _cityWar; }
      set { _cityWar = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Element type shared by RpCityWarLists and RpUpdateCityWar. It has no RpData field, so its tags
  /// start with cityId at 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CityWar")]
  public class CityWar : global::ProtoBuf.IExtensible
  {

    private uint _cityId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint cityId
    {
      get { return _cityId; }
      set { _cityId = value; }
    }
    private long _wallLife;
    /// <summary>
    /// wallLife has the same type and format as RpGetCityWarInfo.wallLife, so values can pass
    /// between the two without conversion.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"wallLife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long wallLife
    {
      get { return _wallLife; }
      set { _wallLife = value; }
    }
    private CityWarState _state;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CityWarState state
    {
      get { return _state; }
      set { _state = value; }
    }
    private string _allianceId = string.Empty;
    /// <summary>
    /// The alliance fields in tags 4 to 7 are optional with empty-string defaults, so a CityWar
    /// with no alliance decodes with empty strings.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string allianceId
    {
      get { return _allianceId; }
      set { _allianceId = value; }
    }
    private string _allianceIcon = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"allianceIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string allianceIcon
    {
      get { return _allianceIcon; }
      set { _allianceIcon = value; }
    }
    private string _allianceTag = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string allianceTag
    {
      get { return _allianceTag; }
      set { _allianceTag = value; }
    }
    private string _allianceName = string.Empty;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string allianceName
    {
      get { return _allianceName; }
      set { _allianceName = value; }
    }
    private CampType _camp;
    /// <summary>
    /// CampType is sent as a required varint, so its zero member is written explicitly.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = true, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CampType camp
    {
      get { return _camp; }
      set { _camp = value; }
    }
    private long _endAt;
    /// <summary>
    /// A required signed long, written even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = true, Name=@"endAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long endAt
    {
      get { return _endAt; }
      set { _endAt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Top of a two-level nesting: each OccupyInfo in tag 2 carries its own repeated CityWarRank
  /// list, so a decoded message is a list of lists.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"RpCityOccupyInfo")]
  public class RpCityOccupyInfo : global::ProtoBuf.IExtensible
  {
    public RpCityOccupyInfo() {}
    
    private RpData _rqData;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rqData
    {
      get { return _rqData; }
      set { _rqData = value; }
    }
    private readonly global::System.Collections.Generic.List<OccupyInfo> _info = new global::System.Collections.Generic.List<OccupyInfo>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OccupyInfo> info
    {
      get { return _info; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"OccupyInfo")]
  public class OccupyInfo : global::ProtoBuf.IExtensible
  {
    public OccupyInfo() {}

    private uint _typ;
    /// <summary>
    /// typ and num are required uints, so both are written as varints even when they are zero.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"typ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint typ
    {
      get { return _typ; }
      set { _typ = value; }
    }
    private uint _num;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint num
    {
      get { return _num; }
      set { _num = value; }
    }
    /// <summary>
    /// Each OccupyInfo owns a separate readonly rank list, filled by adding items during decoding.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CityWarRank> _rank = new global::System.Collections.Generic.List<CityWarRank>();
    [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CityWarRank> rank
    {
      get { return _rank; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Unlike the alliance fields in CityWar and RpCityWarFirstTaken, all four strings here are
  /// required and have no initializer. They are null rather than empty until assigned or decoded.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"CityWarRank")]
  public class CityWarRank : global::ProtoBuf.IExtensible
  {
    public CityWarRank() {}
    private string _allianceId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceId
    {
      get { return _allianceId; }
      set { _allianceId = value; }
    }
    private string _allianceName;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceName
    {
      get { return _allianceName; }
      set { _allianceName = value; }
    }
    private string _allianceTag;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceTag
    {
      get { return _allianceTag; }
      set { _allianceTag = value; }
    }
    private string _allianceFlag;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"allianceFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceFlag
    {
      get { return _allianceFlag; }
      set { _allianceFlag = value; }
    }
    private uint _num;
    /// <summary>
    /// num is a required uint varint, so a zero count is still written.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint num
    {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// page and totalPage are required varints sent beside a repeated CityWarDiary list. The code
  /// does not check either value against the other or against the list length.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"RpCityWarDiary")]
  public class RpCityWarDiary : global::ProtoBuf.IExtensible
  {
    public RpCityWarDiary() {}

    private RpData _rqData;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rqData
    {
      get { return _rqData; }
      set { _rqData = value; }
    }
    private uint _page;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint page
    {
      get { return _page; }
      set { _page = value; }
    }
    private uint _totalPage;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"totalPage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint totalPage
    {
      get { return _totalPage; }
      set { _totalPage = value; }
    }
    /// <summary>
    /// Readonly repeated field in tag 4: decoding appends CityWarDiary items, so reading a second
    /// message into the same instance mixes both pages' entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CityWarDiary> _diaryList = new global::System.Collections.Generic.List<CityWarDiary>();
    [global::ProtoBuf.ProtoMemberAttribute(4, Name=@"diaryList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CityWarDiary> diaryList
    {
      get { return _diaryList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries repeated CityWarPlayer entries in tag 2 after the optional RpData in tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"RpCityWarPlayerRank")]
  public class RpCityWarPlayerRank : global::ProtoBuf.IExtensible
  {
    public RpCityWarPlayerRank() {}

    private RpData _rpData;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    /// <summary>
    /// Readonly list that is never null. Decoding appends each CityWarPlayer in the order it
    /// appears in the encoded message.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CityWarPlayer> _players = new global::System.Collections.Generic.List<CityWarPlayer>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CityWarPlayer> players
    {
      get { return _players; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
