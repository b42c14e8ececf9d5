/*
 * Request message that applies one mail operation to a batch of mails. It carries the shared
 * rqData header, an optional category and operation, and a repeated list of mail ids, mapped
 * through protobuf-net to field numbers 1 to 4. The list has no setter, so callers fill it in
 * place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqBulkUpdateMails")]
    public class RqBulkUpdateMails : IExtensible
    {
        private RqData _rqData;
        private MailCategory _category;
        /// <summary>
        /// Created once and never replaced, so it is never null. protobuf-net adds decoded ids to
        /// this same list, and an empty list puts nothing on the wire.
        /// </summary>
        private readonly List<string> _mailIds = new List<string>();
        private MailOperation _operation;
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

        [ProtoMember(3, Name = @"mailIds", DataFormat = DataFormat.Default)]
        public List<string> mailIds
        {
            get { return _mailIds; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"operation", DataFormat = DataFormat.Default)]
        public MailOperation operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
