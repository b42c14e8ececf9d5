/*
 * Carries a list of MarchTeam entries with an optional rpData header as a protobuf-net message.
 * The same field number 2 that holds a single team in RpMarchTeamInfo is repeated here.
 */
using System;
using System.Collections.Generic;

namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpMarchTeamList")]
  public class RpMarchTeamList : global::ProtoBuf.IExtensible
  {
    public RpMarchTeamList() {}
    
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
    private readonly List<MarchTeam> _marchTeam = new List<MarchTeam>();
    /// <summary>
    /// Each team is written as its own field-2 sub-message. The list is created here, so it reads
    /// back as empty, not null, when the stream has none.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"marchTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MarchTeam> marchTeam
    {
      get { return _marchTeam; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // end class
}
