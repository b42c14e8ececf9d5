/*
 * Records one log entry as a protobuf-net message. It holds an id, a creation time, a city id, an
 * entry type and a camp, the acting alliance's id, name and tag, and then optional defending camp
 * and alliance details in fields 9 to 12. The first eight fields are required and written on every
 * serialization. Each defender field is written only when it differs from its default, so an entry
 * with no defender set adds no bytes for them. Enum fields travel as their integer values in
 * varints.
 */
namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CityWarDiary")]
  public class CityWarDiary : global::ProtoBuf.IExtensible
  {
    public CityWarDiary() {}
    
    private string _Id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    private ulong _createdAt;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"createdAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong createdAt
    {
      get { return _createdAt; }
      set { _createdAt = value; }
    }
    private uint _cityId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"cityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint cityId
    {
      get { return _cityId; }
      set { _cityId = value; }
    }
    private CityWarDiaryType _typ;
    /// <summary>
    /// The enum is written as its underlying integer value, encoded as a varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"typ", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CityWarDiaryType typ
    {
      get { return _typ; }
      set { _typ = value; }
    }
    private CampType _camp;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CampType camp
    {
      get { return _camp; }
      set { _camp = value; }
    }
    private string _allianceId;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceId
    {
      get { return _allianceId; }
      set { _allianceId = value; }
    }
    private string _allianceName;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceName
    {
      get { return _allianceName; }
      set { _allianceName = value; }
    }
    private string _allianceTag;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceTag
    {
      get { return _allianceTag; }
      set { _allianceTag = value; }
    }
    /// <summary>
    /// The four defender backing fields sit together, and each initializer matches the DefaultValue
    /// on its property. A value equal to the default is therefore skipped on write and still comes
    /// back unchanged on read. If an initializer and its DefaultValue disagreed, a field set to the
    /// DefaultValue would be skipped and then read back as the initializer instead.
    /// </summary>
    private CampType _defCamp = CampType.CAMP_TYPE_N;
    private string _defAllianceId = string.Empty;
    private string _defAllianceName = string.Empty;
    private string _defAllianceTag = string.Empty;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"defCamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(CampType.CAMP_TYPE_N)]
    public CampType defCamp
    {
      get { return _defCamp; }
      set { _defCamp = value; }
    }
    /// <summary>
    /// Fields 10 to 12 are strings. Setting one to empty drops it from the output, and a reader
    /// sees "" for it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"defAllianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string defAllianceId
    {
      get { return _defAllianceId; }
      set { _defAllianceId = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"defAllianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string defAllianceName
    {
      get { return _defAllianceName; }
      set { _defAllianceName = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"defAllianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string defAllianceTag
    {
      get { return _defAllianceTag; }
      set { _defAllianceTag = value; }
    }
    /// <summary>
    /// Holds unknown fields from the wire so they are written back out when this entry is
    /// serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
