/*
 * Pairs a Locale value with a list of LocalePair entries as a protobuf-net message. Unlike the
 * neighbouring Rp types it has no rpData member, so field 1 here is the locale itself.
 */
using System;
using System.Collections.Generic;

namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpOperationLocale")]
  public class RpOperationLocale : global::ProtoBuf.IExtensible
  {
    public RpOperationLocale() {}
    
    private Locale _locale;
    /// <summary>
    /// The enum is written as a varint of its numeric value. Because the field is required, its
    /// zero value is still sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"locale", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public Locale locale
    {
      get { return _locale; }
      set { _locale = value; }
    }
    private readonly List<LocalePair> _localeList = new List<LocalePair>();
    /// <summary>
    /// The readonly list is filled by the serializer and stays empty rather than null when the
    /// stream has no pairs.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"localeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<LocalePair> localeList
    {
      get { return _localeList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // end class
}
