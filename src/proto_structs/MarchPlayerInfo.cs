/*
 * Wraps an RpPlayerInfo as required tag 1 plus an optional marchTeamId string under tag 6. Tags 2
 * to 5 are not declared, so any such fields read from the wire land in extensionObject and are
 * written back unchanged.
 */
namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MarchPlayerInfo")]
  public partial class MarchPlayerInfo : global::ProtoBuf.IExtensible
  {
    public MarchPlayerInfo() {}
    
    private RpPlayerInfo _rpPlayerInfo;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rpPlayerInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RpPlayerInfo rpPlayerInfo
    {
      get { return _rpPlayerInfo; }
      set { _rpPlayerInfo = value; }
    }
    /// <summary>
    /// Starts equal to its DefaultValue, so it is not written while unchanged.
    /// </summary>
    private string _marchTeamId = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"marchTeamId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string marchTeamId
    {
      get { return _marchTeamId; }
      set { _marchTeamId = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
