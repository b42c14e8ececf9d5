/*
 * Defines a protobuf-net message that sends an optional RpData at tag 1 and a repeated list of
 * ResBuilding entries at tag 2. Unknown fields are preserved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpResBuildingList")]
    public class RpResBuildingList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Readonly and initialized here, so callers never see null. An empty list produces no
        /// bytes at all for tag 2, and read entries are appended in wire order.
        /// </summary>
        private readonly List<ResBuilding> _resBuildingList = new List<ResBuilding>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"resBuildingList", DataFormat = DataFormat.Default)]
        public List<ResBuilding> resBuildingList
        {
            get { return _resBuildingList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
