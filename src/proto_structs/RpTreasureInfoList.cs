/*
 * Carries a repeated list of TreasureInfo messages after an RpData message at tag 1, serialized by
 * protobuf-net.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpTreasureInfoList")]
    public class RpTreasureInfoList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Built once with the object and never replaced, so callers fill it in place. Reading
        /// appends entries in wire order, and an empty list writes no tag 2.
        /// </summary>
        private readonly List<TreasureInfo> _list = new List<TreasureInfo>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"list", DataFormat = DataFormat.Default)]
        public List<TreasureInfo> list
        {
            get { return _list; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
