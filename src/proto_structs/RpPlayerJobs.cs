/*
 * Bundles a player's march jobs and building jobs into one protobuf-net message. It has an
 * optional RpData in field 1 followed by two repeated nested-message lists in fields 2 and 3.
 * Fields this class does not declare are kept in extensionObject.
 */
namespace proto_structs {
          [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpPlayerJobs")]
  public partial class RpPlayerJobs : global::ProtoBuf.IExtensible
  {
    private proto_structs.RpData _rpData = default(proto_structs.RpData);
    /// <summary>
    /// Both job lists are readonly and created at construction, so they are never null.
    /// Deserialization appends MarchJob and BuildingJob entries to them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<proto_structs.MarchJob> _marchJobs = new global::System.Collections.Generic.List<proto_structs.MarchJob>();
    private readonly global::System.Collections.Generic.List<proto_structs.BuildingJob> _buildingJobs = new global::System.Collections.Generic.List<proto_structs.BuildingJob>();
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// rpData starts null and is left off the wire while null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(proto_structs.RpData))]
    public proto_structs.RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"marchJobs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto_structs.MarchJob> marchJobs
    {
      get { return _marchJobs; }
    }

    [global::ProtoBuf.ProtoMember(3, Name=@"buildingJobs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto_structs.BuildingJob> buildingJobs
    {
      get { return _buildingJobs; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
