/*
 * Protobuf-net message with an optional RpData at tag 1, an info string at tag 2, a signed rank at
 * tag 3 and a repeated RpPlayerRankInfo list at tag 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpArenaRankList")]
    public class RpArenaRankList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// No default is declared, so info is null when tag 2 is absent and is omitted on write
        /// while null.
        /// </summary>
        private string _info;
        private int _rank = default(int);
        private readonly List<RpPlayerRankInfo> _rankList = new List<RpPlayerRankInfo>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = DataFormat.Default)]
        public string info
        {
            get { return _info; }
            set { _info = value; }
        }

        /// <summary>
        /// rank is encoded as a plain varint, not zigzag. A value of -1 therefore becomes a
        /// ten-byte sign-extended varint, and 0 is not sent.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        /// <summary>
        /// The list has no setter. Entries are appended on read, and each one is written as a
        /// separate tag 4 field in list order.
        /// </summary>
        [ProtoMember(4, Name = @"rankList", DataFormat = DataFormat.Default)]
        public List<RpPlayerRankInfo> rankList
        {
            get { return _rankList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
