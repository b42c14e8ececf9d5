/*
 * Protobuf-net request message carrying the always-written field 1 and two optional strings,
 * content at field 2 and subject at field 3, each written only when not null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqSendCampLeaderMail")]
    public class RqSendCampLeaderMail : IExtensible
    {
        private RqData _rqData;
        private string _content;
        private string _subject;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"content", DataFormat = DataFormat.Default)]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }

        /// <summary>
        /// Member order in the class does not matter, because protobuf-net writes members by tag;
        /// subject at 3 therefore follows content at 2.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"subject", DataFormat = DataFormat.Default)]
        public string subject
        {
            get { return _subject; }
            set { _subject = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
