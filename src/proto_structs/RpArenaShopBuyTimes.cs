/*
 * Protobuf-net message that pairs an optional RpData at tag 1 with a repeated ArenaShopRecord list
 * at tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpArenaShopBuyTimes")]
    public class RpArenaShopBuyTimes : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// The list is created with the object and has no setter. Deserializing appends every tag 2
        /// entry in wire order, keeping any duplicates.
        /// </summary>
        private readonly List<ArenaShopRecord> _records = new List<ArenaShopRecord>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"records", DataFormat = DataFormat.Default)]
        public List<ArenaShopRecord> records
        {
            get { return _records; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
