/*
 * Protobuf-net message for one row of a tournament ranking, mixing player details, a rank and
 * score, a camp and the alliance's name, tag and flag. Every field is optional: strings are left
 * out when null and the integer fields when zero, so a sparse row costs few bytes. Unknown fields
 * are kept for re-encoding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"TournamentPlayerRankInfo")]
    public class TournamentPlayerRankInfo : IExtensible
    {
        /// <summary>
        /// Strings are length-prefixed UTF-8; a null allianceFlag is not written and reads back as
        /// null.
        /// </summary>
        private string _allianceFlag;
        private string _allianceName;
        private CampType _campType;
        /// <summary>
        /// level is an unsigned varint: 1 encodes as one byte, 200 as two (0xC8 0x01).
        /// </summary>
        private uint _level = default(uint);
        private string _name;
        private string _playerId;
        private int _rank = default(int);
        private int _score = default(int);
        private string _allianceTag;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"allianceFlag", DataFormat = DataFormat.Default)]
        public string allianceFlag
        {
            get { return _allianceFlag; }
            set { _allianceFlag = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"allianceName", DataFormat = DataFormat.Default)]
        public string allianceName
        {
            get { return _allianceName; }
            set { _allianceName = value; }
        }

        /// <summary>
        /// campType is sent as the CampType enum's wire number.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"campType", DataFormat = DataFormat.Default)]
        public CampType campType
        {
            get { return _campType; }
            set { _campType = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.Default)]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        /// <summary>
        /// rank and score are signed and TwosComplement, so a negative value such as -1 is written
        /// in ten bytes.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        /// <summary>
        /// Tag numbers are the contract with the peer: reordering properties is harmless, but
        /// changing a number breaks decoding of data from the other side.
        /// </summary>
        [ProtoMember(9, IsRequired = false, Name = @"allianceTag", DataFormat = DataFormat.Default)]
        public string allianceTag
        {
            get { return _allianceTag; }
            set { _allianceTag = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
