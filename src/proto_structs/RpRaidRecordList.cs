/*
 * Protobuf-net message returning an optional RpData and a repeated list of RaidRecord messages at
 * tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpRaidRecordList")]
    public class RpRaidRecordList : IExtensible
    {
        private RpData _rpData;
        private readonly List<RaidRecord> _recList = new List<RaidRecord>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// Get-only and never null; each RaidRecord is one tag-2 entry, written in list order, and
        /// reading appends to whatever the list already holds.
        /// </summary>
        [ProtoMember(2, Name = @"recList", DataFormat = DataFormat.Default)]
        public List<RaidRecord> recList
        {
            get { return _recList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
