/*
 * Request message that holds the shared rqData block and a single string id, each written under
 * its own required tag.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqInstantJob")]
    public class RqInstantJob : IExtensible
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

        /// <summary>
        /// Key byte 0x12 (tag 2, length-delimited) comes before the id's byte length and its UTF-8
        /// content.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
