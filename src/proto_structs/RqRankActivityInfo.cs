/*
 * Request message that pairs the rqData block with a RankActivityType value under tag 2; both are
 * required.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqRankActivityInfo")]
    public class RqRankActivityInfo : IExtensible
    {
        private RqData _rqData;
        private RankActivityType _actyp;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// Because the field is required, the enum is written as a varint even when it holds its
        /// zero value.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"actyp", DataFormat = DataFormat.TwosComplement)]
        public RankActivityType actyp
        {
            get { return _actyp; }
            set { _actyp = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
