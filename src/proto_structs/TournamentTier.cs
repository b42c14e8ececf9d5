/*
 * Protobuf-net message holding two lists, rank rewards and score rewards, with no scalar fields of
 * its own; TournamentInfo.tierList holds tiers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"TournamentTier")]
    public class TournamentTier : IExtensible
    {
        /// <summary>
        /// Both lists start empty and are never replaced, so a tier decoded without fields 1 or 2
        /// still has empty, non-null lists.
        /// </summary>
        private readonly List<TournamentRankReword> _rankRewards = new List<TournamentRankReword>();
        private readonly List<TournamentScoreReword> _scoreRewards = new List<TournamentScoreReword>();
        private IExtension extensionObject;

        [ProtoMember(1, Name = @"rankRewards", DataFormat = DataFormat.Default)]
        public List<TournamentRankReword> rankRewards
        {
            get { return _rankRewards; }
        }

        [ProtoMember(2, Name = @"scoreRewards", DataFormat = DataFormat.Default)]
        public List<TournamentScoreReword> scoreRewards
        {
            get { return _scoreRewards; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
