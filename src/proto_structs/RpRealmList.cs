/*
 * Defines a protobuf-net message that pairs an optional RpData at tag 1 with a repeated list of
 * Realm entries at tag 2. Unknown fields survive a read and rewrite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpRealmList")]
    public class RpRealmList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// This field is readonly and created up front, so it is never null. Reading appends each
        /// incoming entry in wire order, and an empty list writes nothing.
        /// </summary>
        private readonly List<Realm> _realmList = new List<Realm>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"realmList", DataFormat = DataFormat.Default)]
        public List<Realm> realmList
        {
            get { return _realmList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
