/*
 * Request message naming one alliance ware by id and the quantity to buy, sent after the required
 * rqData header as protobuf fields 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqBuyAllianceWare")]
    public class RqBuyAllianceWare : IExtensible
    {
        private RqData _rqData;
        private int _id = default(int);
        private int _quantity = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// Optional with a default of 0, so an id of 0 is left off the wire and a reader then sees
        /// 0 again; 0 cannot be told apart from an absent field.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"quantity", DataFormat = DataFormat.TwosComplement)]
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
