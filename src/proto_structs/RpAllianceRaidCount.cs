/*
 * Protobuf-net message that carries an optional nested RpData at tag 1 and an unsigned 32-bit
 * count at tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpAllianceRaidCount")]
    public class RpAllianceRaidCount : IExtensible
    {
        private RpData _rpData;
        private uint _count = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// A count of 0 matches the DefaultValue and is not written, so an explicit zero and a
        /// missing field read back the same.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint count
        {
            get { return _count; }
            set { _count = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
