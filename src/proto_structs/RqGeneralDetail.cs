/*
 * Protobuf-net request message holding the always-written field 1 and an optional detailId string
 * at field 2, with unknown incoming fields preserved through the extension store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqGeneralDetail")]
    public class RqGeneralDetail : IExtensible
    {
        private RqData _rqData;
        private string _detailId;
        /// <summary>
        /// Stays null until protobuf-net meets an unknown field or GetExtensionObject is called
        /// with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"detailId", DataFormat = DataFormat.Default)]
        public string detailId
        {
            get { return _detailId; }
            set { _detailId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
