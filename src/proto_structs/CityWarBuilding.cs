/*
 * Holds one building's state as a protobuf-net message: a numeric id, the owning alliance id, an
 * NPC count and power, a list of CityWarUnit entries, and an optional defending alliance name and
 * tag. Serialization is driven only by the ProtoMember attributes. The field numbers 1 to 7 are
 * what goes on the wire, while the Name values are not sent. Renaming a property is harmless, but
 * changing a number breaks any peer that still uses the old one.
 */
namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CityWarBuilding")]
  public class CityWarBuilding : global::ProtoBuf.IExtensible
  {
    public CityWarBuilding() {}
    
    private uint _buildingId;
    /// <summary>
    /// IsRequired makes protobuf-net write this field even when it is 0. Unsigned values with
    /// TwosComplement go out as plain varints, so an id of 300 takes two bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buildingId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint buildingId
    {
      get { return _buildingId; }
      set { _buildingId = value; }
    }
    private string _allianceId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceId
    {
      get { return _allianceId; }
      set { _allianceId = value; }
    }
    private uint _npcNum;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"npcNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint npcNum
    {
      get { return _npcNum; }
      set { _npcNum = value; }
    }
    private ulong _npcPower;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"npcPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong npcPower
    {
      get { return _npcPower; }
      set { _npcPower = value; }
    }
    /// <summary>
    /// The list is readonly and has no setter, so protobuf-net fills it by adding to this instance.
    /// Each CityWarUnit is written as its own field-5 entry, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CityWarUnit> _units = new global::System.Collections.Generic.List<CityWarUnit>();
    [global::ProtoBuf.ProtoMember(5, Name=@"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CityWarUnit> units
    {
      get { return _units; }
    }
  
    /// <summary>
    /// The initializer matches the DefaultValue of "". protobuf-net omits the field when it equals
    /// "", and an unsent field reads back as that same empty string.
    /// </summary>
    private string _defAllianceName = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"defAllianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string defAllianceName
    {
      get { return _defAllianceName; }
      set { _defAllianceName = value; }
    }
    private string _defAllianceTag = string.Empty;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"defAllianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string defAllianceTag
    {
      get { return _defAllianceTag; }
      set { _defAllianceTag = value; }
    }
    /// <summary>
    /// Keeps fields whose numbers this class does not declare, so they survive a read-then-write
    /// round trip. The store is created only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
