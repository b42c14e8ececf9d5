/*
 * Protobuf-net message listing quest progress: an optional RpData, completed quest ids as a
 * repeated unsigned field at tag 2, and RpOnGoingQuest entries nested at tag 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpQuests")]
    public class RpQuests : IExtensible
    {
        private RpData _rpData;
        private readonly List<uint> _completedQuests = new List<uint>();
        private readonly List<RpOnGoingQuest> _onGoingQuests = new List<RpOnGoingQuest>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// Each id is its own tag-2 varint and order is kept; nothing here removes duplicates.
        /// </summary>
        [ProtoMember(2, Name = @"completedQuests", DataFormat = DataFormat.TwosComplement)]
        public List<uint> completedQuests
        {
            get { return _completedQuests; }
        }

        /// <summary>
        /// Readonly list; reading appends nested RpOnGoingQuest messages, each with its own
        /// completedCount and questId.
        /// </summary>
        [ProtoMember(3, Name = @"onGoingQuests", DataFormat = DataFormat.Default)]
        public List<RpOnGoingQuest> onGoingQuests
        {
            get { return _onGoingQuests; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
