/*
 * Request message with the rqData header, an arena ware id and an unsigned count, held in
 * auto-properties rather than backing fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqBuyArenaWare")]
    public class RqBuyArenaWare : IExtensible
    {
        private IExtension extensionObject;

        /// <summary>
        /// Unlike most requests here, rqData is optional, so a null header is left out when
        /// serialized.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"wareId", DataFormat = DataFormat.TwosComplement)]
        public int wareId { get; set; }

        [ProtoMember(3, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        public uint count { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
