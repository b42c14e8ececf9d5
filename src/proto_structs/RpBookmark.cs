/*
 * Protobuf-net message pairing the shared rpData field with a single Bookmark in field 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpBookmark")]
    public class RpBookmark : IExtensible
    {
        private RpData _rpData;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// Auto-property with a public setter. It stays null when field 2 is absent, and a null
        /// value is left off the wire when serializing.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"bookmark", DataFormat = DataFormat.Default)]
        public Bookmark bookmark { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
