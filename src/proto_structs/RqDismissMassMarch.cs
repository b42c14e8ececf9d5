/*
 * Protobuf-net request holding the RqData header and a marchId string in field 2, with properties
 * that only store what is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqDismissMassMarch")]
    public class RqDismissMassMarch : IExtensible
    {
        private RqData _rqData;
        private string _marchId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// marchId is optional: a null value leaves field 2 out, and any other string is written
        /// length-prefixed.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"marchId", DataFormat = DataFormat.Default)]
        public string marchId
        {
            get { return _marchId; }
            set { _marchId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
