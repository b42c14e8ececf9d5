/*
 * Defines the protobuf-net contract RqTile: a required RqData value and two optional uint members,
 * x and y.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"RqTile")]
    public partial class RqTile : ProtoBuf.IExtensible
    {
        public RqTile()
        {
        }

        private RqData _rqData;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        private uint _x = default(uint);
        /// <summary>
        /// The field is not required and has a DefaultValue of 0, so protobuf-net skips x when it
        /// is 0. A message without field 2 decodes to 0 from the initializer, and a value of 5 is
        /// written as one tag byte and one value byte.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint x
        {
            get { return _x; }
            set { _x = value; }
        }

        private uint _y = default(uint);
        /// <summary>
        /// Follows the same rule as x, for field 3: only non-zero values reach the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint y
        {
            get { return _y; }
            set { _y = value; }
        }
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
