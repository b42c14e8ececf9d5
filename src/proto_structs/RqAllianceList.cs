/*
 * Carries a paged alliance list query for protobuf-net: an RqData message at tag 1, then an
 * AllianceListType, an unsigned page number and a tag string.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqAllianceList")]
    public class RqAllianceList : IExtensible
    {
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public AllianceListType type { get; set; }

        /// <summary>
        /// 0 is protobuf-net's implicit default for this uint, so page 0 is not written and reads
        /// back as 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"page", DataFormat = DataFormat.TwosComplement)]
        public uint page { get; set; }

        /// <summary>
        /// A null tag is left off the wire, and an absent one reads back as null.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"tag", DataFormat = DataFormat.Default)]
        public string tag { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
