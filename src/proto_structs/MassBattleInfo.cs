/*
 * Defines data-only classes that protobuf-net converts to and from protobuf messages. Each
 * property carries a ProtoMember number that serves as its wire tag, and the classes hold no logic
 * beyond plain get and set. ArtilleryAttackContent nests AlianceTerritoryCnt, ArtilleryACityCnt,
 * CapitalBuildingCnt and a list of DefTeam. The other classes refer to RpPlayerInfo, MarchTeam,
 * HijackInfo and other types by reference. Every class implements IExtensible through a lazily
 * created extension store, so fields read from the wire that match no property are kept and
 * written back out. No call order is required: the serializer creates an instance, then fills it
 * through setters and list getters.
 */
namespace proto_structs {
  
  /// <summary>
  /// Message whose nine members are all marked IsRequired and numbered 1 to 9 in declaration order;
  /// no field has an initializer, so a new instance holds zeros for the numbers and null for both
  /// player references until they are set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TransportReportContent")]
  public class TransportReportContent : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The ulong amounts use TwosComplement, which for unsigned values is a plain varint; for
    /// example, food = 300 goes out as key byte 0x08 (tag 1, varint wire type) followed by 0xAC
    /// 0x02.
    /// </summary>
    private ulong _food;
    private ulong _silver;
    private ulong _wood;
    /// <summary>
    /// Coordinates are unsigned and required, so a coordinate of 0 is still written rather than
    /// left out; nothing in this class limits their range.
    /// </summary>
    private uint _fromX;
    private uint _fromY;
    private uint _toX;
    private uint _toY;
    /// <summary>
    /// Both player references start as null and are only filled by a setter or by the serializer
    /// when the matching field is read.
    /// </summary>
    private RpPlayerInfo _fromPlayer;
    private RpPlayerInfo _toPlayer;
    
   
    
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"food", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong food {
      get {  return _food; }
      set { _food = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"silver", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong silver {
      get {  return _silver; }
      set { _silver = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"wood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong wood {
      get {  return _wood; }
      set { _wood = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"fromX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint fromX {
      get {  return _fromX; }
      set { _fromX = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"fromY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint fromY {
      get {  return _fromY; }
      set { _fromY = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"toX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint toX {
      get {  return _toX; }
      set { _toX = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"toY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint toY {
      get {  return _toY; }
      set { _toY = value; }
    }
    /// <summary>
    /// With DataFormat.Default on a class-typed member, the value travels as a length-prefixed
    /// sub-message; its key byte is (8 &lt;&lt; 3) | 2 = 66.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"fromPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::proto_structs.RpPlayerInfo fromPlayer {
      get {  return _fromPlayer; }
      set { _fromPlayer = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"toPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::proto_structs.RpPlayerInfo toPlayer {
      get {  return _toPlayer; }
      set { _toPlayer = value; }
    }
    /// <summary>
    /// Holds wire fields that match no property of this class; it stays null until the extension
    /// getter is asked to create it or the reader stores unknown data.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Hands the stored field to protobuf-net's Extensible helper by reference, so the helper can
    /// create and assign the store in place when createIfMissing is true; when it is false and
    /// nothing was stored, the result can be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Mixes required members (the four coordinates) with optional ones that carry DefaultValue
  /// attributes, and repeated lists that have no IsRequired flag; tags run from 1 to 18 with each
  /// backing field declared just above its property.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleReportContent")]
  public class BattleReportContent : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The serializer can create instances through this parameterless constructor; the list fields
    /// are usable right away because their initializers run as part of construction.
    /// </summary>
    public BattleReportContent() {}
    
    /// <summary>
    /// The list is readonly and exposed only through a getter, so the reader appends decoded items
    /// to this existing instance; merging into an object that already holds items therefore adds to
    /// them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::proto_structs.Battle> _battleList = new global::System.Collections.Generic.List<global::proto_structs.Battle>();
    /// <summary>
    /// A repeated field without IsPacked, so each Battle is written as its own tagged sub-message
    /// in list order, and an empty list writes nothing at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"battleList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::proto_structs.Battle> battleList {
      get { return _battleList; }
    }
  

    /// <summary>
    /// Attacker and defender coordinates are required, so they are written even when zero, unlike
    /// the optional members further down.
    /// </summary>
    private uint _attacker_x;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"attacker_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attacker_x {
      get {  return _attacker_x; }
      set { _attacker_x = value; }
    }

    private uint _attacker_y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"attacker_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attacker_y {
      get {  return _attacker_y; }
      set { _attacker_y = value; }
    }

    /// <summary>
    /// Each string in this list becomes its own length-delimited record under tag 4, and the order
    /// of the list is kept on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _absenteeList = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(4, Name=@"absenteeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> absenteeList {
      get { return _absenteeList; }
    }
  

    private uint _defender_x;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"defender_x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint defender_x {
      get {  return _defender_x; }
      set { _defender_x = value; }
    }

    private uint _defender_y;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"defender_y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint defender_y {
      get {  return _defender_y; }
      set { _defender_y = value; }
    }

    /// <summary>
    /// The DefaultValue of false means false is left out of the output; a reader gets false both
    /// when the sender wrote false and when it wrote nothing, so the two cases cannot be told
    /// apart.
    /// </summary>
    private bool _isPlacedFlagFailed;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"isPlacedFlagFailed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isPlacedFlagFailed {
      get { return _isPlacedFlagFailed; }
      set {
        _isPlacedFlagFailed = value;
      }
    }

