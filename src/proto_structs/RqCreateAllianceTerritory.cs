/*
 * Request contract with the RqData header, a type string and unsigned x and y coordinates, all as
 * optional auto-properties that protobuf-net maps to fields 1 to 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqCreateAllianceTerritory")]
    public class RqCreateAllianceTerritory : IExtensible
    {
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.Default)]
        public string type { get; set; }

        /// <summary>
        /// x and y are unsigned varints. Under protobuf-net's implicit zero default, a coordinate
        /// of 0 is not written and reads back as 0, so a tile at x = 0 still round-trips.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        public uint x { get; set; }

        [ProtoMember(4, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        public uint y { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
