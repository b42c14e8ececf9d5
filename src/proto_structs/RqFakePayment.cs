/*
 * Request message with three required fields: the shared rqData under tag 1, an id string under
 * tag 2 and an orderId string under tag 3. All of them are length-delimited in protobuf-net's
 * encoding.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqFakePayment")]
    public class RqFakePayment : IExtensible
    {
        private RqData _rqData;
        private string _id;
        private string _orderId;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Tag 3 with wire type 2 gives the key byte 0x1A, which is followed by the string's byte
        /// length and then its UTF-8 bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"orderId", DataFormat = DataFormat.Default)]
        public string orderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
