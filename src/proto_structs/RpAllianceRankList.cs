/*
 * Protobuf-net message that holds an optional RpData at tag 1, a signed rank at tag 2 and a
 * repeated AllianceRankInfo list at tag 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpAllianceRankList")]
    public class RpAllianceRankList : IExtensible
    {
        private RpData _rpData;
        private int _rank = default(int);
        private readonly List<AllianceRankInfo> _rankList = new List<AllianceRankInfo>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// The signed value is encoded as a plain varint rather than zigzag. A negative rank such
        /// as -1 is therefore sign-extended to 64 bits and takes ten bytes, while 0 is not written.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        /// <summary>
        /// The list is preallocated and get-only, and entries read from the wire are appended in
        /// the order they arrive.
        /// </summary>
        [ProtoMember(3, Name = @"rankList", DataFormat = DataFormat.Default)]
        public List<AllianceRankInfo> rankList
        {
            get { return _rankList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
