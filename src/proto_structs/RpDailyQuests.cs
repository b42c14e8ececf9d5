/*
 * A protobuf-net message holding an optional RpData and the list of DailyQuest entries.
 */
namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpDailyQuests")]
  public class RpDailyQuests : global::ProtoBuf.IExtensible
  {
    public RpDailyQuests() {}
    
    private RpData _rpData = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    /// <summary>
    /// The list sits at field number 3. That number, not the list's place in the class, identifies
    /// it on the wire, so peers must read the quests from field 3.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DailyQuest> _quests = new global::System.Collections.Generic.List<DailyQuest>();
    [global::ProtoBuf.ProtoMember(3, Name=@"quests", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DailyQuest> quests
    {
      get { return _quests; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
