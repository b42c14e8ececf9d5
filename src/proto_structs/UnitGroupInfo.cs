/*
 * Protobuf-net message for one group inside a TroopInfo, mixing a position, unit and hero
 * descriptors, a finalLeaderShip number and a list of GeneralSkillInfo messages. All scalars are
 * optional and left off the wire at their defaults, zero for numbers and null for strings, so a
 * group read back with an absent field cannot be told from one holding zero. Unknown fields ride
 * along in the extension store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"UnitGroupInfo")]
    public class UnitGroupInfo : IExtensible
    {
        /// <summary>
        /// The int fields use TwosComplement varints: 100 takes one byte, 1000 two, and any
        /// negative value ten.
        /// </summary>
        private int _finalLeaderShip = default(int);
        private int _hero_enhance = default(int);
        private int _hero_evolve = default(int);
        private int _hero_level = default(int);
        private string _hero_name;
        private int _pos = default(int);
        /// <summary>
        /// Created here and never replaced: decoding adds each GeneralSkillInfo to it, so merging
        /// into an existing group appends skills instead of swapping them.
        /// </summary>
        private readonly List<GeneralSkillInfo> _skillInfos = new List<GeneralSkillInfo>();
        private int _unit_level = default(int);
        private string _unit_name;
        private ulong _unit_qty = default(ulong);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"finalLeaderShip", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int finalLeaderShip
        {
            get { return _finalLeaderShip; }
            set { _finalLeaderShip = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"hero_enhance", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hero_enhance
        {
            get { return _hero_enhance; }
            set { _hero_enhance = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"hero_evolve", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hero_evolve
        {
            get { return _hero_evolve; }
            set { _hero_evolve = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"hero_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hero_level
        {
            get { return _hero_level; }
            set { _hero_level = value; }
        }

        /// <summary>
        /// hero_name and unit_name are length-prefixed UTF-8 and are dropped from the message when
        /// null.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"hero_name", DataFormat = DataFormat.Default)]
        public string hero_name
        {
            get { return _hero_name; }
            set { _hero_name = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        [ProtoMember(7, Name = @"skillInfos", DataFormat = DataFormat.Default)]
        public List<GeneralSkillInfo> skillInfos
        {
            get { return _skillInfos; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"unit_level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int unit_level
        {
            get { return _unit_level; }
            set { _unit_level = value; }
        }

        [ProtoMember(9, IsRequired = false, Name = @"unit_name", DataFormat = DataFormat.Default)]
        public string unit_name
        {
            get { return _unit_name; }
            set { _unit_name = value; }
        }

        /// <summary>
        /// unit_qty is an unsigned 64-bit varint; 0 is not written, and values up to 127 fit in one
        /// byte.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = @"unit_qty", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong unit_qty
        {
            get { return _unit_qty; }
            set { _unit_qty = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
