/*
 * Holds a march team as a protobuf-net message: its general list, string id, uint position, ulong
 * power, int speed and MarchTeamStatus status. The general list is a fixed readonly collection
 * that decoding fills in place, while the other members are plain settable values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"MarchTeam")]
    public class MarchTeam : IExtensible
    {
        /// <summary>
        /// Never reassigned, so generalList is never null. Reading a message into a team that
        /// already has generals appends the decoded ones after them.
        /// </summary>
        private readonly List<General> _generalList = new List<General>();
        private string _marchTeamId;
        private uint _position = default(uint);
        private ulong _power = default(ulong);
        private int _speed = default(int);
        private MarchTeamStatus _status;
        private IExtension extensionObject;

        [ProtoMember(1, Name = @"generalList", DataFormat = DataFormat.Default)]
        public List<General> generalList
        {
            get { return _generalList; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"marchTeamId", DataFormat = DataFormat.Default)]
        public string marchTeamId
        {
            get { return _marchTeamId; }
            set { _marchTeamId = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"position", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint position
        {
            get { return _position; }
            set { _position = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"power", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong power
        {
            get { return _power; }
            set { _power = value; }
        }

        /// <summary>
        /// speed is signed and TwosComplement, so a negative speed takes ten bytes on the wire; 0
        /// is the DefaultValue and is omitted.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"speed", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        /// <summary>
        /// status is sent as its enum number and has no DefaultValue attribute.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"status", DataFormat = DataFormat.Default)]
        public MarchTeamStatus status
        {
            get { return _status; }
            set { _status = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
