/*
 * Carries a receiver flag and a player name, with an optional rpData header, as a protobuf-net
 * message. Both fields are required, so a false flag is still put on the wire.
 */
using System;

namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpTransportNotify")]
  public class RpTransportNotify : global::ProtoBuf.IExtensible
  {
    public RpTransportNotify() {}
    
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
    private bool _receiver;
    /// <summary>
    /// The bool is written as a one-byte varint, 0 or 1. Because the field is required, false is
    /// sent rather than dropped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"receiver", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool receiver
    {
      get { return _receiver; }
      set { _receiver = value; }
    }
    private string _playerName;
    /// <summary>
    /// The string is written as a length-prefixed UTF-8 field 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"playerName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerName
    {
      get { return _playerName; }
      set { _playerName = value; }
    }
    /// <summary>
    /// Keeps decoded fields with unknown numbers so they are written back out on the next
    /// serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // end class
}
