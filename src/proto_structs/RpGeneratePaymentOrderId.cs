/*
 * Carries an orderId string and the rpData block as protobuf-net fields 2 and 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpGeneratePaymentOrderId")]
    public class RpGeneratePaymentOrderId : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Written as a length-prefixed UTF-8 string only when non-null, so a message without field
        /// 2 leaves orderId null.
        /// </summary>
        private string _orderId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"orderId", DataFormat = DataFormat.Default)]
        public string orderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }

        /// <summary>
        /// Gives protobuf-net the extension store, which is created only when it is needed.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
