/*
 * Protobuf-net request message with four members: the always-written field 1, a boolean isShare
 * flag at field 2, and two optional strings, reportId and reportNotificationId, at fields 3 and 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqGetReportContent")]
    public class RqGetReportContent : IExtensible
    {
        private RqData _rqData;
        private bool _isShare = default(bool);
        private string _reportId;
        private string _reportNotificationId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// False equals the declared default, so isShare is written only when true, as tag 2
        /// followed by a single byte 1; a missing field reads as false.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"isShare", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isShare
        {
            get { return _isShare; }
            set { _isShare = value; }
        }

        /// <summary>
        /// Fields 3 and 4 are independent, and each null string is skipped on its own, so a message
        /// may carry either, both or neither.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"reportId", DataFormat = DataFormat.Default)]
        public string reportId
        {
            get { return _reportId; }
            set { _reportId = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"reportNotificationId", DataFormat = DataFormat.Default)]
        public string reportNotificationId
        {
            get { return _reportNotificationId; }
            set { _reportNotificationId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
