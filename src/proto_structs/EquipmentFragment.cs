/*
 * Holds one equipment fragment stack as a protobuf-net message: a name string in field 1 and an
 * integer count in field 2. Fields with numbers this class does not know are kept through the
 * extension hook, so they survive a read-then-write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"EquipmentFragment")]
    public class EquipmentFragment : IExtensible
    {
        private string _name;
        private int _quantity = default(int);
        private IExtension extensionObject;

        /// <summary>
        /// A null name is not written, and it reads back as null when the field is absent.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The count is written as a plain varint. A quantity of 5 takes one byte, and -1 would
        /// take ten. A zero quantity matches the declared default, so it is left out.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"quantity", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        /// <summary>
        /// protobuf-net calls this to reach the stored unknown fields. With createIfMissing false
        /// it returns the stored object, which stays null until such a field arrives.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
