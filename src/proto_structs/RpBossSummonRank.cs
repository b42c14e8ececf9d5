/*
 * Protobuf-net message carrying the shared rpData field and a list of RpPlayerRankInfo entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpBossSummonRank")]
    public class RpBossSummonRank : IExtensible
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
        /// Entries go on the wire in list order. Deserialization appends to this pre-created
        /// instance, so reading into an object that already holds entries adds to them.
        /// </summary>
        [ProtoMember(2, Name = @"rankList", DataFormat = DataFormat.Default)]
        public List<RpPlayerRankInfo> rankList { get; } = new List<RpPlayerRankInfo>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
