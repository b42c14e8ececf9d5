/*
 * Request contract pairing the RqData header with a tileId string in field 2, which protobuf-net
 * reads and writes through plain property wrappers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqFFortressDetails")]
    public class RqFFortressDetails : IExtensible
    {
        private RqData _rqData;
        private string _tileId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// tileId is skipped on the wire when null, and an empty string is still sent as a
        /// zero-length field.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"tileId", DataFormat = DataFormat.Default)]
        public string tileId
        {
            get { return _tileId; }
            set { _tileId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
