/*
 * A protobuf-net message for one alliance diary entry under tags 1 to 9. It holds type, the shared
 * fields AllianceLevel, CreatedAt, operatorName and playerName, and four nested messages:
 * allianceGiftDiary, allianceTitle, contributeDiary and pveBossKilledDiary. Nothing here ties a
 * nested message to a type value, so any of them may be null after reading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"AllianceDiary")]
    public class AllianceDiary : IExtensible
    {
        private uint _AllianceLevel = default(uint);
        private double _CreatedAt = default(double);
        /// <summary>
        /// Nested message fields start null and are set only when their tag is present in the data
        /// read.
        /// </summary>
        private AllianceGiftDiary _allianceGiftDiary;
        private AllianceTitle _allianceTitle;
        private ContributeDiary _contributeDiary;
        private string _operatorName;
        private string _playerName;
        private PveBossKilledDiary _pveBossKilledDiary;
        private AllianceDiaryType _type;
        private IExtension extensionObject;

        /// <summary>
        /// The binary format depends on the tag number, not on Name or the property name, so
        /// renaming a property is harmless while changing a tag breaks reading older data.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"AllianceLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint AllianceLevel
        {
            get { return _AllianceLevel; }
            set { _AllianceLevel = value; }
        }

        /// <summary>
        /// A double in DataFormat.Default is written as a fixed 64-bit value; with DefaultValue 0,
        /// a CreatedAt of 0 is left out.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"CreatedAt", DataFormat = DataFormat.Default)]
        [DefaultValue(default(double))]
        public double CreatedAt
        {
            get { return _CreatedAt; }
            set { _CreatedAt = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"allianceGiftDiary", DataFormat = DataFormat.Default)]
        public AllianceGiftDiary allianceGiftDiary
        {
            get { return _allianceGiftDiary; }
            set { _allianceGiftDiary = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"allianceTitle", DataFormat = DataFormat.Default)]
        public AllianceTitle allianceTitle
        {
            get { return _allianceTitle; }
            set { _allianceTitle = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"contributeDiary", DataFormat = DataFormat.Default)]
        public ContributeDiary contributeDiary
        {
            get { return _contributeDiary; }
            set { _contributeDiary = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"operatorName", DataFormat = DataFormat.Default)]
        public string operatorName
        {
            get { return _operatorName; }
            set { _operatorName = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"playerName", DataFormat = DataFormat.Default)]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"pveBossKilledDiary", DataFormat = DataFormat.Default)]
        public PveBossKilledDiary pveBossKilledDiary
        {
            get { return _pveBossKilledDiary; }
            set { _pveBossKilledDiary = value; }
        }

        [ProtoMember(9, IsRequired = false, Name = @"type", DataFormat = DataFormat.Default)]
        public AllianceDiaryType type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Fields under unknown tags are held in extensionObject, so they are written back out with
        /// the entry.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
