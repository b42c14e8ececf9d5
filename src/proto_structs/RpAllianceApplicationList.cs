/*
 * Pairs an RpData with the alliance applications it carries as a two-field protobuf message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpAllianceApplicationList")]
    public class RpAllianceApplicationList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// The list is read-only and created once, and protobuf-net appends each decoded
        /// application to it. An empty list means none were sent, and reading again into the same
        /// object adds to its entries instead of replacing them.
        /// </summary>
        private readonly List<AllianceApplication> _applicationList = new List<AllianceApplication>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"applicationList", DataFormat = DataFormat.Default)]
        public List<AllianceApplication> applicationList
        {
            get { return _applicationList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
