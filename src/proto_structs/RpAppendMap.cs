/*
 * Wraps an optional RpData header and a required RpMap in one protobuf-net message, so both travel
 * in a single payload.
 */
using System;

namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpAppendMap")]
  public class RpAppendMap : global::ProtoBuf.IExtensible
  {
    public RpAppendMap() {}
    
    private RpData _rpData;
    /// <summary>
    /// The field is optional with a default of null, so field 1 is left off the wire while it is
    /// unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    private RpMap _appendMap;
    /// <summary>
    /// When set, the RpMap is nested as a length-delimited field-2 sub-message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"appendMap", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RpMap appendMap
    {
      get { return _appendMap; }
      set { _appendMap = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // end class
}
