/*
 * Protobuf-net message carrying the shared rpData field and a list of Bookmark entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpBookmarkList")]
    public class RpBookmarkList : IExtensible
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
        /// Get-only and initialized inline, so the list is never null. Protobuf-net appends decoded
        /// entries to it rather than replacing it, and an empty list emits nothing.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"bookmarks", DataFormat = DataFormat.Default)]
        public List<Bookmark> bookmarks { get; } = new List<Bookmark>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
