/*
 * Wraps the attachments of a mail as a protobuf-net message whose only field, tag 1, is a repeated
 * list of MailAttachment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"MailContent")]
    public class MailContent : IExtensible
    {
        /// <summary>
        /// Created once and exposed without a setter, so callers add or clear items in place.
        /// </summary>
        private readonly List<MailAttachment> _attachments = new List<MailAttachment>();
        private IExtension extensionObject;

        [ProtoMember(1, Name = @"attachments", DataFormat = DataFormat.Default)]
        public List<MailAttachment> attachments
        {
            get { return _attachments; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
