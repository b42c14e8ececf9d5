/*
 * Describes one arena opponent as a protobuf message of seven members under tags 1 to 7. The tags
 * follow an ordinal sort of the names, which puts the capitalised Icon, Level, Power and Rank
 * before camp, id and name. Unknown tags go to the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"ArenaOpponent")]
    public class ArenaOpponent : IExtensible
    {
        /// <summary>
        /// The capitalised names appear only in the Name strings used for schema output. On the
        /// wire only tag numbers count, so renaming a property leaves the bytes unchanged while
        /// renumbering a tag does not.
        /// </summary>
        private string _Icon;
        private uint _Level = default(uint);
        private uint _Power = default(uint);
        private uint _Rank = default(uint);
        private int _camp = default(int);
        private string _id;
        private string _name;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"Icon", DataFormat = DataFormat.Default)]
        public string Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"Level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        /// <summary>
        /// Power is a uint here but a ulong in ArenaPlayerInfo, so a value above uint.MaxValue does
        /// not fit when copied across.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"Power", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint Power
        {
            get { return _Power; }
            set { _Power = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"Rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint Rank
        {
            get { return _Rank; }
            set { _Rank = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"camp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int camp
        {
            get { return _camp; }
            set { _camp = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
