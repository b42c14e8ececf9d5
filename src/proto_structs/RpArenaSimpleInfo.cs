/*
 * Protobuf-net message with an optional RpData at tag 1 and two unsigned counters: purchaseTimes
 * at tag 2 and remainTimes at tag 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpArenaSimpleInfo")]
    public class RpArenaSimpleInfo : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// These fields share names with RpArenaInfo but use tags 2 and 3 there instead of 4 and 6.
        /// Bytes written by one class therefore do not map to the same members when read as the
        /// other.
        /// </summary>
        private uint _purchaseTimes = default(uint);
        private uint _remainTimes = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// Both counters default to 0 and are skipped on write at 0, so an explicit zero is
        /// indistinguishable from an absent field.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"purchaseTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint purchaseTimes
        {
            get { return _purchaseTimes; }
            set { _purchaseTimes = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"remainTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint remainTimes
        {
            get { return _remainTimes; }
            set { _remainTimes = value; }
        }

        /// <summary>
        /// Fields the class does not declare are held by the extension object, which is allocated
        /// only on demand.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
