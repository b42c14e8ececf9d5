/*
 * Protobuf-net message for one ranking entry: an optional RpData, four alliance strings, camp,
 * info, name, playerId and rank, at tags 1 to 10. RpPlayerRankList carries a repeated list of
 * these. Null strings and zero numbers are left off the wire, so readers see null or 0 for
 * anything the writer did not set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpPlayerRankInfo")]
    public class RpPlayerRankInfo : IExtensible
    {
        private RpData _rpData;
        private string _allianceFlag;
        private string _allianceId;
        private string _allianceName;
        private string _allianceTag;
        private int _camp = default(int);
        private uint _info = default(uint);
        private string _name;
        private string _playerId;
        private int _rank = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"allianceFlag", DataFormat = DataFormat.Default)]
        public string allianceFlag
        {
            get { return _allianceFlag; }
            set { _allianceFlag = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"allianceId", DataFormat = DataFormat.Default)]
        public string allianceId
        {
            get { return _allianceId; }
            set { _allianceId = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"allianceName", DataFormat = DataFormat.Default)]
        public string allianceName
        {
            get { return _allianceName; }
            set { _allianceName = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"allianceTag", DataFormat = DataFormat.Default)]
        public string allianceTag
        {
            get { return _allianceTag; }
            set { _allianceTag = value; }
        }

        /// <summary>
        /// Camp is a raw int here, not the CampType used by RpPlayerInfo, so code moving a value
        /// between the two messages must convert it. Negative values take ten bytes as plain
        /// varints.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"camp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int camp
        {
            get { return _camp; }
            set { _camp = value; }
        }

        /// <summary>
        /// Unsigned and skipped when zero; a value of 200 encodes as varint bytes 0xC8 0x01.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"info", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint info
        {
            get { return _info; }
            set { _info = value; }
        }

        /// <summary>
        /// Length-prefixed UTF-8 under tag 8. It is named name rather than playerName as in
        /// RpPlayerInfo, so copying between the two must map it by hand.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [ProtoMember(9, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.Default)]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        /// <summary>
        /// Signed int rank: 0 is never written and reads back identically to a missing rank, while
        /// a negative rank would cost ten bytes.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
