/*
 * Holds one raid record as a protobuf message of six optional fields: a creation value, a level, a
 * raid count, a PVE type and an x/y pair. Each property only reads or writes its backing field.
 * The ProtoMember numbers fix the wire layout, not the property names or their order, so those
 * numbers must stay the same for data already written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RaidRecord")]
    public class RaidRecord : IExtensible
    {
        /// <summary>
        /// Numeric fields start at zero and carry a DefaultValue of zero, so protobuf-net may leave
        /// a zero out when writing and gives back zero when the field is absent on read.
        /// </summary>
        private ulong _createdAt = default(ulong);
        private int _level = default(int);
        private int _raidTimes = default(int);
        /// <summary>
        /// It has no DefaultValue, so a new record starts at the enum's zero value.
        /// </summary>
        private PveType _type;
        private uint _x = default(uint);
        private uint _y = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"createdAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong createdAt
        {
            get { return _createdAt; }
            set { _createdAt = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"raidTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int raidTimes
        {
            get { return _raidTimes; }
            set { _raidTimes = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"type", DataFormat = DataFormat.Default)]
        public PveType type
        {
            get { return _type; }
            set { _type = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint x
        {
            get { return _x; }
            set { _x = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint y
        {
            get { return _y; }
            set { _y = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
