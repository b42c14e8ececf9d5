/*
 * Pairs an RqData message at tag 1 with an unsigned page at tag 2, serialized by protobuf-net. A
 * page of 0 is never written, because it is the implicit default, and an absent page reads as 0.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqAllianceRaidList")]
    public class RqAllianceRaidList : IExtensible
    {
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"page", DataFormat = DataFormat.TwosComplement)]
        public uint page { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
