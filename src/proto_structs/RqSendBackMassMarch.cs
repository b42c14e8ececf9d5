/*
 * Defines the protobuf-net contract RqSendBackMassMarch, which carries an RqData value plus two
 * march identifier strings: marchId in field 2 and slaveMarchId in field 3. All three fields are
 * required, so each one is written on every serialization. A peer reads them by field number, not
 * by property name.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"RqSendBackMassMarch")]
    public partial class RqSendBackMassMarch : ProtoBuf.IExtensible
    {
        public RqSendBackMassMarch()
        {
        }

        private RqData _rqData;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        private string _marchId;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"marchId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string marchId
        {
            get { return _marchId; }
            set { _marchId = value; }
        }

        private string _slaveMarchId;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"slaveMarchId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string slaveMarchId
        {
            get { return _slaveMarchId; }
            set { _slaveMarchId = value; }
        }
        /// <summary>
        /// Holds fields from the wire that this contract does not declare. It stays null until
        /// GetExtensionObject is called with createIfMissing set.
        /// </summary>
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
