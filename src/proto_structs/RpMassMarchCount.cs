/*
 * Carries two unsigned counters, activeMassMarchCount and passiveMassMarchCount, with an optional
 * rpData header as a protobuf-net message. Both counters are required, so each is always written,
 * even when it is 0.
 */
using System;

namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpMassMarchCount")]
  public class RpMassMarchCount : global::ProtoBuf.IExtensible
  {
    public RpMassMarchCount() {}
    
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
    private uint _activeMassMarchCount;
    /// <summary>
    /// The counter is encoded as an unsigned varint: a count of 3 takes one byte, and a count of
    /// 128 takes two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"activeMassMarchCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint activeMassMarchCount
    {
      get { return _activeMassMarchCount; }
      set { _activeMassMarchCount = value; }
    }
    private uint _passiveMassMarchCount;
    /// <summary>
    /// The counter is written as field 3 with the same varint rules as the one above; a value of 0
    /// still appears because the field is required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"passiveMassMarchCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint passiveMassMarchCount
    {
      get { return _passiveMassMarchCount; }
      set { _passiveMassMarchCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // end class
}
