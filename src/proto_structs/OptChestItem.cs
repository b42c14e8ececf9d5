/*
 * Stores one chest entry as a protobuf-net message: an int itemType, a name, an int num and an int
 * weight, under tags 1 to 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"OptChestItem")]
    public class OptChestItem : IExtensible
    {
        private int _itemType = default(int);
        private string _name;
        private int _num = default(int);
        private int _weight = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"itemType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int itemType
        {
            get { return _itemType; }
            set { _itemType = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// num, like weight, is 0 by default and left off the wire when 0, so a decoded item with
        /// no num field reads 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        /// <summary>
        /// weight is a signed int with no range check. A negative weight is accepted by this class
        /// and costs ten bytes as a varint.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"weight", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
