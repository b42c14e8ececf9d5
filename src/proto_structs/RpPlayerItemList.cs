/*
 * Protobuf-net message returning an optional RpData and a repeated list of PlayerItem messages at
 * tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpPlayerItemList")]
    public class RpPlayerItemList : IExtensible
    {
        private RpData _rpData;
        private readonly List<PlayerItem> _itemList = new List<PlayerItem>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// Readonly and never null; each PlayerItem is written as its own tag-2 entry, and reading
        /// appends to whatever the list already holds, so clear an instance before reusing it.
        /// </summary>
        [ProtoMember(2, Name = @"itemList", DataFormat = DataFormat.Default)]
        public List<PlayerItem> itemList
        {
            get { return _itemList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
