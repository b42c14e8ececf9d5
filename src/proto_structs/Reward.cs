/*
 * Describes one reward as a protobuf message: a name, a count and an item type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"Reward")]
    public class Reward : IExtensible
    {
        private string _name;
        /// <summary>
        /// This is an unsigned count. Zero may be left off the wire and reads back as zero, so a
        /// reward of zero looks the same as one with no count.
        /// </summary>
        private uint _num = default(uint);
        /// <summary>
        /// It has no DefaultValue, so the type starts at the enum's zero value.
        /// </summary>
        private ItemType _type;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint num
        {
            get { return _num; }
            set { _num = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.Default)]
        public ItemType type
        {
            get { return _type; }
            set { _type = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
