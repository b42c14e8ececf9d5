/*
 * Describes one realm for protobuf transport: a has-player flag, an id, a name, a status, a power
 * number and the list of players in it. The class does not derive hasPlayer from playerList; each
 * is set on its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"Realm")]
    public class Realm : IExtensible
    {
        private bool _hasPlayer = default(bool);
        private uint _id = default(uint);
        /// <summary>
        /// The list is read-only and created once, so protobuf-net appends decoded players into
        /// this same list. Callers add or clear entries rather than replacing it, and an empty list
        /// writes nothing for field 3.
        /// </summary>
        private readonly List<RealmPlayer> _playerList = new List<RealmPlayer>();
        /// <summary>
        /// Without a DefaultValue it starts at its zero value, REALM_STATUS_NORMAL, both for a new
        /// Realm and for one read without field 4.
        /// </summary>
        private RealmStatus _status;
        private string _name;
        private int _powerLevel = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"hasPlayer", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool hasPlayer
        {
            get { return _hasPlayer; }
            set { _hasPlayer = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(3, Name = @"playerList", DataFormat = DataFormat.Default)]
        public List<RealmPlayer> playerList
        {
            get { return _playerList; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"status", DataFormat = DataFormat.Default)]
        public RealmStatus status
        {
            get { return _status; }
            set { _status = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"powerLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int powerLevel
        {
            get { return _powerLevel; }
            set { _powerLevel = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
