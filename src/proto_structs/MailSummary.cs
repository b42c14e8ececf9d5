/*
 * Describes one mail entry as a protobuf-net message with sixteen optional fields. These are
 * identifiers for the mail, sender, recipient and report content, sender details, subject and
 * summary text, ulong createdAt and readAt values, attachment and favourite flags, a mailType enum
 * and a uint version. The properties only store values and encoding follows the ProtoMember tags.
 * The flag and number members carry DefaultValue, so the serializer can omit them when they hold
 * false or 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"MailSummary")]
    public class MailSummary : IExtensible
    {
        /// <summary>
        /// hasAttachment and attachmentClaimed are two independent flags, and the class does not
        /// tie them together.
        /// </summary>
        private bool _attachmentClaimed = default(bool);
        private ulong _createdAt = default(ulong);
        private bool _hasAttachment = default(bool);
        private string _id;
        private MailType _mailType;
        private bool _markAsFavor = default(bool);
        private ulong _readAt = default(ulong);
        private string _recipientId;
        private string _reportContentId;
        private string _senderId;
        /// <summary>
        /// Holds a nested RpPlayerInfo message, null until set or decoded; when null nothing is
        /// written for tag 11.
        /// </summary>
        private RpPlayerInfo _senderInfo;
        private string _senderName;
        private string _subject;
        private string _subjectTrans;
        private string _summary;
        private uint _version = default(uint);
        private IExtension extensionObject;

        /// <summary>
        /// Tag numbers, not the C# names, identify fields in the binary form. Renaming a property
        /// is harmless, but changing a number stops stored or sent data from reading back into the
        /// same property.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"attachmentClaimed", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool attachmentClaimed
        {
            get { return _attachmentClaimed; }
            set { _attachmentClaimed = value; }
        }

        /// <summary>
        /// createdAt and readAt use TwosComplement, a plain varint: a value below 128 takes one
        /// byte, and larger ones take one more byte per seven bits.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"createdAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong createdAt
        {
            get { return _createdAt; }
            set { _createdAt = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"hasAttachment", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool hasAttachment
        {
            get { return _hasAttachment; }
            set { _hasAttachment = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The enum goes on the wire as its numeric value.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"mailType", DataFormat = DataFormat.Default)]
        public MailType mailType
        {
            get { return _mailType; }
            set { _mailType = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"markAsFavor", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool markAsFavor
        {
            get { return _markAsFavor; }
            set { _markAsFavor = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"readAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong readAt
        {
            get { return _readAt; }
            set { _readAt = value; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"recipientId", DataFormat = DataFormat.Default)]
        public string recipientId
        {
            get { return _recipientId; }
            set { _recipientId = value; }
        }

        [ProtoMember(9, IsRequired = false, Name = @"reportContentId", DataFormat = DataFormat.Default)]
        public string reportContentId
        {
            get { return _reportContentId; }
            set { _reportContentId = value; }
        }

        [ProtoMember(10, IsRequired = false, Name = @"senderId", DataFormat = DataFormat.Default)]
        public string senderId
        {
            get { return _senderId; }
            set { _senderId = value; }
        }

        [ProtoMember(11, IsRequired = false, Name = @"senderInfo", DataFormat = DataFormat.Default)]
        public RpPlayerInfo senderInfo
        {
            get { return _senderInfo; }
            set { _senderInfo = value; }
        }

        [ProtoMember(12, IsRequired = false, Name = @"senderName", DataFormat = DataFormat.Default)]
        public string senderName
        {
            get { return _senderName; }
            set { _senderName = value; }
        }

        [ProtoMember(13, IsRequired = false, Name = @"subject", DataFormat = DataFormat.Default)]
        public string subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        /// <summary>
        /// subjectTrans is a separate string from subject; the class keeps both and does not derive
        /// one from the other.
        /// </summary>
        [ProtoMember(14, IsRequired = false, Name = @"subjectTrans", DataFormat = DataFormat.Default)]
        public string subjectTrans
        {
            get { return _subjectTrans; }
            set { _subjectTrans = value; }
        }

        [ProtoMember(15, IsRequired = false, Name = @"summary", DataFormat = DataFormat.Default)]
        public string summary
        {
            get { return _summary; }
            set { _summary = value; }
        }

        /// <summary>
        /// Tag 16 is the first here past 15, so its key (16 &lt;&lt; 3 = 128) needs two varint
        /// bytes instead of one.
        /// </summary>
        [ProtoMember(16, IsRequired = false, Name = @"version", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint version
        {
            get { return _version; }
            set { _version = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
