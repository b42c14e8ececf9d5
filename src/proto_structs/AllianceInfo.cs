/*
 * A protobuf-net message summarising one alliance under tags 1 to 14. It holds identity (id, name,
 * tag, flag), camp, lang, leaderName, level, memberCount and power, the joining rules
 * openEnrollment and requiredLevel, and appliedTime and applicationCount. Each numeric and bool
 * member has a DefaultValue equal to its initializer, so a zero or false is left off the wire and
 * comes back as the same value when absent; strings start null and camp starts at the enum's zero
 * value. UpgradeHintFunc reads applicationCount to decide whether pending applications light the
 * alliance hint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"AllianceInfo")]
    public class AllianceInfo : IExtensible
    {
        /// <summary>
        /// appliedTime is the only signed number here, so under TwosComplement a negative value
        /// takes a ten-byte varint.
        /// </summary>
        private int _appliedTime = default(int);
        private CampType _camp;
        private string _flag;
        private string _id;
        private uint _lang = default(uint);
        private string _leaderName;
        private uint _level = default(uint);
        private uint _memberCount = default(uint);
        private string _name;
        private bool _openEnrollment = default(bool);
        private uint _power = default(uint);
        private uint _requiredLevel = default(uint);
        private string _tag;
        private uint _applicationCount = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"appliedTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int appliedTime
        {
            get { return _appliedTime; }
            set { _appliedTime = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"camp", DataFormat = DataFormat.Default)]
        public CampType camp
        {
            get { return _camp; }
            set { _camp = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"flag", DataFormat = DataFormat.Default)]
        public string flag
        {
            get { return _flag; }
            set { _flag = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"lang", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint lang
        {
            get { return _lang; }
            set { _lang = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"leaderName", DataFormat = DataFormat.Default)]
        public string leaderName
        {
            get { return _leaderName; }
            set { _leaderName = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"memberCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint memberCount
        {
            get { return _memberCount; }
            set { _memberCount = value; }
        }

        [ProtoMember(9, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The bool goes out as varint 1 only when true, since false is the DefaultValue and is
        /// omitted.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"openEnrollment", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool openEnrollment
        {
            get { return _openEnrollment; }
            set { _openEnrollment = value; }
        }

        [ProtoMember(11, IsRequired = false, Name = @"power", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint power
        {
            get { return _power; }
            set { _power = value; }
        }

        /// <summary>
        /// After reading, a requiredLevel of 0 cannot be told apart from one never sent.
        /// </summary>
        [ProtoMember(12, IsRequired = false, Name = @"requiredLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint requiredLevel
        {
            get { return _requiredLevel; }
            set { _requiredLevel = value; }
        }

        [ProtoMember(13, IsRequired = false, Name = @"tag", DataFormat = DataFormat.Default)]
        public string tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// applicationCount takes the highest tag, 14, after the members otherwise ordered by name;
        /// the tag number alone fixes its place in the binary data.
        /// </summary>
        [ProtoMember(14, IsRequired = false, Name = @"applicationCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint applicationCount
        {
            get { return _applicationCount; }
            set { _applicationCount = value; }
        }

        /// <summary>
        /// Fields under tags this class does not declare are kept in extensionObject and written
        /// back with the rest.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
