/*
 * Protobuf-net message pairing the shared rpData field with an enabled flag and two integer
 * counters, leftTime and enabledTime. Each scalar has a DefaultValue of zero or false. A value
 * equal to that default is left off the wire, and an absent field reads back as that default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpAutobuildingStatus")]
    public class RpAutobuildingStatus : IExtensible
    {
        private RpData _rpData;
        private bool _enabled = default(bool);
        private int _leftTime = default(int);
        private int _enabledTime = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"enabled", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        /// <summary>
        /// TwosComplement writes the int as a plain varint. Small non-negative values take one or
        /// two bytes, while any negative value takes ten.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"leftTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int leftTime
        {
            get { return _leftTime; }
            set { _leftTime = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"enabledTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int enabledTime
        {
            get { return _enabledTime; }
            set { _enabledTime = value; }
        }

        /// <summary>
        /// Unknown fields are parked here so they survive a read-and-write round trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
