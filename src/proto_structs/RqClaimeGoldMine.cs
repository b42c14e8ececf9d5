/*
 * Request message that pairs the common rqData block (tag 1) with a string id (tag 2);
 * protobuf-net writes both as required, length-delimited fields.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqClaimeGoldMine")]
    public class RqClaimeGoldMine : IExtensible
    {
        private RqData _rqData;
        private string _id;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// When createIfMissing is true, this creates the store that holds fields with unknown
        /// tags, so data the contract does not declare survives a read and re-write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
