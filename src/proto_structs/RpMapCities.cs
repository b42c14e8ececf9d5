/*
 * Carries only the cities of one block id as a protobuf-net message, with an optional rpData
 * header. Its layout matches the first three fields of RpMap: field 1 is rpData, field 2 is
 * blockId and field 3 is mapCities.
 */
using System;
using System.Collections.Generic;

namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpMapCities")]
  public class RpMapCities : global::ProtoBuf.IExtensible
  {
    public RpMapCities() {}
    
    private RpData _rpData;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rpData", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RpData rpData
    {
      get { return _rpData; }
      set { _rpData = value; }
    }
    private uint _blockId;
    /// <summary>
    /// The field is required, so a block id of 0 is still written as a one-byte varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"blockId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint blockId
    {
      get { return _blockId; }
      set { _blockId = value; }
    }
    /// <summary>
    /// The readonly list is filled by the serializer, and it stays empty rather than null when the
    /// stream has no cities.
    /// </summary>
    private readonly List<MapCity> _mapCities = new List<MapCity>();
    [global::ProtoBuf.ProtoMember(3, Name=@"mapCities", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MapCity> mapCities
    {
      get { return _mapCities; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // end class
}
