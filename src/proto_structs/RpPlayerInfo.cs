/*
 * Protobuf-net message describing one player: identity strings, alliance details, camp and capital
 * placement, city coordinates, levels and VIP experience, all optional and numbered after the
 * RpData at tag 1. Strings are left out when null, and the int and ulong members when zero,
 * because each zero matches its DefaultValue. RpPlayerSimpleInfo nests one of these at its tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpPlayerInfo")]
    public class RpPlayerInfo : IExtensible
    {
        private RpData _rpData;
        private string _allianceFlag;
        private string _allianceId;
        private string _allianceName;
        private string _allianceTag;
        private AllianceTitle _allianceTitle;
        private CampType _camp;
        private CampPosition _campPosition;
        private CapitalPosition _capitalPosition;
        private int _cityX = default(int);
        private int _cityY = default(int);
        private int _featsLevel = default(int);
        private string _playerIcon;
        private string _playerId;
        private int _playerLevel = default(int);
        private string _playerName;
        private ulong _vipExperience = default(ulong);
        private IExtension extensionObject;

        /// <summary>
        /// Written as a nested length-prefixed message; null both when never set and when tag 1 was
        /// absent on read.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// The alliance strings at tags 2 to 5 are independent: each is sent or omitted on its own,
        /// so a reader may see an allianceId without a name or tag.
        /// </summary>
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

        [ProtoMember(6, IsRequired = false, Name = @"allianceTitle", DataFormat = DataFormat.Default)]
        public AllianceTitle allianceTitle
        {
            get { return _allianceTitle; }
            set { _allianceTitle = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"camp", DataFormat = DataFormat.Default)]
        public CampType camp
        {
            get { return _camp; }
            set { _camp = value; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"campPosition", DataFormat = DataFormat.Default)]
        public CampPosition campPosition
        {
            get { return _campPosition; }
            set { _campPosition = value; }
        }

        [ProtoMember(9, IsRequired = false, Name = @"capitalPosition", DataFormat = DataFormat.Default)]
        public CapitalPosition capitalPosition
        {
            get { return _capitalPosition; }
            set { _capitalPosition = value; }
        }

        /// <summary>
        /// Coordinates are signed and written as plain varints, not zigzag: cityX = -5 costs ten
        /// bytes, 12 costs one, and 0 is never sent, so a city at the origin reads back the same as
        /// one with no coordinates.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"cityX", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cityX
        {
            get { return _cityX; }
            set { _cityX = value; }
        }

        /// <summary>
        /// Same encoding as cityX; the two are written independently, so one may be present without
        /// the other.
        /// </summary>
        [ProtoMember(11, IsRequired = false, Name = @"cityY", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cityY
        {
            get { return _cityY; }
            set { _cityY = value; }
        }

        /// <summary>
        /// Zero is skipped; a level of 127 fits one varint byte, while 128 needs two, 0x80 0x01.
        /// </summary>
        [ProtoMember(12, IsRequired = false, Name = @"featsLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int featsLevel
        {
            get { return _featsLevel; }
            set { _featsLevel = value; }
        }

        [ProtoMember(13, IsRequired = false, Name = @"playerIcon", DataFormat = DataFormat.Default)]
        public string playerIcon
        {
            get { return _playerIcon; }
            set { _playerIcon = value; }
        }

        /// <summary>
        /// Null after reading when tag 14 was absent; nothing here checks that it is set.
        /// </summary>
        [ProtoMember(14, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.Default)]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        /// <summary>
        /// Varint-encoded like featsLevel; a zero level is indistinguishable from an absent one.
        /// </summary>
        [ProtoMember(15, IsRequired = false, Name = @"playerLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int playerLevel
        {
            get { return _playerLevel; }
            set { _playerLevel = value; }
        }

        [ProtoMember(16, IsRequired = false, Name = @"playerName", DataFormat = DataFormat.Default)]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }

        /// <summary>
        /// Unsigned 64-bit varint: values up to 127 take one byte and the largest ulong takes ten;
        /// zero is not sent.
        /// </summary>
        [ProtoMember(17, IsRequired = false, Name = @"vipExperience", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong vipExperience
        {
            get { return _vipExperience; }
            set { _vipExperience = value; }
        }

        /// <summary>
        /// Creates the unknown-field store only on demand, so instances that never met an
        /// undeclared tag keep it null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
