/*
 * Protobuf-net request message carrying the always-written field 1, a MailCategory value at field
 * 2 and a lastFetchTime counter at field 3 encoded as an unsigned varint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqGetMailList")]
    public class RqGetMailList : IExtensible
    {
        private RqData _rqData;
        private MailCategory _category;
        private ulong _lastFetchTime = default(ulong);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"category", DataFormat = DataFormat.Default)]
        public MailCategory category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// With a zero DefaultValue, lastFetchTime 0 is omitted and reads back as 0. Larger values
        /// cost more bytes, up to ten for values at or above 2^63.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"lastFetchTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong lastFetchTime
        {
            get { return _lastFetchTime; }
            set { _lastFetchTime = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
