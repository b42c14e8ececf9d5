/*
 * Defines the protobuf-net contract RqSwitchEquipmentState with four required fields: an RqData
 * value, two strings eqid and gid, and an isWearing flag. All four are written on every
 * serialization in field-number order. Unknown fields from the wire are kept in the extension
 * store.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"RqSwitchEquipmentState")]
    public partial class RqSwitchEquipmentState : ProtoBuf.IExtensible
    {
        public RqSwitchEquipmentState()
        {
        }
        private RqData _rqData;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        private string _eqid;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"eqid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string eqid
        {
            get { return _eqid; }
            set { _eqid = value;}
        }

        private string _gid;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"gid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string gid
        {
            get { return _gid; }
            set { _gid = value;}
        }

        private bool _isWearing;
        /// <summary>
        /// The bool is encoded as a one-byte varint. Because the field is required, false is sent
        /// as 0 rather than omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"isWearing", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isWearing
        {
            get { return _isWearing; }
            set { _isWearing = value;}
        }
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
