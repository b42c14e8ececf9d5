/*
 * Holds one diary record with fortress name, creation time, player name, position, round, a
 * CampDiaryType value and an Id string, under tags 1 to 7. Numeric fields are plain varints
 * omitted when zero, the enum is written as its number, and unset strings are left out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"CampDiary")]
    public class CampDiary : IExtensible
    {
        private string _FortressName;
        private ulong _createdAt = default(ulong);
        private string _playerName;
        private int _position = default(int);
        private uint _round = default(uint);
        private CampDiaryType _type;
        private string _Id;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"FortressName", DataFormat = DataFormat.Default)]
        public string FortressName
        {
            get { return _FortressName; }
            set { _FortressName = value; }
        }

        /// <summary>
        /// A 64-bit unsigned varint takes up to ten bytes. A value of 0 is never written, so
        /// readers see 0 whenever the field was absent.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"createdAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong createdAt
        {
            get { return _createdAt; }
            set { _createdAt = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"playerName", DataFormat = DataFormat.Default)]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }

        /// <summary>
        /// This signed field is not zigzag-encoded, so any negative position takes ten bytes. For
        /// example, -1 becomes nine 0xFF bytes followed by 0x01.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"position", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"round", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint round
        {
            get { return _round; }
            set { _round = value; }
        }

        /// <summary>
        /// The enum is written by number. When the field is absent, it keeps the enum's zero value.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"type", DataFormat = DataFormat.Default)]
        public CampDiaryType type
        {
            get { return _type; }
            set { _type = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"Id", DataFormat = DataFormat.Default)]
        public string Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
