/*
 * Defines three protobuf-net messages around item buffs. PlayerItemBuffInfo holds one buff as four
 * ZigZag-encoded signed numbers, RpPlayerItemBuffList carries a repeated list of them, and
 * RpPlayerItemBuffUpdate carries a single one. The list and update messages share the same layout:
 * an optional RpData in field 1, then the buff data in field 2. They differ in whether field 2 is
 * repeated or a single required message. Each class keeps unrecognized fields in its own
 * extensionObject.
 */
namespace proto_structs {
          [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerItemBuffInfo")]
  public partial class PlayerItemBuffInfo : global::ProtoBuf.IExtensible
  {
    private long _buffid;
    private long _startat;
    private long _duration;
    private int _typ;
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// All four members are required ZigZag values, so a zero is still written. A buffid of 1
    /// becomes 2 on the wire, and -1 becomes 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buffid", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public long buffid
    {
      get { return _buffid; }
      set { _buffid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"startat", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public long startat
    {
      get { return _startat; }
      set { _startat = value; }
    }
    /// <summary>
    /// duration is a plain long with no range check in this class, so negative values pass through
    /// and ZigZag keeps them compact.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public long duration
    {
      get { return _duration; }
      set { _duration = value; }
    }
    /// <summary>
    /// typ is a ZigZag int and is stored exactly as given; nothing here restricts its values.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"typ", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int typ
    {
      get { return _typ; }
      set { _typ = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

          [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpPlayerItemBuffList")]
  public partial class RpPlayerItemBuffList : global::ProtoBuf.IExtensible
  {
    private proto_structs.RpData _rpData = default(proto_structs.RpData);
    /// <summary>
    /// This list is readonly and allocated at construction. Reading appends PlayerItemBuffInfo
    /// entries, each a separate length-delimited field-2 element, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<proto_structs.PlayerItemBuffInfo> _bufflists = new global::System.Collections.Generic.List<proto_structs.PlayerItemBuffInfo>();
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(proto_structs.RpData))]
    public proto_structs.RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"bufflists", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<proto_structs.PlayerItemBuffInfo> bufflists
    {
      get { return _bufflists; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

          [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpPlayerItemBuffUpdate")]
  public partial class RpPlayerItemBuffUpdate : global::ProtoBuf.IExtensible
  {
    private proto_structs.RpData _rpData;
    /// <summary>
    /// buffinfo starts null and must be assigned for the message to carry a buff. Field 2 is a
    /// nested message with the one-byte key 18.
    /// </summary>
    private proto_structs.PlayerItemBuffInfo _buffinfo;
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Like the list message, rpData is optional with a null default and is left out when unset.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(proto_structs.RpData))]
    public proto_structs.RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"buffinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public proto_structs.PlayerItemBuffInfo buffinfo
    {
      get { return _buffinfo; }
      set { _buffinfo = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
