/*
 * Carries only the resources of one block id as a protobuf-net message, with an optional rpData
 * header. Field 3 here holds MapResource entries, whereas in RpMap field 3 holds cities and
 * resources are field 4.
 */
using System;
using System.Collections.Generic;

namespace proto_structs
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RpMapResources")]
  public class RpMapResources : global::ProtoBuf.IExtensible
  {
    public RpMapResources() {}
    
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
    /// The readonly list is filled by the serializer in stream order, and it stays empty rather
    /// than null when the stream has no resources.
    /// </summary>
    private readonly List<MapResource> _mapResources = new List<MapResource>();
    [global::ProtoBuf.ProtoMember(3, Name=@"mapResources", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MapResource> mapResources
    {
      get { return _mapResources; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  // end class
}
