/*
 * Carries a list of MarchInfo entries with an optional rpData header as a protobuf-net message.
 * Fields with unknown numbers are kept in the extension object across a round trip.
 */
using System;
using System.Collections.Generic;

namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpMarches")]
  public class RpMarches : global::ProtoBuf.IExtensible
  {
    public RpMarches() {}
    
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
    private readonly List<MarchInfo> _marches = new List<MarchInfo>();
    /// <summary>
    /// The serializer appends each decoded MarchInfo to this readonly list in stream order, and the
    /// list is empty rather than null when none arrive.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"marches", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MarchInfo> marches
    {
      get { return _marches; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // end class
}
