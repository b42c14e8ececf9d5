/*
 * Holds two unsigned counters, contribute and gold, as optional varint fields under tags 1 and 2,
 * plus the extension store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"ContributeDiary")]
    public class ContributeDiary : IExtensible
    {
        private uint _contribute = default(uint);
        private uint _gold = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"contribute", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint contribute
        {
            get { return _contribute; }
            set { _contribute = value; }
        }

        /// <summary>
        /// Omitted when zero. A gold value of 150 is written as key 0x10 followed by 96 01, and a
        /// missing field reads back as 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint gold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
