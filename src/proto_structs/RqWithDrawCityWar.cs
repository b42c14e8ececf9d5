/*
 * Protobuf-net message pairing the common RqData with one unsigned cId; unknown fields read from
 * the wire are kept for re-encoding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqWithDrawCityWar")]
    public class RqWithDrawCityWar : IExtensible
    {
        private RqData _rqData;
        private uint _cId = default(uint);
        private IExtension extensionObject;

        /// <summary>
        /// Required, so field 1 is always written as a length-prefixed nested message, even when
        /// RqData holds only defaults.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// A cId of 0 equals the declared default and is left off the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"cId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint cId
        {
            get { return _cId; }
            set { _cId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
