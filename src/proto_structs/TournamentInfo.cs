/*
 * Protobuf-net message for one tournament, combining identifying strings, a category, two unsigned
 * open and close values and three repeated lists. The lists nest the other tournament messages:
 * scroeRules holds TournamentRules, tierList holds TournamentTier, which in turn holds its own
 * rank and score reward lists, and totalRankRewards holds TournamentRankReword directly. Decoding
 * fills this whole tree in one pass, and each message level keeps its own unknown fields for
 * re-encoding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"TournamentInfo")]
    public class TournamentInfo : IExtensible
    {
        private string _bg_image;
        private TournamentCategory _category;
        private ulong _closeAt = default(ulong);
        private string _id;
        private ulong _openAt = default(ulong);
        /// <summary>
        /// Get-only and created here, so the list is never null; protobuf-net adds each decoded
        /// rule to it, and each rule is written as its own field-6 entry.
        /// </summary>
        private readonly List<TournamentRules> _scroeRules = new List<TournamentRules>();
        private string _templateId;
        private readonly List<TournamentTier> _tierList = new List<TournamentTier>();
        private readonly List<TournamentRankReword> _totalRankRewards = new List<TournamentRankReword>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"bg_image", DataFormat = DataFormat.Default)]
        public string bg_image
        {
            get { return _bg_image; }
            set { _bg_image = value; }
        }

        /// <summary>
        /// Carries the TournamentCategory wire number, 0 or 1, as a varint.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"category", DataFormat = DataFormat.Default)]
        public TournamentCategory category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// Zero is the default and is not written, so an absent close or open value reads back as
        /// 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"closeAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong closeAt
        {
            get { return _closeAt; }
            set { _closeAt = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"openAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong openAt
        {
            get { return _openAt; }
            set { _openAt = value; }
        }

        [ProtoMember(6, Name = @"scroeRules", DataFormat = DataFormat.Default)]
        public List<TournamentRules> scroeRules
        {
            get { return _scroeRules; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"templateId", DataFormat = DataFormat.Default)]
        public string templateId
        {
            get { return _templateId; }
            set { _templateId = value; }
        }

        /// <summary>
        /// Decoding into an object that already holds tiers appends to them rather than replacing
        /// them.
        /// </summary>
        [ProtoMember(8, Name = @"tierList", DataFormat = DataFormat.Default)]
        public List<TournamentTier> tierList
        {
            get { return _tierList; }
        }

        [ProtoMember(9, Name = @"totalRankRewards", DataFormat = DataFormat.Default)]
        public List<TournamentRankReword> totalRankRewards
        {
            get { return _totalRankRewards; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
