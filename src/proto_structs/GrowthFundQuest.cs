/*
 * Pairs a growth-fund quest id with its status as a protobuf-net message. The unsigned id is in
 * field 1 and the GrowthFundQuestStatus enum is in field 2. The shown code holds no logic for
 * moving between statuses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"GrowthFundQuest")]
    public class GrowthFundQuest : IExtensible
    {
        private uint _questId = default(uint);
        private GrowthFundQuestStatus _status;
        private IExtension extensionObject;

        /// <summary>
        /// An unsigned varint id. An id of 200 takes two bytes, and id 0 matches the default and is
        /// not written.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"questId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint questId
        {
            get { return _questId; }
            set { _questId = value; }
        }

        /// <summary>
        /// The status has no DefaultValue attribute. Its wire values come from the
        /// GrowthFundQuestStatus definition.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"status", DataFormat = DataFormat.Default)]
        public GrowthFundQuestStatus status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Keeps unknown fields for round-tripping, created on demand.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
