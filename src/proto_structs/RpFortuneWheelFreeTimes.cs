/*
 * Protobuf-net message holding the shared rpData field and an unsigned count in field 2, laid out
 * tag for tag like RpBanditFreeLines.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpFortuneWheelFreeTimes")]
    public class RpFortuneWheelFreeTimes : IExtensible
    {
        /// <summary>
        /// Null when field 1 is absent. freeTimes, being a uint with zero as its implicit default,
        /// reads back as zero when field 2 is absent.
        /// </summary>
        private RpData _rpData;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>The free turns left.</summary>
        [ProtoMember(2, IsRequired = false, Name = @"freeTimes", DataFormat = DataFormat.TwosComplement)]
        public uint freeTimes { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
