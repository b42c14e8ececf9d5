/*
 * Protobuf-net message with an optional RpData at tag 1, two signed 64-bit values (lastFightAt at
 * tag 2 and updatedAt at tag 8), a repeated ArenaPlayerInfo list at tag 3, and four unsigned
 * counters at tags 4 to 7. Every scalar is set and read independently, and nothing here derives
 * one value from another or checks them against each other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpArenaInfo")]
    public class RpArenaInfo : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// The long fields use plain varint encoding. Any negative value, for example -1, is
        /// sign-extended and costs ten bytes, while 0 matches the default and is skipped.
        /// </summary>
        private long _lastFightAt = default(long);
        /// <summary>
        /// The opponents list is never null and cannot be reassigned. Deserializing appends each
        /// tag 3 entry, so callers reusing an instance see old and new opponents together.
        /// </summary>
        private readonly List<ArenaPlayerInfo> _opponents = new List<ArenaPlayerInfo>();
        /// <summary>
        /// purchaseTimes, rank, remainTimes and score all default to 0 and are not written at 0, so
        /// readers treat a missing field as 0.
        /// </summary>
        private uint _purchaseTimes = default(uint);
        private uint _rank = default(uint);
        private uint _remainTimes = default(uint);
        private uint _score = default(uint);
        private long _updatedAt = default(long);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"lastFightAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long lastFightAt
        {
            get { return _lastFightAt; }
            set { _lastFightAt = value; }
        }

        [ProtoMember(3, Name = @"opponents", DataFormat = DataFormat.Default)]
        public List<ArenaPlayerInfo> opponents
        {
            get { return _opponents; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"purchaseTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint purchaseTimes
        {
            get { return _purchaseTimes; }
            set { _purchaseTimes = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        /// <summary>
        /// remainTimes is stored apart from purchaseTimes, and the class does not adjust one when
        /// the other changes.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"remainTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint remainTimes
        {
            get { return _remainTimes; }
            set { _remainTimes = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint score
        {
            get { return _score; }
            set { _score = value; }
        }

        /// <summary>
        /// Because protobuf-net emits members in tag order, updatedAt at tag 8 comes last among the
        /// declared fields on the wire.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"updatedAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long updatedAt
        {
            get { return _updatedAt; }
            set { _updatedAt = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
