/*
 * Protobuf-net message carrying the shared rpData field and a list of EquipmentFragment entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpEquipmentFragmentList")]
    public class RpEquipmentFragmentList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Readonly and pre-created, so fragmentList is never null and cannot be swapped.
        /// Protobuf-net adds each decoded field-2 element to it, and an empty list writes nothing.
        /// </summary>
        private readonly List<EquipmentFragment> _fragmentList = new List<EquipmentFragment>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"fragmentList", DataFormat = DataFormat.Default)]
        public List<EquipmentFragment> fragmentList
        {
            get { return _fragmentList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
