/*
 * Defines a protobuf-net message holding three independent optional nested messages: RpData at tag
 * 1, a ReportContent at tag 2 and a MailSummary at tag 3. Any of them may be null and is then left
 * out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpReport")]
    public class RpReport : IExtensible
    {
        private RpData _rpData;
        private ReportContent _reportContent;
        private MailSummary _reportSummary;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// RpReportContent carries the same ReportContent type but at tag 3. The two messages
        /// therefore do not share a wire layout even where their members match.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"reportContent", DataFormat = DataFormat.Default)]
        public ReportContent reportContent
        {
            get { return _reportContent; }
            set { _reportContent = value; }
        }

        /// <summary>
        /// Written with key 0x1A (tag 3, wire type 2). It is read into a MailSummary even though
        /// the member name speaks of a report.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"reportSummary", DataFormat = DataFormat.Default)]
        public MailSummary reportSummary
        {
            get { return _reportSummary; }
            set { _reportSummary = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
