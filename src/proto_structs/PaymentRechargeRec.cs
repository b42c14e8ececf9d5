/*
 * Carries one optional id string under tag 1 as a protobuf-net message; unknown fields are kept in
 * the extension object for writing back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"PaymentRechargeRec")]
    public class PaymentRechargeRec : IExtensible
    {
        /// <summary>
        /// Null until set; a null id is not written.
        /// </summary>
        private string _id;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
