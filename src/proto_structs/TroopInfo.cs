/*
 * Protobuf-net message describing a troop set: a list of UnitGroupInfo groups, a player id string,
 * a power number and a wall level.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"TroopInfo")]
    public class TroopInfo : IExtensible
    {
        /// <summary>
        /// Get-only and never null; decoded groups are appended, each sent as its own
        /// length-prefixed field-1 entry in list order.
        /// </summary>
        private readonly List<UnitGroupInfo> _groups = new List<UnitGroupInfo>();
        private string _player_id;
        private int _power = default(int);
        private uint _wall_lvl = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, Name = @"groups", DataFormat = DataFormat.Default)]
        public List<UnitGroupInfo> groups
        {
            get { return _groups; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"player_id", DataFormat = DataFormat.Default)]
        public string player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }

        /// <summary>
        /// power is a signed int and wall_lvl an unsigned one; each is omitted when 0, so a reader
        /// sees 0 for both absent and zero.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"power", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"wall_lvl", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint wall_lvl
        {
            get { return _wall_lvl; }
            set { _wall_lvl = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
