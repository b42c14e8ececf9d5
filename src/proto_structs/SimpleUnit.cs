/*
 * Protobuf-net message pairing a signed position with an unsigned quantity, both sent as varints.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"SimpleUnit")]
    public class SimpleUnit : IExtensible
    {
        private int _pos = default(int);
        private ulong _quantity = default(ulong);
        private IExtension extensionObject;

        /// <summary>
        /// TwosComplement writes a negative pos as a ten-byte varint; 0 is the default and is not
        /// written.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        /// <summary>
        /// Plain varint: a quantity of 300 takes two bytes (0xAC 0x02) after its key byte 0x10.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"quantity", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
