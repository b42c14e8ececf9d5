/*
 * Packs a score, the claimed reward strings and a FrontierPlayerRank list behind an rpData block
 * into protobuf-net fields 1 to 4. Both lists are repeated fields, filled by appending to the
 * readonly instances. An empty list writes nothing and reads back empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpFrontierFortressScoreInfo")]
    public class RpFrontierFortressScoreInfo : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Each string is a separate field-2 entry, and duplicates are kept as sent.
        /// </summary>
        private readonly List<string> _claimedReward = new List<string>();
        /// <summary>
        /// Varint-encoded and skipped when 0. A negative score is written as a ten-byte varint, not
        /// zigzag.
        /// </summary>
        private int _score = default(int);
        private readonly List<FrontierPlayerRank> _frontierPlayerRank = new List<FrontierPlayerRank>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"claimedReward", DataFormat = DataFormat.Default)]
        public List<string> claimedReward
        {
            get { return _claimedReward; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        [ProtoMember(4, Name = @"frontierPlayerRank", DataFormat = DataFormat.Default)]
        public List<FrontierPlayerRank> frontierPlayerRank
        {
            get { return _frontierPlayerRank; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
