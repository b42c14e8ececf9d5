/*
 * One day's goal as a protobuf-net message: a day number, the gold needed, a status and the
 * rewards it grants. RpContinuousRechargeQuest carries a list of these in its quests field.
 */
namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ContinuousRechargeQuest")]
  public class ContinuousRechargeQuest : global::ProtoBuf.IExtensible
  {
    public ContinuousRechargeQuest() {}
    
    /// <summary>
    /// An int with TwosComplement is sign-extended to 64 bits on the wire. Day 3 therefore takes
    /// one byte, while any negative value takes ten.
    /// </summary>
    private int _day;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int day
    {
      get { return _day; }
      set { _day = value; }
    }
    private int _needGold;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"needGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int needGold
    {
      get { return _needGold; }
      set { _needGold = value; }
    }
    private ContinuousRechargeQuestStatus _status;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ContinuousRechargeQuestStatus status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// The list is getter-only and readonly, and protobuf-net fills it in place. Each Reward is
    /// written as a separate field-4 entry, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Reward> _rewards = new global::System.Collections.Generic.List<Reward>();
    [global::ProtoBuf.ProtoMember(4, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Reward> rewards
    {
      get { return _rewards; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
