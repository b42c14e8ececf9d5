/*
 * Request message made of rqData plus four required values: payId, itemId, an isOffer flag and
 * offerId. Each has a fixed tag from 1 to 5, and both ends must keep those tags the same to decode
 * it. The order of the members in the class has no effect on the wire.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqGeneratePaymentOrderId")]
    public class RqGeneratePaymentOrderId : IExtensible
    {
        private RqData _rqData;
        private string _payId;
        private string _itemId;
        private bool _isOffer;
        private string _offerId;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"payId", DataFormat = DataFormat.Default)]
        public string payId
        {
            get { return _payId; }
            set { _payId = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.Default)]
        public string itemId
        {
            get { return _itemId; }
            set { _itemId = value; }
        }

        /// <summary>
        /// Because the field is required, false is still written as key 0x20 followed by 0x00
        /// instead of being left out.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = @"isOffer", DataFormat = DataFormat.Default)]
        public bool isOffer
        {
            get { return _isOffer; }
            set { _isOffer = value; }
        }

        /// <summary>
        /// offerId is tagged required on its own terms; nothing in this contract links its presence
        /// or content to isOffer.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = @"offerId", DataFormat = DataFormat.Default)]
        public string offerId
        {
            get { return _offerId; }
            set { _offerId = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
