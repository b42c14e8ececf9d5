/*
 * Defines a protobuf-net message that pairs an optional RpData at tag 1 with a repeated list of
 * RankActivityInfo entries at tag 2. Unknown fields survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpRkActivityShow")]
    public class RpRkActivityShow : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Readonly and created up front. Reading appends entries, so an empty list on the wire
        /// leaves it empty rather than null.
        /// </summary>
        private readonly List<RankActivityInfo> _info = new List<RankActivityInfo>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"info", DataFormat = DataFormat.Default)]
        public List<RankActivityInfo> info
        {
            get { return _info; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
