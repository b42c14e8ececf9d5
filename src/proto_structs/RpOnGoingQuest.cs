/*
 * Protobuf-net message pairing an optional RpData with two unsigned counters, completedCount at
 * tag 2 and questId at tag 3, each written as a plain varint; RpQuests holds a list of these.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpOnGoingQuest")]
    public class RpOnGoingQuest : IExtensible
    {
        private RpData _rpData;
        private uint _completedCount = default(uint);
        private uint _questId = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// A zero count matches the DefaultValue and is never written, so 0 and absent read back
        /// alike; a count of 300 goes out as tag byte 0x10 followed by varint bytes 0xAC 0x02.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"completedCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint completedCount
        {
            get { return _completedCount; }
            set { _completedCount = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"questId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint questId
        {
            get { return _questId; }
            set { _questId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
