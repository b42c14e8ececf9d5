/*
 * Defines the protobuf-net contract RqTraining with five required fields: an RqData value, a ulong
 * quantity, a cityId string, an int level and a type string. All five are written on every
 * serialization, in field-number order.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"RqTraining")]
    public partial class RqTraining : ProtoBuf.IExtensible
    {
        public RqTraining()
        {}

        private RqData _rqData;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value;}
        }

        private ulong _quantity = default(ulong);
        /// <summary>
        /// Written as an unsigned varint. Because the field is required, 0 is still sent, and 1000
        /// becomes the two bytes E8 07.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong quantity
        {
            get { return _quantity; }
            set { _quantity = value;}
        }

        private string _cityId;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"cityId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string cityId
        {
            get { return _cityId; }
            set { _cityId = value;}
        }

        private int _level;
        /// <summary>
        /// Written as an int in TwosComplement form, so a negative level would take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value;}
        }

        private string _type;
        /// <summary>
        /// type is a plain string, and nothing in the contract limits its values.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string type
        {
            get { return _type; }
            set { _type = value;}
        }
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
