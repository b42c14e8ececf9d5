/*
 * Describes a building by a string id and name plus unsigned level and slot values, each optional
 * under tags 1 to 4. Both numbers default to zero, so zero values are omitted on write and come
 * back as zero on read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"Building")]
    public class Building : IExtensible
    {
        private string _id;
        private uint _level = default(uint);
        private string _name;
        private uint _slot = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// A slot of 0 and an unset slot look the same on the wire, so this field alone cannot tell
        /// them apart.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"slot", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint slot
        {
            get { return _slot; }
            set { _slot = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
