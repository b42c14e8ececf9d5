/*
 * Protobuf-net request message with two members, both marked required: field 1 and the cdkey
 * string at field 2.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    /// <summary>
    /// The gift code typed in the settings, sent as H_GET_USE_CDKEY; RpUseCDKey answers it.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RqUseCDKey")]
    public class RqUseCDKey : IExtensible
    {
        private RqData _rqData;
        private string _cdkey;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// Marked required, so protobuf-net writes cdkey on every serialize; an empty string still
        /// goes out as a zero-length field 2.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"cdkey", DataFormat = DataFormat.Default)]
        public string cdkey
        {
            get { return _cdkey; }
            set { _cdkey = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
