/*
 * A protobuf-net message pairing an id with a quantity, both signed ints under tags 1 and 2.
 * Because each carries DefaultValue 0, a zero is not written and an absent field reads back as 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"AllianceBuyRecord")]
    public class AllianceBuyRecord : IExtensible
    {
        private int _id = default(int);
        private int _quantity = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Under TwosComplement, a negative quantity is written as a ten-byte varint rather than
        /// zigzag-encoded.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"quantity", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
