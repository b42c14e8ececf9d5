/*
 * Request message listing map blocks: rqData plus a list of block ids and a list of
 * BlockUpdateTime entries. Each entry pairs a block id with a last-update stamp. Both lists are
 * repeated fields, and each blocks element is written as a length-delimited sub-message.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqMap")]
    public class RqMap : IExtensible
    {
        private RqData _rqData;
        /// <summary>
        /// The lists are created once and exposed without setters, and protobuf-net fills them by
        /// adding items. As a result they are never null, and reading into an instance that already
        /// holds items appends to those items.
        /// </summary>
        private readonly List<uint> _blockIds = new List<uint>();
        private readonly List<BlockUpdateTime> _blocks = new List<BlockUpdateTime>();
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// This field is neither packed nor required: an empty list writes nothing, and each id is
        /// sent as its own key 0x10 followed by a varint.
        /// </summary>
        [ProtoMember(2, Name = @"blockIds", DataFormat = DataFormat.TwosComplement)]
        public List<uint> blockIds
        {
            get { return _blockIds; }
        }

        [ProtoMember(3, Name = @"blocks", DataFormat = DataFormat.Default)]
        public List<BlockUpdateTime> blocks
        {
            get { return _blocks; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"BlockUpdateTime")]
    public class BlockUpdateTime : IExtensible
    {
        private uint _blockId;
        private long _lastUpdatedAt;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name = @"blockId", DataFormat = DataFormat.TwosComplement)]
        public uint blockId
        {
            get { return _blockId; }
            set { _blockId = value; }
        }

        /// <summary>
        /// A long written as a plain varint: positive stamps take up to nine bytes, and negative
        /// ones always take ten.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"lastUpdatedAt", DataFormat = DataFormat.TwosComplement)]
        public long lastUpdatedAt
        {
            get { return _lastUpdatedAt; }
            set { _lastUpdatedAt = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
