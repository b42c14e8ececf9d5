/*
 * Groups the fortress units of one camp into a single protobuf-net message. The repeated units go
 * in field 1 and the camp's type goes in field 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"FFortressCamp")]
    public class FFortressCamp : IExtensible
    {
        /// <summary>
        /// The list is readonly and the property has no setter, so the deserializer fills this same
        /// instance in place. Reading into an existing object appends to any units it already
        /// holds.
        /// </summary>
        private readonly List<FFortressUnit> _units = new List<FFortressUnit>();
        private CampType _campType;
        private IExtension extensionObject;

        /// <summary>
        /// A repeated, unpacked field: each unit is written as its own length-prefixed entry under
        /// tag 1, and an empty list writes nothing.
        /// </summary>
        [ProtoMember(1, Name = @"units", DataFormat = DataFormat.Default)]
        public List<FFortressUnit> units
        {
            get { return _units; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"campType", DataFormat = DataFormat.Default)]
        public CampType campType
        {
            get { return _campType; }
            set { _campType = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
