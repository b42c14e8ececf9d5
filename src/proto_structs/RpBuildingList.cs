/*
 * Protobuf-net message carrying the shared rpData field and a list of Building entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpBuildingList")]
    public class RpBuildingList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Readonly and pre-created, so buildingList is never null. Each element is written as its
        /// own length-prefixed field-2 record, and reading appends them in wire order.
        /// </summary>
        private readonly List<Building> _buildingList = new List<Building>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"buildingList", DataFormat = DataFormat.Default)]
        public List<Building> buildingList
        {
            get { return _buildingList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
