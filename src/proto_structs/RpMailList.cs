/*
 * Pairs a MailCategory with a list of MailSummary entries and the rpData block as protobuf-net
 * fields 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpMailList")]
    public class RpMailList : IExtensible
    {
        private RpData _rpData;
        private MailCategory _category;
        /// <summary>
        /// Readonly and never null. Each decoded MailSummary is appended in wire order, and an
        /// empty list writes no field 3.
        /// </summary>
        private readonly List<MailSummary> _mailList = new List<MailSummary>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"category", DataFormat = DataFormat.Default)]
        public MailCategory category
        {
            get { return _category; }
            set { _category = value; }
        }

        [ProtoMember(3, Name = @"mailList", DataFormat = DataFormat.Default)]
        public List<MailSummary> mailList
        {
            get { return _mailList; }
        }

        /// <summary>
        /// Returns extensionObject, and creates it only when createIfMissing is true, so fields not
        /// in this contract survive a round trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
