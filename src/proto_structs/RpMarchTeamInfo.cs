/*
 * Carries a single MarchTeam with an optional rpData header as a protobuf-net message. The team is
 * field 2, and because it is marked required it is written whenever it is set.
 */
using System;

namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpMarchTeamInfo")]
  public class RpMarchTeamInfo : global::ProtoBuf.IExtensible
  {
    public RpMarchTeamInfo() {}
    
    private RpData _rpData;
    /// <summary>
    /// The field is optional with a default of null, so field 1 is omitted while unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    private MarchTeam _marchTeam;
    /// <summary>
    /// When set, the MarchTeam is nested as a length-delimited sub-message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"marchTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MarchTeam marchTeam
    {
      get { return _marchTeam; }
      set { _marchTeam = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // end class
}
