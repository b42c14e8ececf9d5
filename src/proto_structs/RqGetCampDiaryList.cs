/*
 * Protobuf-net request message with the always-written field 1 and an optional page number at
 * field 2, encoded as a plain varint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqGetCampDiaryList")]
    public class RqGetCampDiaryList : IExtensible
    {
        private RqData _rqData;
        private uint _page = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// Because DefaultValue is zero, page 0 is never written and a missing field reads back as
        /// 0; page 5 goes out as a tag byte plus one value byte.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"page", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint page
        {
            get { return _page; }
            set { _page = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
