/*
 * Protobuf-net message carrying an optional RpData and an unsigned serverTime at tag 2, written as
 * a plain varint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpRC")]
    public class RpRC : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Backs serverTime; a value of 0 is dropped on write because it equals the DefaultValue,
        /// so writers cannot send an explicit zero.
        /// </summary>
        private ulong _serverTime = default(ulong);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// The server's clock in Unix milliseconds when it answered; 0 when not sent.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"serverTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong serverTime
        {
            get { return _serverTime; }
            set { _serverTime = value; }
        }

        /// <summary>
        /// Lazy store for undeclared tags, so they round-trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
