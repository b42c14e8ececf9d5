/*
 * Protobuf-net message carrying the shared rpData field and a list of Equipment entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpEquipmentList")]
    public class RpEquipmentList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Created with the object and exposed without a setter, so equipmentList is never null.
        /// Reading appends decoded elements in wire order, and writing emits one length-prefixed
        /// record per element.
        /// </summary>
        private readonly List<Equipment> _equipmentList = new List<Equipment>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"equipmentList", DataFormat = DataFormat.Default)]
        public List<Equipment> equipmentList
        {
            get { return _equipmentList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
