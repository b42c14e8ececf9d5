/*
 * Records a signed id, an openPlayer string, a signed openPosition and an unsigned startTime under
 * tags 1 to 4. The three numeric fields all default to zero, so a fresh instance serializes to an
 * empty payload unless openPlayer is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"CampSkill")]
    public class CampSkill : IExtensible
    {
        private int _id = default(int);
        private string _openPlayer;
        private int _openPosition = default(int);
        private ulong _startTime = default(ulong);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"openPlayer", DataFormat = DataFormat.Default)]
        public string openPlayer
        {
            get { return _openPlayer; }
            set { _openPlayer = value; }
        }

        /// <summary>
        /// Signed without zigzag, so a negative value takes ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"openPosition", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int openPosition
        {
            get { return _openPosition; }
            set { _openPosition = value; }
        }

        /// <summary>
        /// An unsigned 64-bit varint. For example, 1000 is written as key 0x20 followed by E8 07,
        /// and 0 is not written at all.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"startTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong startTime
        {
            get { return _startTime; }
            set { _startTime = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
