/*
 * Defines a protobuf-net message with an optional RpData, two ints at tags 2 and 3, and a repeated
 * list of TournamentPlayerRankInfo at tag 4. Its tags and types match RpTournamentMemberRankList
 * exactly, so bytes written by one parse as the other. Unknown fields are preserved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpTournamentAllianceRankList")]
    public class RpTournamentAllianceRankList : IExtensible
    {
        private RpData _rpData;
        private int _myRank = default(int);
        private int _myScore = default(int);
        private readonly List<TournamentPlayerRankInfo> _rankList = new List<TournamentPlayerRankInfo>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// DefaultValue 0 means zero is not written, so an absent field reads back as 0. Rank 5 is
        /// sent as 0x10 0x05. Under TwosComplement, a negative value takes ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"myRank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int myRank
        {
            get { return _myRank; }
            set { _myRank = value; }
        }

        /// <summary>
        /// Also omitted when 0. A score of 1000 becomes key 0x18 then the varint 0xE8 0x07.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"myScore", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int myScore
        {
            get { return _myScore; }
            set { _myScore = value; }
        }

        /// <summary>
        /// Readonly and never null. Each entry is written as its own key 0x22 field, and entries
        /// read back in the order sent.
        /// </summary>
        [ProtoMember(4, Name = @"rankList", DataFormat = DataFormat.Default)]
        public List<TournamentPlayerRankInfo> rankList
        {
            get { return _rankList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
