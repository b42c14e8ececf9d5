/*
 * Defines the protobuf messages for a single march and for grouped marches. MarchInfo links a
 * MarchPlayerInfo, two Coord endpoints, and optional JobParams, MassMarchInfo and MarchTargetInfo
 * sub-messages. MassMarchInfo in turn holds a list of MassMarchMember, each with its own
 * MarchPlayerInfo, MarchTeam and optional JobParams. MassMarchMemberList carries the same member
 * type on its own under tag 1, while MassMarchInfo keeps it under tag 4, so the two messages are
 * not interchangeable on the wire. Optional fields start at their declared default (null, an empty
 * string, 0 or a NONE member) and are left off the wire while equal to it.
 */
namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarchInfo")]
  public partial class MarchInfo : global::ProtoBuf.IExtensible
  {
    public MarchInfo() {}
    
    /// <summary>
    /// Required nested message written as a length-prefixed sub-message. Nothing in this class
    /// creates one, so it stays null until assigned or read from the wire.
    /// </summary>
    private MarchPlayerInfo _playerInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MarchPlayerInfo playerInfo
    {
      get { return _playerInfo; }
      set { _playerInfo = value; }
    }
    /// <summary>
    /// Optional. null is both the initial value and the DefaultValue, so a null target is not
    /// written, and a reader without tag 2 gets null back and has to check before use.
    /// </summary>
    private MarchPlayerInfo _pvpTargetInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pvpTargetInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MarchPlayerInfo pvpTargetInfo
    {
      get { return _pvpTargetInfo; }
      set { _pvpTargetInfo = value; }
    }
    private string _id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id; }
      set { _id = value; }
    }
    private MarchType _marchType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"marchType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MarchType marchType
    {
      get { return _marchType; }
      set { _marchType = value; }
    }
    private string _marchTeamId;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"marchTeamId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string marchTeamId
    {
      get { return _marchTeamId; }
      set { _marchTeamId = value; }
    }
    /// <summary>
    /// from and to are nested Coord messages under tags 6 and 7. The setters keep the reference
    /// they are given, so assigning one Coord to both makes them share a single object until it is
    /// serialized and read back.
    /// </summary>
    private Coord _from;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"from", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Coord from
    {
      get { return _from; }
      set { _from = value; }
    }
    private Coord _to;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"to", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Coord to
    {
      get { return _to; }
      set { _to = value; }
    }
    private MarchStatus _marchStatus;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"marchStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MarchStatus marchStatus
    {
      get { return _marchStatus; }
      set { _marchStatus = value; }
    }
    /// <summary>
    /// Optional nested JobParams. It is null unless set or present on the wire, and it is omitted
    /// on write while null.
    /// </summary>
    private JobParams _jobParams = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"jobParams", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public JobParams jobParams
    {
      get { return _jobParams; }
      set { _jobParams = value; }
    }
    /// <summary>
    /// Initialised to the same value named in DefaultValue. A fresh object therefore reads as the
    /// default, and protobuf-net skips writing the field while it still equals that value.
    /// </summary>
    private string _battleId = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"battleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string battleId
    {
      get { return _battleId; }
      set { _battleId = value; }
    }
    /// <summary>
    /// Optional uint defaulting to 0. A 0 is omitted on write and an absent field reads back as 0,
    /// so an explicit 0 cannot be told apart from unset.
    /// </summary>
    private uint _battleOrder = default(uint);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"battleOrder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint battleOrder
    {
      get { return _battleOrder; }
      set { _battleOrder = value; }
    }
    private MarchLineModel _marchLineModel;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"marchLineModel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MarchLineModel marchLineModel
    {
      get { return _marchLineModel; }
      set { _marchLineModel = value; }
    }
    private MarchSubType _subMarchType;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"subMarchType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MarchSubType subMarchType
    {
      get { return _subMarchType; }
      set { _subMarchType = value; }
    }
    /// <summary>
    /// Starts at PVP_TARGET_TYPE_NONE to match its DefaultValue, so that member is never written.
    /// Any other member is sent as a varint under tag 14.
    /// </summary>
    private PvpTargetType _pvpTargetType = PvpTargetType.PVP_TARGET_TYPE_NONE;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"pvpTargetType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PvpTargetType.PVP_TARGET_TYPE_NONE)]
    public PvpTargetType pvpTargetType
    {
      get { return _pvpTargetType; }
      set { _pvpTargetType = value; }
    }
    /// <summary>
    /// Optional nested MassMarchInfo. It is null unless sent, and it is not written while null.
    /// </summary>
    private MassMarchInfo _massMarchInfo = null;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"massMarchInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MassMarchInfo massMarchInfo
    {
      get { return _massMarchInfo; }
      set { _massMarchInfo = value; }
    }
    /// <summary>
    /// Read-only list created with the object. Repeated tag-16 entries are appended on read. An
    /// empty list puts nothing on the wire, so empty and absent look the same to a reader.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _encampingAllianceTerrIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(16, Name=@"encampingAllianceTerrIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> encampingAllianceTerrIds
    {
      get { return _encampingAllianceTerrIds; }
    }

    /// <summary>
    /// Optional and null by default. The MarchTargetInfo it holds may itself carry any number of
    /// its three sub-targets, including none.
    /// </summary>
    private MarchTargetInfo _targetInfo = null;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"targetInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MarchTargetInfo targetInfo
    {
      get { return _targetInfo; }
      set { _targetInfo = value; }
    }
    /// <summary>
    /// Like pvpTargetType, MASS_NONE is both the initial value and the DefaultValue, so it is
    /// omitted on write.
    /// </summary>
    private MassType _massType = MassType.MASS_NONE;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"massType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(MassType.MASS_NONE)]
    public MassType massType
    {
      get { return _massType; }
      set { _massType = value; }
    }
    private string _effectName = "";
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"effectName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string effectName
    {
      get { return _effectName; }
      set { _effectName = value; }
    }

    /// <summary>
    /// Keeps fields with tags not declared in MarchInfo, such as tag 20, so that reading and
    /// re-writing a MarchInfo preserves them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MassMarchMemberList")]
  public partial class MassMarchMemberList : global::ProtoBuf.IExtensible
  {
    public MassMarchMemberList() {}
    
    /// <summary>
    /// The only field of MassMarchMemberList. Each member is a nested message under tag 1. The list
    /// is read-only and never null, and entries read from the wire are appended in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MassMarchMember> _memberList = new global::System.Collections.Generic.List<MassMarchMember>();
    [global::ProtoBuf.ProtoMember(1, Name=@"memberList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MassMarchMember> memberList
    {
      get { return _memberList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MassMarchInfo")]
  public partial class MassMarchInfo : global::ProtoBuf.IExtensible
  {
    public MassMarchInfo() {}
    
    /// <summary>
    /// This endAt is a signed long, while JobParams.endAt is ulong. Copying between them needs an
    /// explicit cast, and a negative value cast to ulong wraps around, so -1 becomes
    /// 18446744073709551615.
    /// </summary>
    private long _endAt;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"endAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long endAt
    {
      get { return _endAt; }
      set { _endAt = value; }
    }
    private uint _targetSentryLvl;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"targetSentryLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint targetSentryLvl
    {
      get { return _targetSentryLvl; }
      set { _targetSentryLvl = value; }
    }
    private long _totalPower;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"totalPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long totalPower
    {
      get { return _totalPower; }
      set { _totalPower = value; }
    }
    /// <summary>
    /// Same member type as MassMarchMemberList.memberList, but under tag 4 here. It is read-only
    /// and filled by appending on read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MassMarchMember> _memberList = new global::System.Collections.Generic.List<MassMarchMember>();
    [global::ProtoBuf.ProtoMember(4, Name=@"memberList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MassMarchMember> memberList
    {
      get { return _memberList; }
    }

    private uint _massCenterLvl;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"massCenterLvl", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint massCenterLvl
    {
      get { return _massCenterLvl; }
      set { _massCenterLvl = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MassMarchMember")]
  public partial class MassMarchMember : global::ProtoBuf.IExtensible
  {
    public MassMarchMember() {}
    
    /// <summary>
    /// The required references playerInfo and marchTeam are not created by the constructor and stay
    /// null until assigned or read.
    /// </summary>
    private MarchPlayerInfo _playerInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MarchPlayerInfo playerInfo
    {
      get { return _playerInfo; }
      set { _playerInfo = value; }
    }
    private string _marchId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"marchId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string marchId
    {
      get { return _marchId; }
      set { _marchId = value; }
    }
    private MarchStatus _marchStatus;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"marchStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MarchStatus marchStatus
    {
      get { return _marchStatus; }
      set { _marchStatus = value; }
    }
    private MarchTeam _marchTeam;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"marchTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MarchTeam marchTeam
    {
      get { return _marchTeam; }
      set { _marchTeam = value; }
    }
    /// <summary>
    /// Optional per-member JobParams, omitted while null.
    /// </summary>
    private JobParams _jobParams = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"jobParams", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public JobParams jobParams
    {
      get { return _jobParams; }
      set { _jobParams = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
