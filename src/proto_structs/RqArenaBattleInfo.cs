/*
 * Holds an RqData message at tag 1 and an id string at tag 2 for protobuf-net.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqArenaBattleInfo")]
    public class RqArenaBattleInfo : IExtensible
    {
        private RqData _rqData;
        private string _id;
        private IExtension extensionObject;

        /// <summary>
        /// Marked required in the contract, unlike id, so it should be set before serializing. id
        /// may be null and is then left out.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
