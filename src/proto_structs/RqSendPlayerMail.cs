/*
 * Defines the protobuf-net contract RqSendPlayerMail: an RqData value in field 1, then four
 * required strings for the recipient's id and name, the subject and the content. protobuf-net
 * writes strings as length-prefixed UTF-8 in field-number order, so a subject of "Hi" costs one
 * tag byte, one length byte and two text bytes. Renumbering a field breaks decoding on the other
 * side even if the property names stay the same.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"RqSendPlayerMail")]
    public partial class RqSendPlayerMail : ProtoBuf.IExtensible
    {
        public RqSendPlayerMail()
        {
        }

        private RqData _rqData;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        private string _recipientId;
        /// <summary>
        /// The recipient is sent both by id and by name in separate fields, and nothing in this
        /// contract checks that the two agree.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"recipientId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string recipientId
        {
            get { return _recipientId; }
            set { _recipientId = value; }
        }

        private string _recipientName;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"recipientName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string recipientName
        {
            get { return _recipientName; }
            set { _recipientName = value; }
        }

        private string _subject;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"subject", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        private string _content;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
