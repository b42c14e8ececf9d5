/*
 * Describes what stands on one map tile, as a protobuf-net message. It holds required x and y
 * coordinates plus one optional slot for each kind of map object. Every object slot defaults to
 * null and is left off the wire while unset. The class places no limit on how many slots are
 * filled at once, so readers check each one for null.
 */
using System;

namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpMapTile")]
  public class RpMapTile : global::ProtoBuf.IExtensible
  {
    public RpMapTile() {}
    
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
    private uint _x;
    /// <summary>
    /// The field is required, so a coordinate of 0 is still written. As unsigned varints, 100 takes
    /// one byte and 200 takes two.
    /// </summary>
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
    private MapCity _mapCity;
    /// <summary>
    /// Fields 4 to 9 are optional sub-messages; any of them may be null after decoding when the
    /// stream did not contain it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mapCity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MapCity mapCity
    {
      get { return _mapCity; }
      set { _mapCity = value; }
    }
    private MapResource _mapResource;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"mapResource", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MapResource mapResource
    {
      get { return _mapResource; }
      set { _mapResource = value; }
    }
    private MapAllianceTerritory _mapAllianceTerritory;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"mapAllianceTerritory", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MapAllianceTerritory mapAllianceTerritory
    {
      get { return _mapAllianceTerritory; }
      set { _mapAllianceTerritory = value; }
    }
    private MapTreasure _mapTreasure;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"mapTreasure", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MapTreasure mapTreasure
    {
      get { return _mapTreasure; }
      set { _mapTreasure = value; }
    }
    private MapBossSummonStrongHold _mapBossSummonStrongHold;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"mapBossSummonStrongHold", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MapBossSummonStrongHold mapBossSummonStrongHold
    {
      get { return _mapBossSummonStrongHold; }
      set { _mapBossSummonStrongHold = value; }
    }
    private MapBossPve _mapBossPve;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"mapBossPve", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MapBossPve mapBossPve
    {
      get { return _mapBossPve; }
      set { _mapBossPve = value; }
    }
    /// <summary>
    /// Keeps decoded fields with unknown numbers so they are written back out on the next
    /// serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // end class
}
