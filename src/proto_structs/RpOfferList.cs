/*
 * Carries a list of Offer messages with an optional rpData header as a protobuf-net message. Each
 * Offer keeps its own unknown fields through its extension object.
 */
using System;
using System.Collections.Generic;

namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpOfferList")]
  public class RpOfferList : global::ProtoBuf.IExtensible
  {
    public RpOfferList() {}
    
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
    private readonly List<Offer> _offerList = new List<Offer>();
    /// <summary>
    /// Each Offer is written as its own field-2 sub-message. The list is created here, so an empty
    /// stream gives an empty list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"offerList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Offer> offerList
    {
      get { return _offerList; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // end class
}
