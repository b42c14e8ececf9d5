/*
 * Protobuf-net message pairing an unsigned rank at tag 2 with a repeated list of PlayerLvRkAc
 * entries at tag 3, after the optional RpData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpPlayerLvRkAcInfo")]
    public class RpPlayerLvRkAcInfo : IExtensible
    {
        private RpData _rpData;
        private uint _rank = default(uint);
        private readonly List<PlayerLvRkAc> _rankList = new List<PlayerLvRkAc>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// A rank of 0 matches the DefaultValue and is never sent, so it reads back the same as a
        /// missing rank.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint rank
        {
            get { return _rank; }
            set { _rank = value; }
        }

        /// <summary>
        /// Get-only list filled by appending during reading; an empty list writes no tag-3 entries.
        /// </summary>
        [ProtoMember(3, Name = @"rankList", DataFormat = DataFormat.Default)]
        public List<PlayerLvRkAc> rankList
        {
            get { return _rankList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
