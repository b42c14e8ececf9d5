/*
 * Holds the daily kingdom quest state as a protobuf-net message. It carries an optional RpData,
 * the DailyKingdomQuest list, four unsigned counters, an updatedAt value and a list of claimed
 * reward strings. Both lists are getter-only and filled in place, so merging data into an object
 * that already holds entries appends to them rather than replacing them.
 */
namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpDailyKingdomQuests")]
  public class RpDailyKingdomQuests : global::ProtoBuf.IExtensible
  {
    public RpDailyKingdomQuests() {}
    
    private RpData _rpData = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    private readonly global::System.Collections.Generic.List<DailyKingdomQuest> _quests = new global::System.Collections.Generic.List<DailyKingdomQuest>();
    [global::ProtoBuf.ProtoMember(2, Name=@"quests", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DailyKingdomQuest> quests
    {
      get { return _quests; }
    }
  
    /// <summary>
    /// There are four required uint counters here, and each is written even at 0. The class ties
    /// none of them to the length of quests or claimedRewards.
    /// </summary>
    private uint _claimedQty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"claimedQty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint claimedQty
    {
      get { return _claimedQty; }
      set { _claimedQty = value; }
    }
    private uint _takenQty;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"takenQty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint takenQty
    {
      get { return _takenQty; }
      set { _takenQty = value; }
    }
    private uint _score;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint score
    {
      get { return _score; }
      set { _score = value; }
    }
    private uint _freeQty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"freeQty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint freeQty
    {
      get { return _freeQty; }
      set { _freeQty = value; }
    }
    /// <summary>
    /// A signed long in TwosComplement. Because the field is required, a value of 0 is still
    /// written.
    /// </summary>
    private long _updatedAt;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"updatedAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long updatedAt
    {
      get { return _updatedAt; }
      set { _updatedAt = value; }
    }
    /// <summary>
    /// Each string is a separate field-8 entry. Order and duplicates are kept exactly as stored.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _claimedRewards = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(8, Name=@"claimedRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> claimedRewards
    {
      get { return _claimedRewards; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
