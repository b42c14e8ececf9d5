/*
 * Protobuf-net request message with the always-written field 1 and a reportNotificationId string
 * at field 2, which goes out as length-prefixed UTF-8 only when not null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqGetMailContent")]
    public class RqGetMailContent : IExtensible
    {
        private RqData _rqData;
        private string _reportNotificationId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// An empty string is still written as a zero-length field, unlike null, so the two stay
        /// distinguishable after decoding.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"reportNotificationId", DataFormat = DataFormat.Default)]
        public string reportNotificationId
        {
            get { return _reportNotificationId; }
            set { _reportNotificationId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