    /// <summary>
    /// The field has no initializer, and the attribute names PLACED_FLAG_NONE as the default, so a
    /// status equal to that value is left out of the output; other values are written as a varint
    /// of the enum's numeric value.
    /// </summary>
    private global::proto_structs.PlacedFlagStatus _placedFlagStatus;
    [global::System.ComponentModel.DefaultValue(global::proto_structs.PlacedFlagStatus.PLACED_FLAG_NONE)]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"placedFlagStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::proto_structs.PlacedFlagStatus placedFlagStatus {
      get { return _placedFlagStatus; }
      set { _placedFlagStatus = value; }
    }

    /// <summary>
    /// A tid of 0 matches its DefaultValue and is omitted; a negative int under TwosComplement is
    /// sign-extended to 64 bits, so tid = -1 costs ten varint bytes.
    /// </summary>
    private int _tid = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tid {
      get {  return _tid; }
      set { _tid = value; }
    }

    /// <summary>
    /// Attacking and defending members are kept in two separate lists of the same element type
    /// under tags 10 and 17, so swapping the tags would silently swap the sides on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MassMarchMember> _massMemberList = new global::System.Collections.Generic.List<MassMarchMember>();
    [global::ProtoBuf.ProtoMember(10, Name=@"massMemberList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MassMarchMember> massMemberList {
      get { return _massMemberList; }
    }

    /// <summary>
    /// The endurance values are three independent optional ints; this class never checks that
    /// current endurance stays within the maximum, and a value of 0 is simply not written.
    /// </summary>
    private int _currEndurance = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"currEndurance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int currEndurance {
      get {  return _currEndurance; }
      set { _currEndurance = value; }
    }

    private int _attackEndurance = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"attackEndurance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attackEndurance {
      get {  return _attackEndurance; }
      set { _attackEndurance = value; }
    }

    /// <summary>
    /// Both territory strings start as an empty string and declare that same value as their
    /// default, so an empty string is omitted and a reader that sees no field keeps the empty
    /// initial value.
    /// </summary>
    private string _territoryType = "";
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"territoryType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string territoryType {
      get { return _territoryType; }
      set { _territoryType = value; }
    }

    private string _territoryAllianceTag = "";
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"territoryAllianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string territoryAllianceTag {
      get { return _territoryAllianceTag; }
      set { _territoryAllianceTag = value; }
    }

    private int _maxEndurance = default(int);
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"maxEndurance", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxEndurance {
      get {  return _maxEndurance; }
      set { _maxEndurance = value; }
    }

    /// <summary>
    /// From tag 16 onward the key no longer fits in one byte: (16 &lt;&lt; 3) | 2 = 130, which
    /// needs two varint bytes (0x82 0x01).
    /// </summary>
    private readonly global::System.Collections.Generic.List<MassHijackInfo> _massHijackInfos = new global::System.Collections.Generic.List<MassHijackInfo>();
    [global::ProtoBuf.ProtoMember(16, Name=@"massHijackInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MassHijackInfo> massHijackInfos {
      get { return _massHijackInfos; }
    }

    private readonly global::System.Collections.Generic.List<MassMarchMember> _defMassMemberList = new global::System.Collections.Generic.List<MassMarchMember>();
    [global::ProtoBuf.ProtoMember(17, Name=@"defMassMemberList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MassMarchMember> defMassMemberList {
      get { return _defMassMemberList; }
    }

    /// <summary>
    /// A cId of 0 matches its DefaultValue and is therefore left out of the output.
    /// </summary>
    private uint _cId = default(uint);
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"cId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint cId {
      get {  return _cId; }
      set { _cId = value; }
    }
    /// <summary>
    /// Same lazily created unknown-field store as in the other classes, kept per instance.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// All twelve members are marked IsRequired; the string and the two nested references have no
  /// initializer, so they are null until assigned.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GatherReportContent")]
  public class GatherReportContent : global::ProtoBuf.IExtensible {
    private string _marchTeamId;
    /// <summary>
    /// The two times are signed longs written as varints; any negative value would take the full
    /// ten bytes, while positive values use only as many bytes as they need.
    /// </summary>
    private long _startAt;
    private long _endAt;
    private uint _duration;
    /// <summary>
    /// The resource type is an enum written as the varint of its numeric value; because it is
    /// required, its zero value is also written.
    /// </summary>
    private global::proto_structs.ResourceType _resourceType;
    private uint _resourceLevel;
    private uint _X;
    private uint _Y;
    /// <summary>
    /// Both the hijack details and the player info are required sub-messages, each written
    /// length-prefixed under tags 9 and 10.
    /// </summary>
    private global::proto_structs.HijackInfo _hijackInfo;
    private global::proto_structs.RpPlayerInfo _playerInfo;
    private uint _fromX;
    private uint _fromY;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"marchTeamId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string marchTeamId {
      get {  return _marchTeamId; }
      set { _marchTeamId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"startAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long startAt {
      get {  return _startAt; }
      set { _startAt = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"endAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long endAt {
      get {  return _endAt; }
      set { _endAt = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint duration {
      get {  return _duration; }
      set { _duration = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"resourceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::proto_structs.ResourceType resourceType {
      get {  return _resourceType; }
      set { _resourceType = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"resourceLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint resourceLevel {
      get {  return _resourceLevel; }
      set { _resourceLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"X", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint X {
      get {  return _X; }
      set { _X = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"Y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Y {
      get {  return _Y; }
      set { _Y = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"hijackInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::proto_structs.HijackInfo hijackInfo {
      get {  return _hijackInfo; }
      set { _hijackInfo = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"playerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::proto_structs.RpPlayerInfo playerInfo {
      get {  return _playerInfo; }
      set { _playerInfo = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"fromX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint fromX {
      get {  return _fromX; }
      set { _fromX = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"fromY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint fromY {
      get {  return _fromY; }
      set { _fromY = value; }
    }
    /// <summary>
    /// Keeps unknown wire fields for this message so they survive a read and write round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Every member here is optional and has a default, so an instance with nothing set writes no
  /// mapped fields; the explicit default initializers give the same values the runtime would give
  /// anyway.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SpyReinforceTeam")]
  public class SpyReinforceTeam : global::ProtoBuf.IExtensible {
    /// <summary>
    /// A power of 0 is omitted, while player_info and team are written only when they are not null.
    /// </summary>
    private ulong _power = default(ulong);
    private global::proto_structs.RpPlayerInfo _player_info = default(global::proto_structs.RpPlayerInfo);
    private global::proto_structs.MarchTeam _team = default(global::proto_structs.MarchTeam);
    
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong power {
      get {  return _power; }
      set { _power = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::proto_structs.RpPlayerInfo player_info {
      get {  return _player_info; }
      set { _player_info = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"team", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::proto_structs.MarchTeam team {
      get {  return _team; }
      set { _team = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The six scalar members with tags 1 and 3 to 7 are required; the feats, the nested counter
  /// objects and the defTeams list are optional and appear on the wire only when set or non-empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArtilleryAttackContent")]
  public class ArtilleryAttackContent : global::ProtoBuf.IExtensible {
    /// <summary>
    /// The building id is required and typed as CapitalBuildingId; it is written with the default
    /// format for that type.
    /// </summary>
    private global::proto_structs.CapitalBuildingId _buildingId;
    private global::proto_structs.RpPlayerInfo _fromPlayer = default(global::proto_structs.RpPlayerInfo);
    private uint _attackerX;
    private uint _attackerY;
    private uint _defenderX;
    private uint _defenderY;
    /// <summary>
    /// The typ value is a required unsigned varint, and nothing in this class restricts which
    /// values it may take.
    /// </summary>
    private uint _typ;
    /// <summary>
    /// Both feat counts default to 0 and are omitted at 0, so a reader cannot distinguish "zero
    /// feats" from "not sent".
    /// </summary>
    private uint _attackerGetFeats = default(uint);
    private uint _defenderGetFeats = default(uint);
    /// <summary>
    /// These three nested objects start as null; a null member is left out of the output, and a
    /// reader that finds none of them leaves the property null, so callers must check before use.
    /// </summary>
    private global::proto_structs.AlianceTerritoryCnt _aaAllianceTerritoryCnt = default(global::proto_structs.AlianceTerritoryCnt);
    private global::proto_structs.ArtilleryACityCnt _artilleryACityCnt = default(global::proto_structs.ArtilleryACityCnt);
    private global::proto_structs.CapitalBuildingCnt _capitalBuildingCnt = default(global::proto_structs.CapitalBuildingCnt);
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buildingId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::proto_structs.CapitalBuildingId buildingId {
      get {  return _buildingId; }
      set { _buildingId = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fromPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::proto_structs.RpPlayerInfo fromPlayer {
      get {  return _fromPlayer; }
      set { _fromPlayer = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"attackerX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attackerX {
      get {  return _attackerX; }
      set { _attackerX = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"attackerY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attackerY {
      get {  return _attackerY; }
      set { _attackerY = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"defenderX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint defenderX {
      get {  return _defenderX; }
      set { _defenderX = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"defenderY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint defenderY {
      get {  return _defenderY; }
      set { _defenderY = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"typ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint typ {
      get {  return _typ; }
      set { _typ = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"attackerGetFeats", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint attackerGetFeats {
      get {  return _attackerGetFeats; }
      set { _attackerGetFeats = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"defenderGetFeats", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint defenderGetFeats {
      get {  return _defenderGetFeats; }
      set { _defenderGetFeats = value; }
    }
    /// <summary>
    /// Repeated DefTeam sub-messages, one tagged record per team in list order; the getter-only
    /// list means the reader appends to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::proto_structs.DefTeam> _defTeams = new global::System.Collections.Generic.List<global::proto_structs.DefTeam>();
    [global::ProtoBuf.ProtoMember(10, Name=@"defTeams", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::proto_structs.DefTeam> defTeams {
      get { return _defTeams; }
    }
  
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"aaAllianceTerritoryCnt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::proto_structs.AlianceTerritoryCnt aaAllianceTerritoryCnt {
      get {  return _aaAllianceTerritoryCnt; }
      set { _aaAllianceTerritoryCnt = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"artilleryACityCnt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::proto_structs.ArtilleryACityCnt artilleryACityCnt {
      get {  return _artilleryACityCnt; }
      set { _artilleryACityCnt = value; }
    }
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"capitalBuildingCnt", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::proto_structs.CapitalBuildingCnt capitalBuildingCnt {
      get {  return _capitalBuildingCnt; }
      set { _capitalBuildingCnt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Nested under ArtilleryAttackContent tag 11; all five members are required, and the three
  /// strings start as null until assigned.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AlianceTerritoryCnt")]
  public class AlianceTerritoryCnt : global::ProtoBuf.IExtensible {
    private string _allianceTag;
    private string _tagetName;
    private string _tagetType;
    /// <summary>
    /// The two defence values are signed longs with no relation enforced between them here; a
    /// negative value would cost ten bytes on the wire.
    /// </summary>
    private long _attackCityDefence;
    private long _curCityDefence;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceTag {
      get {  return _allianceTag; }
      set { _allianceTag = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"tagetName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tagetName {
      get {  return _tagetName; }
      set { _tagetName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tagetType", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tagetType {
      get {  return _tagetType; }
      set { _tagetType = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"attackCityDefence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long attackCityDefence {
      get {  return _attackCityDefence; }
      set { _attackCityDefence = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"curCityDefence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long curCityDefence {
      get {  return _curCityDefence; }
      set { _curCityDefence = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single required buildingId. Because ArtilleryAttackContent.capitalBuildingCnt is
  /// optional, leaving that reference null omits this whole message, including its required id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CapitalBuildingCnt")]
  public class CapitalBuildingCnt : global::ProtoBuf.IExtensible {
    private global::proto_structs.CapitalBuildingId _buildingId;
    /// <summary>
    /// Parameterless constructor that the serializer can use to create the nested instance while
    /// reading.
    /// </summary>
    public CapitalBuildingCnt() {}
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buildingId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::proto_structs.CapitalBuildingId buildingId {
      get {  return _buildingId; }
      set { _buildingId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Nested under ArtilleryAttackContent tag 12; all four members are required, including the
  /// defending player as a length-prefixed sub-message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArtilleryACityCnt")]
  public class ArtilleryACityCnt : global::ProtoBuf.IExtensible {
    private global::proto_structs.RpPlayerInfo _defPlayer;
    /// <summary>
    /// The maximum, current and attack defence values are independent longs; this class does not
    /// check that the current value stays within the maximum.
    /// </summary>
    private long _maxCityDefence;
    private long _curCityDefence;
    private long _attackCityDefence;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"defPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::proto_structs.RpPlayerInfo defPlayer {
      get {  return _defPlayer; }
      set { _defPlayer = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"maxCityDefence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long maxCityDefence {
      get {  return _maxCityDefence; }
      set { _maxCityDefence = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"curCityDefence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long curCityDefence {
      get {  return _curCityDefence; }
      set { _curCityDefence = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"attackCityDefence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long attackCityDefence {
      get {  return _attackCityDefence; }
      set { _attackCityDefence = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Backing fields are declared in a different order from the tags, but protobuf-net matches
  /// members by tag, so player (tag 1) and units (tag 2) are read and written by number, not by
  /// declaration order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DefTeam")]
  public class DefTeam : global::ProtoBuf.IExtensible {
    private readonly global::System.Collections.Generic.List<global::proto_structs.UnitGroupInfo> _units = new global::System.Collections.Generic.List<global::proto_structs.UnitGroupInfo>();
    private global::proto_structs.RpPlayerInfo _player;
    /// <summary>
    /// Two separate lists of SimpleUnit under tags 3 and 4; nothing here ties their lengths or
    /// contents together, and each is appended to by the reader.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::proto_structs.SimpleUnit> _initData = new global::System.Collections.Generic.List<global::proto_structs.SimpleUnit>();
    private readonly global::System.Collections.Generic.List<global::proto_structs.SimpleUnit> _currentData = new global::System.Collections.Generic.List<global::proto_structs.SimpleUnit>();
    /// <summary>
    /// The required power is an unsigned varint, so a value of 0 is still written.
    /// </summary>
    private ulong _power;
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::proto_structs.RpPlayerInfo player {
      get {  return _player; }
      set { _player = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::proto_structs.UnitGroupInfo> units {
      get { return _units; }
    }
  
    [global::ProtoBuf.ProtoMember(3, Name=@"initData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::proto_structs.SimpleUnit> initData {
      get { return _initData; }
    }
  
    [global::ProtoBuf.ProtoMember(4, Name=@"currentData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::proto_structs.SimpleUnit> currentData {
      get { return _currentData; }
    }
  
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong power {
      get {  return _power; }
      set { _power = value; }
    }
    /// <summary>
    /// Per-instance store for unknown fields, created on demand by the extension getter below.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
