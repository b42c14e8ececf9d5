/*
 * Carries one MarchInfo under the name massMarchInfo, with an optional rpData header, as a
 * protobuf-net message. It uses the same element type as the lists in RpMarches and
 * RpMassMarchList.
 */
using System;

namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpMassMarchInfo")]
  public class RpMassMarchInfo : global::ProtoBuf.IExtensible
  {
    public RpMassMarchInfo() {}
    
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
    private MarchInfo _massMarchInfo;
    /// <summary>
    /// The field is required, so when set the MarchInfo is nested as a length-delimited field-2
    /// sub-message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"massMarchInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MarchInfo massMarchInfo
    {
      get { return _massMarchInfo; }
      set { _massMarchInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // end class
}
