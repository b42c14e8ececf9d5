/*
 * Protobuf-net message with the shared rpData field, an activity name and a startAt/endAt pair of
 * unsigned 64-bit values. A null name is not written, and a reader sees a null name whenever field
 * 2 was absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpBanditInfoList")]
    public class RpBanditInfoList : IExtensible
    {
        private RpData _rpData;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>The activity running now (the locale key part); none while none runs.</summary>
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name { get; set; }

        /// <summary>
        /// Both bounds use varint encoding. Zero is the implicit default and is omitted, so a zero
        /// bound and an absent one both read back as zero.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"startAt", DataFormat = DataFormat.TwosComplement)]
        public ulong startAt { get; set; }

        [ProtoMember(4, IsRequired = false, Name = @"endAt", DataFormat = DataFormat.TwosComplement)]
        public ulong endAt { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
