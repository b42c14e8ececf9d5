/*
 * Carries a repeated list of MarchInfo messages after an RpData message at tag 1, serialized by
 * protobuf-net.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpUpdateMarchesInBlock")]
    public class RpUpdateMarchesInBlock : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Exists from construction and is exposed only through a getter, so it is never null.
        /// Reading appends each MarchInfo in wire order, and an empty list writes nothing.
        /// </summary>
        private readonly List<MarchInfo> _marchList = new List<MarchInfo>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"marchList", DataFormat = DataFormat.Default)]
        public List<MarchInfo> marchList
        {
            get { return _marchList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
