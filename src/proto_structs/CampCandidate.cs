/*
 * Carries five profile strings (allianceTag, declaration, icon, name, playerId) and three unsigned
 * counters (level, vipLevel, voteNum) as eight optional protobuf fields. Strings are skipped when
 * null, and the counters are plain varints that are omitted when zero. No member depends on
 * another, so properties can be set in any order before serializing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"CampCandidate")]
    public class CampCandidate : IExtensible
    {
        private string _allianceTag;
        private string _declaration;
        private string _icon;
        private uint _level = default(uint);
        private string _name;
        private string _playerId;
        private uint _vipLevel = default(uint);
        /// <summary>
        /// Zero is the default, so a value of 0 sends no field 8 and reads back as 0. For 5, the
        /// encoding is key 0x40 followed by 05.
        /// </summary>
        private uint _voteNum = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"allianceTag", DataFormat = DataFormat.Default)]
        public string allianceTag
        {
            get { return _allianceTag; }
            set { _allianceTag = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"declaration", DataFormat = DataFormat.Default)]
        public string declaration
        {
            get { return _declaration; }
            set { _declaration = value; }
        }

        /// <summary>
        /// The tags fix the wire layout. Reordering these properties is harmless, but changing a
        /// tag number makes this class read and write that field differently from data already
        /// encoded with the old tag.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"icon", DataFormat = DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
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

        [ProtoMember(7, IsRequired = false, Name = @"vipLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint vipLevel
        {
            get { return _vipLevel; }
            set { _vipLevel = value; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"voteNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint voteNum
        {
            get { return _voteNum; }
            set { _voteNum = value; }
        }

        /// <summary>
        /// Returns the lazily created holder for fields this contract does not list, so tags added
        /// by a newer peer are not lost here.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
