/*
 * Defines a protobuf-net message pairing an optional RpData at tag 1 with any number of Research
 * entries at tag 2. Unknown fields survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpResearchList")]
    public class RpResearchList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Exposed without a setter, so it is filled through Add. Merging more data into an
        /// existing instance appends to the list instead of replacing it.
        /// </summary>
        private readonly List<Research> _researchList = new List<Research>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"researchList", DataFormat = DataFormat.Default)]
        public List<Research> researchList
        {
            get { return _researchList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
