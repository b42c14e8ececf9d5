/*
 * Defines a protobuf-net message with an optional RpData, two repeated int lists at tags 2 and 3,
 * and an unsigned 64-bit value at tag 4. The lists are initialized by their property initializers,
 * so they are never null and are filled by appending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpSevenGoalList")]
    public class RpSevenGoalList : IExtensible
    {
        private RpData _rpData;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>The goals (seven_days_quest_reward ids) the player has reached.</summary>
        [ProtoMember(2, Name = @"done", DataFormat = DataFormat.TwosComplement)]
        public List<int> done { get; } = new List<int>();

        /// <summary>The score rewards (seven_days_score_reward goal steps) claimed.</summary>
        [ProtoMember(3, Name = @"claimed", DataFormat = DataFormat.TwosComplement)]
        public List<int> claimed { get; } = new List<int>();

        /// <summary>The activity's end; it runs until then.</summary>
        [ProtoMember(4, IsRequired = false, Name = @"endAt", DataFormat = DataFormat.TwosComplement)]
        public ulong endAt { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
