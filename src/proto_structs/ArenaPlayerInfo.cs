using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"ArenaPlayerInfo")]
    public class ArenaPlayerInfo : IExtensible
    {
        private CampType _camp;
        private int _level = default(int);
        private string _playerIcon;
        private string _playerId;
        private string _playerName;
        private ulong _power = default(ulong);
        private int _rank = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"camp", DataFormat = DataFormat.Default)]
        public CampType camp
        {
            get { return _camp; }
            set { _camp = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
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

        [ProtoMember(5, IsRequired = false, Name = @"playerName", DataFormat = DataFormat.Default)]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"power", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong power
        {
            get { return _power; }
            set { _power = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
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
