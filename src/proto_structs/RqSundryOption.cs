/*
 * Protobuf-net request message with the always-written field 1, an optional exInfo string at field
 * 2, and a 64-bit ptype at field 3 sent as a plain varint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqSundryOption")]
    public class RqSundryOption : IExtensible
    {
        private RqData _rqData;
        private string _exInfo;
        private long _ptype = default(long);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"exInfo", DataFormat = DataFormat.Default)]
        public string exInfo
        {
            get { return _exInfo; }
            set { _exInfo = value; }
        }

        /// <summary>
        /// A ptype of 0 is not written because of the zero default. Negative values are
        /// sign-extended to ten bytes, and positive ones take one byte per seven bits.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"ptype", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long ptype
        {
            get { return _ptype; }
            set { _ptype = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
