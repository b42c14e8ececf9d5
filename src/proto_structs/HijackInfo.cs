/*
 * Holds one protobuf-net message: an int exp, three ulong resource amounts (food, silver, wood)
 * and a repeated list of Reward entries. Each property is bound to the wire field number in its
 * ProtoMember attribute, and the class only stores values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"HijackInfo")]
    public class HijackInfo : IExtensible
    {
        private int _exp = default(int);
        private ulong _food = default(ulong);
        /// <summary>
        /// Readonly with no setter, so itemList is never null. protobuf-net adds decoded Reward
        /// items to this same list, so reading into an instance that already holds items appends to
        /// them.
        /// </summary>
        private readonly List<Reward> _itemList = new List<Reward>();
        private ulong _silver = default(ulong);
        private ulong _wood = default(ulong);
        /// <summary>
        /// Backs GetExtensionObject below, which protobuf-net uses to keep fields with unknown tags
        /// so they are written back unchanged.
        /// </summary>
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"food", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong food
        {
            get { return _food; }
            set { _food = value; }
        }

        [ProtoMember(3, Name = @"itemList", DataFormat = DataFormat.Default)]
        public List<Reward> itemList
        {
            get { return _itemList; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"silver", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong silver
        {
            get { return _silver; }
            set { _silver = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"wood", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong wood
        {
            get { return _wood; }
            set { _wood = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
