/*
 * Protobuf-net message with an optional RpData at tag 1 and a repeated list of AllianceBuyRecord
 * at tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpAllianceWareBuyTimes")]
    public class RpAllianceWareBuyTimes : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// The list is get-only and preallocated, so callers add records instead of assigning a
        /// list. Deserializing appends each tag 2 entry in wire order and keeps duplicates.
        /// </summary>
        private readonly List<AllianceBuyRecord> _records = new List<AllianceBuyRecord>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"records", DataFormat = DataFormat.Default)]
        public List<AllianceBuyRecord> records
        {
            get { return _records; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
