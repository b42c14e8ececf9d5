/*
 * Defines the protobuf-net contract RqSDkRegister, whose four fields are all required: an RqData
 * value, an SDKPlatform type, and the value and channel strings. Every field is written on each
 * serialization. Unknown fields read from the wire go to the extension store and are written again
 * when the object is serialized.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoBuf.ProtoContract(Name=@"RqSDkRegister")]
    public partial class RqSDkRegister : ProtoBuf.IExtensible
    {
        public RqSDkRegister()
        {
        }

        private RqData _rqData;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        private SDKPlatform _type;
        /// <summary>
        /// TwosComplement writes this member as a plain varint of its underlying integer value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public SDKPlatform type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _value;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }

        private string _channel;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string channel
        {
            get { return _channel; }
            set { _channel = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// The field is passed by ref, so the library creates the store at most once and keeps it
        /// in this instance.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
