/*
 * Protobuf-net message pairing a startRank and endRank with a list of Reward messages;
 * TournamentInfo and TournamentTier hold lists of it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"TournamentRankReword")]
    public class TournamentRankReword : IExtensible
    {
        private int _endRank = default(int);
        /// <summary>
        /// Never null; decoded rewards are appended one by one, each written as its own field-2
        /// entry, and an empty list writes nothing.
        /// </summary>
        private readonly List<Reward> _rewards = new List<Reward>();
        private int _startRank = default(int);
        private IExtension extensionObject;

        /// <summary>
        /// Zero is the default for both bounds and is left off the wire, so a bound of 0 costs no
        /// bytes and reads back as 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"endRank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int endRank
        {
            get { return _endRank; }
            set { _endRank = value; }
        }

        [ProtoMember(2, Name = @"rewards", DataFormat = DataFormat.Default)]
        public List<Reward> rewards
        {
            get { return _rewards; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"startRank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int startRank
        {
            get { return _startRank; }
            set { _startRank = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
