/*
 * Request message about the destroy debuff on cid, sent with the required rqData header as
 * protobuf fields 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqCityDestroyDebuff")]
    public class RqCityDestroyDebuff : IExtensible
    {
        private RqData _rqData;
        private string _cid;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// Only rqData is marked required, so a request with no cid still serializes and parses,
        /// and cid then reads as null.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"cid", DataFormat = DataFormat.Default)]
        public string cid
        {
            get { return _cid; }
            set { _cid = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
