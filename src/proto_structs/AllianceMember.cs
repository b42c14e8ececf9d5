/*
 * Carries one alliance member as a protobuf message under tags 1 to 8: three strings, two unsigned
 * counters, a title of type AllianceTitle, and signed x and y. On decode, bytes are matched only
 * by tag number, not by property name. Unrecognised tags are held by the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"AllianceMember")]
    public class AllianceMember : IExtensible
    {
        private string _playerIcon;
        private string _playerId;
        /// <summary>
        /// Stays zero until a decode sets it; a zero value is also not written, so a receiver
        /// cannot tell zero from absent.
        /// </summary>
        private uint _playerLevel = default(uint);
        private string _playerName;
        private uint _power = default(uint);
        private AllianceTitle _title;
        private int _x = default(int);
        private int _y = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"playerIcon", DataFormat = DataFormat.Default)]
        public string playerIcon
        {
            get { return _playerIcon; }
            set { _playerIcon = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.Default)]
        public string playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"playerLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint playerLevel
        {
            get { return _playerLevel; }
            set { _playerLevel = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"playerName", DataFormat = DataFormat.Default)]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"power", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint power
        {
            get { return _power; }
            set { _power = value; }
        }

        /// <summary>
        /// Unlike the numeric members, this one declares no DefaultValue, so how an unset title is
        /// handled is left to the serializer model for AllianceTitle.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
        public AllianceTitle title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// x and y are signed here, while AllianceTerritory keeps its coordinates as uint, so
        /// copying between the two needs a check for negative values.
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
