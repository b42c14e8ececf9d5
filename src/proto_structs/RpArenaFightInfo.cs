/*
 * Protobuf-net message with an optional RpData at tag 1, a repeated Battle list at tag 2, and six
 * unsigned counters at tags 3 to 8. The class computes nothing from these values; each scalar is
 * set and read on its own, and the list is filled by appending.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpArenaFightInfo")]
    public class RpArenaFightInfo : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// The list is preallocated and get-only. Each Battle on the wire at tag 2 is appended in
        /// order, so merging into a used instance keeps the battles already there.
        /// </summary>
        private readonly List<Battle> _battleList = new List<Battle>();
        /// <summary>
        /// All six uint fields default to 0 and are omitted on write at 0. Each is sent as a plain
        /// varint, so a value of 300 takes two bytes after its one-byte tag.
        /// </summary>
        private uint _beforeRank = default(uint);
        private uint _lastRank = default(uint);
        private uint _rewardGold = default(uint);
        private uint _winner = default(uint);
        private uint _attUnitCount = default(uint);
        private uint _defUnitCount = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"battleList", DataFormat = DataFormat.Default)]
        public List<Battle> battleList
        {
            get { return _battleList; }
        }

        /// <summary>
        /// beforeRank and lastRank are stored independently, and nothing here checks or derives one
        /// from the other.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"beforeRank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint beforeRank
        {
            get { return _beforeRank; }
            set { _beforeRank = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"lastRank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint lastRank
        {
            get { return _lastRank; }
            set { _lastRank = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"rewardGold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint rewardGold
        {
            get { return _rewardGold; }
            set { _rewardGold = value; }
        }

        /// <summary>
        /// Because 0 is the default and is not written, a winner of 0 and a missing field look the
        /// same to the reader.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"winner", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint winner
        {
            get { return _winner; }
            set { _winner = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"attUnitCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint attUnitCount
        {
            get { return _attUnitCount; }
            set { _attUnitCount = value; }
        }

        /// <summary>
        /// attUnitCount and defUnitCount are not tied to the length of battleList; each is taken as
        /// sent.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"defUnitCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint defUnitCount
        {
            get { return _defUnitCount; }
            set { _defUnitCount = value; }
        }

        /// <summary>
        /// Undeclared tags read from the wire are kept here and written back on the next
        /// serialization.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
