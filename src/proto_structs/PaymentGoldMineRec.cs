/*
 * Records a purchase as a protobuf-net message with ulong buyAt, claimAt and lastDays values and
 * an id string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"PaymentGoldMineRec")]
    public class PaymentGoldMineRec : IExtensible
    {
        /// <summary>
        /// The three ulong members are independent; nothing here derives claimAt or lastDays from
        /// buyAt.
        /// </summary>
        private ulong _buyAt = default(ulong);
        private ulong _claimAt = default(ulong);
        /// <summary>
        /// Field order in the class differs from tag order, but only the ProtoMember numbers decide
        /// the wire layout: lastDays is tag 3 and id is tag 4.
        /// </summary>
        private ulong _lastDays = default(ulong);
        private string _id;
        private IExtension extensionObject;

        /// <summary>
        /// Plain varints: a value of 0 is omitted through its DefaultValue, and a value up to 127
        /// fits in one byte.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"buyAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong buyAt
        {
            get { return _buyAt; }
            set { _buyAt = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"claimAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong claimAt
        {
            get { return _claimAt; }
            set { _claimAt = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"lastDays", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong lastDays
        {
            get { return _lastDays; }
            set { _lastDays = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
