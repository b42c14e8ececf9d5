/*
 * Describes one equipment item through equipedOn, id, a lock flag, level, an EquipmentPostion
 * value, quality, star and a repeated list of EquipmentProperty entries, under tags 1 to 8. Scalar
 * fields are optional and are dropped when they equal their defaults. specialBuffs is created with
 * the object and has no setter, so deserialization appends entries and callers add or clear items
 * instead of assigning a new list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"Equipment")]
    public class Equipment : IExtensible
    {
        private string _equipedOn;
        private string _id;
        private bool _isLock = default(bool);
        private uint _level = default(uint);
        private EquipmentPostion _position;
        private int _quality = default(int);
        private readonly List<EquipmentProperty> _specialBuffs = new List<EquipmentProperty>();
        private int _star = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"equipedOn", DataFormat = DataFormat.Default)]
        public string equipedOn
        {
            get { return _equipedOn; }
            set { _equipedOn = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// A bool is a one-byte varint. false matches the default and is not written, so only a
        /// true value sends tag 3.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"isLock", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isLock
        {
            get { return _isLock; }
            set { _isLock = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"position", DataFormat = DataFormat.Default)]
        public EquipmentPostion position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// quality and star are signed and use the plain varint form, so negative values take ten
        /// bytes, and zero is omitted.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"quality", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int quality
        {
            get { return _quality; }
            set { _quality = value; }
        }

        /// <summary>
        /// Each buff is written as its own tag-7 entry, and an empty list writes nothing.
        /// Deserializing into an existing instance adds to the buffs already present.
        /// </summary>
        [ProtoMember(7, Name = @"specialBuffs", DataFormat = DataFormat.Default)]
        public List<EquipmentProperty> specialBuffs
        {
            get { return _specialBuffs; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"star", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }

        /// <summary>
        /// Exposes the store for undeclared tags. Passing createIfMissing as true allocates the
        /// store on first use.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
