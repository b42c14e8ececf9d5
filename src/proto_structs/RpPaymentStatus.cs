/*
 * Protobuf-net message carrying an optional RpData, an optional FirstRechargeStatus at tag 2 and
 * two repeated record lists, PaymentGoldMineRec at tag 3 and PaymentRechargeRec at tag 4. Both
 * lists are readonly and built with the object, so callers add items rather than assign a new
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpPaymentStatus")]
    public class RpPaymentStatus : IExtensible
    {
        private RpData _rpData;
        private FirstRechargeStatus _frStatus;
        private readonly List<PaymentGoldMineRec> _goldMineList = new List<PaymentGoldMineRec>();
        private readonly List<PaymentRechargeRec> _rechargeList = new List<PaymentRechargeRec>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"frStatus", DataFormat = DataFormat.Default)]
        public FirstRechargeStatus frStatus
        {
            get { return _frStatus; }
            set { _frStatus = value; }
        }

        /// <summary>
        /// Each record is written as its own tag-3 entry in list order; an empty list writes
        /// nothing, so empty and absent read back the same.
        /// </summary>
        [ProtoMember(3, Name = @"goldMineList", DataFormat = DataFormat.Default)]
        public List<PaymentGoldMineRec> goldMineList
        {
            get { return _goldMineList; }
        }

        [ProtoMember(4, Name = @"rechargeList", DataFormat = DataFormat.Default)]
        public List<PaymentRechargeRec> rechargeList
        {
            get { return _rechargeList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
