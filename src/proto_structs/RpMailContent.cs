/*
 * Carries one MailContent sub-message and a reportNotificationId string with the rpData block as
 * protobuf-net fields 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpMailContent")]
    public class RpMailContent : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Null unless it is set or read from field 2. A null value writes nothing.
        /// </summary>
        private MailContent _mailContent;
        private string _reportNotificationId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"mailContent", DataFormat = DataFormat.Default)]
        public MailContent mailContent
        {
            get { return _mailContent; }
            set { _mailContent = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"reportNotificationId", DataFormat = DataFormat.Default)]
        public string reportNotificationId
        {
            // Length-prefixed string, left off when null, so a message without field 3 yields null
            // here.
            get { return _reportNotificationId; }
            set { _reportNotificationId = value; }
        }

        /// <summary>
        /// Lets fields this contract does not map round-trip through extensionObject.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
