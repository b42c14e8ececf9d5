/*
 * Protobuf-net message that pairs an optional RpData at tag 1 with a repeated AllianceTerritory
 * list at tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpAllianceTerritoryList")]
    public class RpAllianceTerritoryList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// The list is never null and never replaced. Entries read from the wire are appended, and
        /// an empty list writes nothing, so an empty list and an absent field look the same to a
        /// reader.
        /// </summary>
        private readonly List<AllianceTerritory> _territoryList = new List<AllianceTerritory>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"territoryList", DataFormat = DataFormat.Default)]
        public List<AllianceTerritory> territoryList
        {
            get { return _territoryList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
