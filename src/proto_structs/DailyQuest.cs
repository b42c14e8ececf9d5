/*
 * Pairs a numeric quest id with its status as a protobuf-net message, and RpDailyQuests holds a
 * list of these. Both fields are required, so each is always written, even when it is 0.
 */
namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DailyQuest")]
  public class DailyQuest : global::ProtoBuf.IExtensible
  {
    public DailyQuest() {}
    
    private uint _questId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"questId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint questId
    {
      get { return _questId; }
      set { _questId = value; }
    }
    /// <summary>
    /// The status is written as the enum's integer value in a varint.
    /// </summary>
    private DailyQuestStatus _status;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public DailyQuestStatus status
    {
      get { return _status; }
      set { _status = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
