/*
 * Defines a protobuf-net message with an optional RpData, a boolean flag at tag 2, a ReportContent
 * at tag 3 and a string at tag 4. Every member may be missing on the wire, and unknown fields are
 * kept through the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpReportContent")]
    public class RpReportContent : IExtensible
    {
        private RpData _rpData;
        private bool _isShare = default(bool);
        private ReportContent _reportContent;
        private string _reportNotificationId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// DefaultValue false means only true reaches the wire, as key 0x10 then 0x01. A reader
        /// that finds no tag 2 keeps false.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"isShare", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isShare
        {
            get { return _isShare; }
            set { _isShare = value; }
        }

        /// <summary>
        /// Unlike RpReport, ReportContent sits at tag 3 here, so its key byte is 0x1A.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"reportContent", DataFormat = DataFormat.Default)]
        public ReportContent reportContent
        {
            get { return _reportContent; }
            set { _reportContent = value; }
        }

        /// <summary>
        /// Encoded as key 0x22 (tag 4, wire type 2), a length and UTF-8 bytes; for example "id1"
        /// becomes 0x22 0x03 and three bytes. A null value is omitted.
        /// </summary>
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
