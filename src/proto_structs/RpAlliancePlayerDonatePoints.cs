/*
 * Protobuf-net message that pairs an optional nested RpData at tag 1 with an unsigned 64-bit
 * points value at tag 2. A serializer writes only the members that are set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpAlliancePlayerDonatePoints")]
    public class RpAlliancePlayerDonatePoints : IExtensible
    {
        private RpData _rpData;
        private ulong _points = default(ulong);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// Points are sent as a plain varint, so the largest ulong values take ten bytes. The value
        /// 0 equals the declared default and is skipped on write, so a reader gets 0 whether it was
        /// sent or absent.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"points", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong points
        {
            get { return _points; }
            set { _points = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
