/*
 * Reports draw counters as three unsigned fields after an RpData message at tag 1, serialized by
 * protobuf-net.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    /// <summary>
    /// The uint properties carry no DefaultValue, yet protobuf-net treats zero as their implicit
    /// default. For example, a price of 0 is not written and reads back as 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RpTradePortIndex")]
    public class RpTradePortIndex : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Stays null until the serializer needs it for fields outside tags 1 to 4.
        /// </summary>
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>The free draws left today.</summary>
        [ProtoMember(2, IsRequired = false, Name = @"freeTimes", DataFormat = DataFormat.TwosComplement)]
        public uint freeTimes { get; set; }

        /// <summary>The draws paid for today.</summary>
        [ProtoMember(3, IsRequired = false, Name = @"drawTimes", DataFormat = DataFormat.TwosComplement)]
        public uint drawTimes { get; set; }

        /// <summary>The gold of the next paid draw; 0 where none is left today.</summary>
        [ProtoMember(4, IsRequired = false, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        public uint price { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
