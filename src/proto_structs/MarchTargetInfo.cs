/*
 * Describes what a march is aimed at through three optional sub-messages: a MarchTargetPveBossInfo
 * with an int bossid, a MarchTargetAllianceTerritoryInfo with five required strings and a
 * CampType, and a MarchTargetSuperResourceInfo. Nothing in MarchTargetInfo limits how many of the
 * three are set, so a reader has to null-check each one. Unset ones are not written. Each class
 * keeps unknown tags in its own extensionObject.
 */
namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarchTargetInfo")]
  public partial class MarchTargetInfo : global::ProtoBuf.IExtensible
  {
    public MarchTargetInfo() {}
    
    /// <summary>
    /// All three start null and carry DefaultValue(null). A freshly built target therefore
    /// serializes to an empty message and reads back with every property null.
    /// </summary>
    private MarchTargetPveBossInfo _pveBossInfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pveBossInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MarchTargetPveBossInfo pveBossInfo
    {
      get { return _pveBossInfo; }
      set { _pveBossInfo = value; }
    }
    private MarchTargetAllianceTerritoryInfo _terrInfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"terrInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MarchTargetAllianceTerritoryInfo terrInfo
    {
      get { return _terrInfo; }
      set { _terrInfo = value; }
    }
    private MarchTargetSuperResourceInfo _resInfo = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"resInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public MarchTargetSuperResourceInfo resInfo
    {
      get { return _resInfo; }
      set { _resInfo = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarchTargetPveBossInfo")]
  public partial class MarchTargetPveBossInfo : global::ProtoBuf.IExtensible
  {
    public MarchTargetPveBossInfo() {}
    
    /// <summary>
    /// Required signed int varint. A bossid of 7 takes one byte, while a negative value takes ten.
    /// </summary>
    private int _bossid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bossid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bossid
    {
      get { return _bossid; }
      set { _bossid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarchTargetAllianceTerritoryInfo")]
  public partial class MarchTargetAllianceTerritoryInfo : global::ProtoBuf.IExtensible
  {
    public MarchTargetAllianceTerritoryInfo() {}
    
    /// <summary>
    /// All five string fields are required, so each is written on every serialize. The setters
    /// accept any value without checking it.
    /// </summary>
    private string _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _tag;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string tag
    {
      get { return _tag; }
      set { _tag = value; }
    }
    private string _flag;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    /// <summary>
    /// type is a free-form string rather than an enum, so whatever value the sender chooses passes
    /// through unchecked.
    /// </summary>
    private string _type;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Varint of the CampType value under tag 6. It uses the same enum as MapTreasure.playerCamp.
    /// </summary>
    private CampType _campType;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"campType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public CampType campType
    {
      get { return _campType; }
      set { _campType = value; }
    }

    /// <summary>
    /// Keeps fields whose tags are not declared in this class, so they survive a round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
