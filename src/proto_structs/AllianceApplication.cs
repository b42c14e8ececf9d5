/*
 * A protobuf-net message for one player's application to an alliance, holding icon, id, level and
 * name under tags 1 to 4. Every member is optional, and only playerLevel carries a DefaultValue,
 * equal to its initializer of 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"AllianceApplication")]
    public class AllianceApplication : IExtensible
    {
        private string _playerIcon;
        private string _playerId;
        private uint _playerLevel = default(uint);
        private string _playerName;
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

        /// <summary>
        /// With DefaultValue 0, protobuf-net leaves a zero level off the wire, and a reader that
        /// finds it missing keeps the initial 0, so level 0 and no level read the same.
        /// </summary>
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

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
