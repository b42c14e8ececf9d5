/*
 * Carries a request as a protobuf-net message: the shared rqData block under tag 1 and an unsigned
 * questId under tag 2. Both are marked required, so protobuf-net writes them even when they hold
 * zero or default values.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqClaimGrowthFundQuest")]
    public class RqClaimGrowthFundQuest : IExtensible
    {
        private RqData _rqData;
        private uint _questId;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// TwosComplement makes this a plain varint, so questId 300 goes out as key byte 0x10
        /// followed by 0xAC 0x02.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"questId", DataFormat = DataFormat.TwosComplement)]
        public uint questId
        {
            get { return _questId; }
            set { _questId = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
