/*
 * Describes one map entry as a protobuf message of seventeen fields: x/y position, a numeric tid,
 * two signed 64-bit values createdAt and takenAt, a pid string with player and alliance display
 * data, a status enum and a repeated list of player ids. Every scalar, string and enum field is
 * marked required, so protobuf-net writes each one on every serialize, defaults included. The one
 * list, hijackPlayerIds, is read-only and created with the object, and deserialization fills it in
 * place. Unrecognized tags are kept in extensionObject and written back out.
 */
namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapTreasure")]
  public partial class MapTreasure : global::ProtoBuf.IExtensible
  {
    public MapTreasure() {}
    
    private string _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id; }
      set { _id = value; }
    }
    private uint _x;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint x
    {
      get { return _x; }
      set { _x = value; }
    }
    private uint _y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint y
    {
      get { return _y; }
      set { _y = value; }
    }
    /// <summary>
    /// A signed int in TwosComplement format is a plain varint. A value of 5 takes one byte, but
    /// any negative tid is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    private int _tid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"tid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tid
    {
      get { return _tid; }
      set { _tid = value; }
    }
    /// <summary>
    /// Signed 64-bit varint. Values 0 to 127 take one byte and 300 takes two (0xAC 0x02), while any
    /// negative value takes ten.
    /// </summary>
    private long _createdAt;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"createdAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long createdAt
    {
      get { return _createdAt; }
      set { _createdAt = value; }
    }
    private long _takenAt;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"takenAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long takenAt
    {
      get { return _takenAt; }
      set { _takenAt = value; }
    }
    /// <summary>
    /// String fields like this one go on the wire length-prefixed as UTF-8. The setter stores
    /// whatever it is given without any check.
    /// </summary>
    private string _pid;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"pid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string pid
    {
      get { return _pid; }
      set { _pid = value; }
    }
    private int _attackTimes;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"attackTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int attackTimes
    {
      get { return _attackTimes; }
      set { _attackTimes = value; }
    }
    private string _playerName;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    private uint _playerLevel;
    [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"playerLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint playerLevel
    {
      get { return _playerLevel; }
      set { _playerLevel = value; }
    }
    private string _playerIcon;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"playerIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerIcon
    {
      get { return _playerIcon; }
      set { _playerIcon = value; }
    }
    /// <summary>
    /// Enum stored as a varint of its numeric value under tag 12. status at tag 16 is encoded the
    /// same way.
    /// </summary>
    private CampType _playerCamp;
    [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"playerCamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CampType playerCamp
    {
      get { return _playerCamp; }
      set { _playerCamp = value; }
    }
    private string _allianceTag;
    [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceTag
    {
      get { return _allianceTag; }
      set { _allianceTag = value; }
    }
    private string _allianceName;
    [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceName
    {
      get { return _allianceName; }
      set { _allianceName = value; }
    }
    private string _allianceFlag;
    [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"allianceFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceFlag
    {
      get { return _allianceFlag; }
      set { _allianceFlag = value; }
    }
    private TreasureStatus _status;
    [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public TreasureStatus status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// The readonly reference is created with the object, so the property is never null and has no
    /// setter. Deserialization adds entries to this same list rather than replacing it. Each string
    /// goes out as its own tag-17 field, in list order, with duplicates kept.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _hijackPlayerIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(17, Name=@"hijackPlayerIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> hijackPlayerIds
    {
      get { return _hijackPlayerIds; }
    }

    /// <summary>
    /// Storage for any tag not declared above. It is allocated only when GetExtensionObject is
    /// called with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
