/*
 * Protobuf-net request with the RqData header, a lastId string and a tileId string in fields 1 to
 * 3. The properties only wrap their backing fields, and the serializer handles the encoding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqFFortressLogList")]
    public class RqFFortressLogList : IExtensible
    {
        private RqData _rqData;
        private string _lastId;
        private string _tileId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// lastId is optional: leaving it null omits field 2, and the reader then sees null.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"lastId", DataFormat = DataFormat.Default)]
        public string lastId
        {
            get { return _lastId; }
            set { _lastId = value; }
        }

        /// <summary>
        /// tileId sits at field 3 even though it is declared after lastId. Only the field number
        /// decides where it goes on the wire, so reordering the properties would not change the
        /// encoding.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"tileId", DataFormat = DataFormat.Default)]
        public string tileId
        {
            get { return _tileId; }
            set { _tileId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
