/*
 * Request message that sends one chat message. A channel string and a ChatChannelType say where it
 * goes, the content travels as text in msg and as raw bytes in chatMessage, msgType labels it, and
 * shareInfo carries share data. Only rqData is required; the other six are optional fields 2 to 7,
 * and the reference-typed ones are left off the wire when null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqChat")]
    public class RqChat : IExtensible
    {
        private RqData _rqData;
        private string _channel;
        /// <summary>
        /// channel and channelType are separate fields, and nothing here checks that they agree.
        /// </summary>
        private ChatChannelType _channelType;
        /// <summary>
        /// Sent as a length-prefixed byte field, exactly as held. protobuf-net does not interpret
        /// the content, so whatever encoding fills it has to be undone by the receiver.
        /// </summary>
        private byte[] _chatMessage;
        private string _msg;
        private ChatMsgType _msgType;
        private ChatShareInfo _shareInfo;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"channel", DataFormat = DataFormat.Default)]
        public string channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"channelType", DataFormat = DataFormat.Default)]
        public ChatChannelType channelType
        {
            get { return _channelType; }
            set { _channelType = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"chatMessage", DataFormat = DataFormat.Default)]
        public byte[] chatMessage
        {
            get { return _chatMessage; }
            set { _chatMessage = value; }
        }

        [ProtoMember(5, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"msgType", DataFormat = DataFormat.Default)]
        public ChatMsgType msgType
        {
            get { return _msgType; }
            set { _msgType = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"shareInfo", DataFormat = DataFormat.Default)]
        public ChatShareInfo shareInfo
        {
            get { return _shareInfo; }
            set { _shareInfo = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
