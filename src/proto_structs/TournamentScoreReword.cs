/*
 * Protobuf-net message tying a score to a chest icon name and a list of Reward messages;
 * TournamentTier.scoreRewards holds them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"TournamentScoreReword")]
    public class TournamentScoreReword : IExtensible
    {
        private int _score = default(int);
        private string _chestIcon;
        /// <summary>
        /// Never null and get-only: decoding appends rewards, and adding or clearing goes through
        /// the returned list.
        /// </summary>
        private readonly List<Reward> _rewards = new List<Reward>();
        private IExtension extensionObject;

        /// <summary>
        /// A score of 0 is not written; a negative one takes ten bytes as TwosComplement.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"chestIcon", DataFormat = DataFormat.Default)]
        public string chestIcon
        {
            get { return _chestIcon; }
            set { _chestIcon = value; }
        }

        [ProtoMember(3, Name = @"rewards", DataFormat = DataFormat.Default)]
        public List<Reward> rewards
        {
            get { return _rewards; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
