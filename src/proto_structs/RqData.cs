/*
 * Header message embedded as field 1 in the request classes, holding a single unsigned seqNum that
 * protobuf-net reads and writes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqData")]
    public class RqData : IExtensible
    {
        private uint _seqNum = default(uint);
        private IExtension extensionObject;

        /// <summary>
        /// seqNum is a varint with DefaultValue 0, so a header whose seqNum is 0 serializes to no
        /// bytes at all, and a seqNum of 7 takes two bytes counting the tag.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"seqNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint seqNum
        {
            get { return _seqNum; }
            set { _seqNum = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
