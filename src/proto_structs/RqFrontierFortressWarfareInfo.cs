/*
 * Protobuf-net request message with a field 1 that is always written and a repeated list of uint
 * values at field 2. Wire fields the class does not declare are kept so they survive a read-write
 * round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqFrontierFortressWarfareInfo")]
    public class RqFrontierFortressWarfareInfo : IExtensible
    {
        private RqData _rqData;
        /// <summary>
        /// Read-only and built up front, so protobuf-net appends decoded elements into this list.
        /// Each element is its own field-2 record, and an empty list writes nothing.
        /// </summary>
        private readonly List<uint> _blockid = new List<uint>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, Name = @"blockid", DataFormat = DataFormat.TwosComplement)]
        public List<uint> blockid
        {
            get { return _blockid; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
