/*
 * Protobuf-net message carrying the shared rpData field and a repeated Battle field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpBattleList")]
    public class RpBattleList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Readonly and created up front, so battleList is never null. Protobuf-net fills it
        /// through the getter by adding each decoded element, and an empty list writes nothing for
        /// field 2.
        /// </summary>
        private readonly List<Battle> _battleList = new List<Battle>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"battleList", DataFormat = DataFormat.Default)]
        public List<Battle> battleList
        {
            get { return _battleList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
