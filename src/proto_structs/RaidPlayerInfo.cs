/*
 * Describes a player as a protobuf-net message: alliance tag and id, a CampType camp, icon, id and
 * name strings, a uint level and int x and y coordinates. Properties only store values, and tags 1
 * to 9 fix the wire layout. Numeric fields at 0 and null strings are left out when writing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RaidPlayerInfo")]
    public class RaidPlayerInfo : IExtensible
    {
        private string _allianceTag;
        /// <summary>
        /// camp is an enum sent as its number, with no DefaultValue attribute.
        /// </summary>
        private CampType _camp;
        private string _playerIcon;
        private string _playerId;
        private uint _playerLevel = default(uint);
        private string _playerName;
        private int _x = default(int);
        private int _y = default(int);
        /// <summary>
        /// _allianceId is declared last and bound to tag 9, after the coordinates, while
        /// allianceTag sits at tag 1. The two are separate fields that nothing here keeps in step.
        /// </summary>
        private string _allianceId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"allianceTag", DataFormat = DataFormat.Default)]
        public string allianceTag
        {
            get { return _allianceTag; }
            set { _allianceTag = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"camp", DataFormat = DataFormat.Default)]
        public CampType camp
        {
            get { return _camp; }
            set { _camp = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"playerIcon", DataFormat = DataFormat.Default)]
        public string playerIcon
        {
            get { return _playerIcon; }
            set { _playerIcon = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.Default)]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        /// <summary>
        /// playerLevel is uint and omitted when 0.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"playerLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint playerLevel
        {
            get { return _playerLevel; }
            set { _playerLevel = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"playerName", DataFormat = DataFormat.Default)]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }

        /// <summary>
        /// x and y are signed here, unlike the uint coordinates in MapBossSummonStrongHold.
        /// Negative positions are therefore representable but cost ten bytes each as varints.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }

        [ProtoMember(9, IsRequired = false, Name = @"allianceId", DataFormat = DataFormat.Default)]
        public string allianceId
        {
            get { return _allianceId; }
            set { _allianceId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
