/*
 * Carries map content for one block id as a protobuf-net message. It holds an optional rpData
 * header, a required block id and update stamp, and one list per kind of map object: cities,
 * resources, capital buildings, records, boss strongholds, treasures, territories, super
 * resources, bosses, bombs and war buildings. Each list is a repeated field with only a getter,
 * which the serializer fills in stream order. Fields whose numbers are not declared here are kept
 * in the extension object and written back out on serialization.
 */
using System;
using System.Collections.Generic;

namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpMap")]
  public class RpMap : global::ProtoBuf.IExtensible
  {
    public RpMap() {}
    
    private RpData _rpData;
    /// <summary>
    /// The field is optional with a default of null, so field 1 is omitted while unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    private uint _blockId;
    /// <summary>
    /// The field is required, so a block id of 0 is still written; as an unsigned varint, 5 takes
    /// one byte and 300 takes two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"blockId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint blockId
    {
      get { return _blockId; }
      set { _blockId = value; }
    }
    /// <summary>
    /// Each repeated member is a readonly list created here, so an RpMap read from a stream that
    /// holds no entries of a kind still gives an empty list, never null.
    /// </summary>
    private readonly List<MapCity> _mapCities = new List<MapCity>();
    [global::ProtoBuf.ProtoMember(3, Name=@"mapCities", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MapCity> mapCities
    {
      get { return _mapCities; }
    }
  
    private readonly List<MapResource> _mapResources = new List<MapResource>();
    [global::ProtoBuf.ProtoMember(4, Name=@"mapResources", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MapResource> mapResources
    {
      get { return _mapResources; }
    }
  
    /// <summary>
    /// Field numbers jump from 4 to 6 here. A field 5 arriving on the wire matches no member, so it
    /// goes into the extension object.
    /// </summary>
    private readonly List<MapCapitalBuilding> _mapCapitalBuildings = new List<MapCapitalBuilding>();
    [global::ProtoBuf.ProtoMember(6, Name=@"mapCapitalBuildings", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MapCapitalBuilding> mapCapitalBuildings
    {
      get { return _mapCapitalBuildings; }
    }
  
    private readonly List<RaidRecord> _recList = new List<RaidRecord>();
    [global::ProtoBuf.ProtoMember(7, Name=@"recList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<RaidRecord> recList
    {
      get { return _recList; }
    }
  
    private readonly List<MapBossSummonStrongHold> _mapBossSummonStrongHolds = new List<MapBossSummonStrongHold>();
    [global::ProtoBuf.ProtoMember(8, Name=@"mapBossSummonStrongHolds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MapBossSummonStrongHold> mapBossSummonStrongHolds
    {
      get { return _mapBossSummonStrongHolds; }
    }
  
    private long _lastUpdatedAt;
    /// <summary>
    /// The long is written as a plain varint, and because the field is required, a value of 0 is
    /// still sent. A negative value would take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"lastUpdatedAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long lastUpdatedAt
    {
      get { return _lastUpdatedAt; }
      set { _lastUpdatedAt = value; }
    }
    private readonly List<MapTreasure> _mapTreasures = new List<MapTreasure>();
    [global::ProtoBuf.ProtoMember(10, Name=@"mapTreasures", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MapTreasure> mapTreasures
    {
      get { return _mapTreasures; }
    }
  
    private readonly List<MapAllianceTerritory> _mapAllianceTerritories = new List<MapAllianceTerritory>();
    [global::ProtoBuf.ProtoMember(11, Name=@"mapAllianceTerritories", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MapAllianceTerritory> mapAllianceTerritories
    {
      get { return _mapAllianceTerritories; }
    }
  
    private readonly List<MapSuperResource> _mapSuperResources = new List<MapSuperResource>();
    [global::ProtoBuf.ProtoMember(12, Name=@"mapSuperResources", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MapSuperResource> mapSuperResources
    {
      get { return _mapSuperResources; }
    }
  
    private readonly List<MapBossPve> _mapBossPve = new List<MapBossPve>();
    [global::ProtoBuf.ProtoMember(13, Name=@"mapBossPve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MapBossPve> mapBossPve
    {
      get { return _mapBossPve; }
    }
  
    private readonly List<MapBomb> _mapBombs = new List<MapBomb>();
    [global::ProtoBuf.ProtoMember(14, Name=@"mapBombs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MapBomb> mapBombs
    {
      get { return _mapBombs; }
    }
  
    private readonly List<MapCityWarBuilding> _mapCityWarBuildings = new List<MapCityWarBuilding>();
    [global::ProtoBuf.ProtoMember(15, Name=@"mapCityWarBuildings", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MapCityWarBuilding> mapCityWarBuildings
    {
      get { return _mapCityWarBuildings; }
    }
  
    /// <summary>
    /// Stores decoded fields with unknown numbers, such as field 5, so that writing this object
    /// again keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // end class
}
