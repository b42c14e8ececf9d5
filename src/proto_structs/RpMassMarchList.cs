/*
 * Carries a MassMarchType tag and a list of MarchInfo entries, with an optional rpData header, as
 * a protobuf-net message. The type and the list are separate fields, so each decoded entry carries
 * no type of its own here.
 */
using System;
using System.Collections.Generic;

namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpMassMarchList")]
  public class RpMassMarchList : global::ProtoBuf.IExtensible
  {
    public RpMassMarchList() {}
    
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
    private MassMarchType _type;
    /// <summary>
    /// The enum is written as a varint of its numeric value. Because the field is required, its
    /// zero value is still sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public MassMarchType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private readonly List<MarchInfo> _massMarchList = new List<MarchInfo>();
    /// <summary>
    /// The readonly list is filled in stream order, and it stays empty rather than null when the
    /// stream has no entries.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"massMarchList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MarchInfo> massMarchList
    {
      get { return _massMarchList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // end class
}
