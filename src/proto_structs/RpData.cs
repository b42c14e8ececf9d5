/*
 * A small message carrying a single optional sequence number. Each other Rp class shown here, and
 * CityWarPlayer, embeds it as optional field 1.
 */
namespace proto_structs { [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpData")]
  public class RpData : global::ProtoBuf.IExtensible
  {
    public RpData() {}
    
    /// <summary>
    /// The field is optional with a default of 0, so a seqNum of 0 is never written. A missing
    /// field also reads back as 0, so a reader cannot tell the two cases apart.
    /// </summary>
    private uint _seqNum = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"seqNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint seqNum
    {
      get { return _seqNum; }
      set { _seqNum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
