/*
 * Carries a single signed hijackTimes count beside an RpData message at tag 1, serialized by
 * protobuf-net.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpTreasureHijackInfo")]
    public class RpTreasureHijackInfo : IExtensible
    {
        private RpData _rpData;
        private int _hijackTimes = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// A count of 0 equals the DefaultValue and is not written, so a missing field and 0 read
        /// back the same. A negative count would become a ten-byte varint under TwosComplement.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"hijackTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hijackTimes
        {
            get { return _hijackTimes; }
            set { _hijackTimes = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
