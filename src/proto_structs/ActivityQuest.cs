/*
 * A protobuf-net message for one activity quest, holding the claim button state, name and count
 * under tags 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"ActivityQuest")]
    public class ActivityQuest : IExtensible
    {
        private ClaimButtonStatus _claimState;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"claimState", DataFormat = DataFormat.Default)]
        public ClaimButtonStatus claimState
        {
            get { return _claimState; }
            set { _claimState = value; }
        }

        /// <summary>The quest's dailyactivity_quest row.</summary>
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name { get; set; }

        /// <summary>How many times it has been done today.</summary>
        [ProtoMember(3, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        public uint count { get; set; }

        /// <summary>
        /// protobuf-net keeps fields whose tags the contract does not declare in extensionObject,
        /// creating it on demand when createIfMissing is true, so those fields survive a read and a
        /// later write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
