/*
 * A protobuf-net message holding an optional RpData at field 1 and a list of reward id strings at
 * field 2.
 */
namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpClaimFrontierFortressReward")]
  public class RpClaimFrontierFortressReward : global::ProtoBuf.IExtensible
  {
    public RpClaimFrontierFortressReward() {}
    
    private RpData _rpData = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    /// <summary>
    /// Each id is written as its own field-2 string entry, in list order. The list has no setter
    /// and is only added to, and duplicate ids are kept as they are.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _rewardIds = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rewardIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> rewardIds
    {
      get { return _rewardIds; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
