/*
 * Request contract holding the RqData header and an integer firstRechargeId. protobuf-net maps
 * field 1 and field 2 to the two properties, and no other code runs in the class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqClaimFirstRecharge")]
    public class RqClaimFirstRecharge : IExtensible
    {
        private RqData _rqData;
        private int _firstRechargeId = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// firstRechargeId is a varint whose DefaultValue is 0, so an id of 0 is never sent and a
        /// reader that gets no field 2 sees 0. For example, an id of 5 is written as one byte after
        /// the tag.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"firstRechargeId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int firstRechargeId
        {
            get { return _firstRechargeId; }
            set { _firstRechargeId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
