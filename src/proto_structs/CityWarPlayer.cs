/*
 * Describes one player entry as a protobuf-net message: a player id and name, a score, and the
 * player's alliance name, tag, flag and id, plus an optional RpData at field 1. Every field except
 * rpData is marked required, so it is written on each serialization even when it is zero.
 */
namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CityWarPlayer")]
  public class CityWarPlayer : global::ProtoBuf.IExtensible
  {
    public CityWarPlayer() {}
    
    /// <summary>
    /// This optional nested message has a null default. While it is null, field 1 is left out, so
    /// code reading a deserialized player must null-check it before touching seqNum.
    /// </summary>
    private RpData _rpData = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    private string _playerId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    private string _name;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// The score is an unsigned 64-bit varint. A value of 0 takes one byte, and each further 7 bits
    /// of value adds a byte, up to ten bytes.
    /// </summary>
    private ulong _score;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong score
    {
      get { return _score; }
      set { _score = value; }
    }
    private string _allianceName;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"allianceName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceName
    {
      get { return _allianceName; }
      set { _allianceName = value; }
    }
    private string _allianceTag;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"allianceTag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceTag
    {
      get { return _allianceTag; }
      set { _allianceTag = value; }
    }
    private string _allianceFlag;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"allianceFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceFlag
    {
      get { return _allianceFlag; }
      set { _allianceFlag = value; }
    }
    private string _allianceId;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"allianceId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string allianceId
    {
      get { return _allianceId; }
      set { _allianceId = value; }
    }
    /// <summary>
    /// Unknown fields read from the wire are kept here and re-emitted on the next write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
