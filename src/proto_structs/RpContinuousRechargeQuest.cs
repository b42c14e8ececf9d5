/*
 * Carries one activity's state as a protobuf-net message. It holds an optional RpData, two day
 * counters, start and close values, today's recharge amount, a date number and the list of per-day
 * ContinuousRechargeQuest goals. Every field except rpData and the list is required and written
 * even when it is 0.
 */
namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpContinuousRechargeQuest")]
  public class RpContinuousRechargeQuest : global::ProtoBuf.IExtensible
  {
    public RpContinuousRechargeQuest() {}
    
    private RpData _rpData = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    /// <summary>
    /// These are plain int counters. The class keeps no relation between additionNeedDay and
    /// continueDay and stores whatever values are set or received.
    /// </summary>
    private int _additionNeedDay;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"additionNeedDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int additionNeedDay
    {
      get { return _additionNeedDay; }
      set { _additionNeedDay = value; }
    }
    private int _continueDay;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"continueDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int continueDay
    {
      get { return _continueDay; }
      set { _continueDay = value; }
    }
    /// <summary>
    /// startAt and closeAt are signed longs in TwosComplement, so any negative value costs ten
    /// bytes. The class does not check that startAt comes before closeAt.
    /// </summary>
    private long _startAt;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"startAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long startAt
    {
      get { return _startAt; }
      set { _startAt = value; }
    }
    private long _closeAt;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"closeAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long closeAt
    {
      get { return _closeAt; }
      set { _closeAt = value; }
    }
    private int _todayRecharge;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"todayRecharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int todayRecharge
    {
      get { return _todayRecharge; }
      set { _todayRecharge = value; }
    }
    private int _date;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"date", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int date
    {
      get { return _date; }
      set { _date = value; }
    }
    /// <summary>
    /// The list is filled in place on deserialization. Each ContinuousRechargeQuest is written as a
    /// nested field-8 message, in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ContinuousRechargeQuest> _quests = new global::System.Collections.Generic.List<ContinuousRechargeQuest>();
    [global::ProtoBuf.ProtoMember(8, Name=@"quests", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ContinuousRechargeQuest> quests
    {
      get { return _quests; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
