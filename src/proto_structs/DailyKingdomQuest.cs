/*
 * One entry in the quests list of RpDailyKingdomQuests. It holds a string quest id, a position, a
 * quality, one Reward, progress as curProcess against maxProcess, and a status, plus an optional
 * job id and runAt value. Fields 1 to 7 are required and always written. jobId and runAt are sent
 * only when they differ from "" and 0.
 */
namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DailyKingdomQuest")]
  public class DailyKingdomQuest : global::ProtoBuf.IExtensible
  {
    public DailyKingdomQuest() {}
    
    private string _questId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"questId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string questId
    {
      get { return _questId; }
      set { _questId = value; }
    }
    private uint _position;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint position
    {
      get { return _position; }
      set { _position = value; }
    }
    private uint _quality;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint quality
    {
      get { return _quality; }
      set { _quality = value; }
    }
    /// <summary>
    /// This required nested message has no initializer. It is null on a freshly constructed quest
    /// until it is assigned or deserialized.
    /// </summary>
    private Reward _reward;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Reward reward
    {
      get { return _reward; }
      set { _reward = value; }
    }
    /// <summary>
    /// Progress is stored as a pair of numbers, kept exactly as they are set or received. Nothing
    /// in this class compares curProcess with maxProcess.
    /// </summary>
    private uint _curProcess;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"curProcess", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint curProcess
    {
      get { return _curProcess; }
      set { _curProcess = value; }
    }
    private uint _maxProcess;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"maxProcess", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint maxProcess
    {
      get { return _maxProcess; }
      set { _maxProcess = value; }
    }
    private DailyKingdomQuestStatus _status;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public DailyKingdomQuestStatus status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// It starts empty to match DefaultValue(""), so an empty jobId is left out of the output and
    /// reads back as "".
    /// </summary>
    private string _jobId = string.Empty;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"jobId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string jobId
    {
      get { return _jobId; }
      set { _jobId = value; }
    }
    /// <summary>
    /// There is no initializer, so it starts at 0, which matches its DefaultValue. A runAt of 0 is
    /// never written and reads back as 0.
    /// </summary>
    private long _runAt;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"runAt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long runAt
    {
      get { return _runAt; }
      set { _runAt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
