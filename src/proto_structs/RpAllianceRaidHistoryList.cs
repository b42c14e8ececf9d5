/*
 * Protobuf-net message for one page of AllianceRaidHistory entries. It holds RpData at tag 1, page
 * and totalPage at tags 2 and 3, and the entries as repeated tag 4. Nothing here ties page to
 * totalPage or to the list length, so each is filled on its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpAllianceRaidHistoryList")]
    public class RpAllianceRaidHistoryList : IExtensible
    {
        private RpData _rpData;
        private uint _page = default(uint);
        private uint _totalPage = default(uint);
        /// <summary>
        /// The list is readonly and created up front, so the getter never returns null.
        /// Deserializing appends entries to it, so reading into an instance that already has
        /// entries adds to them rather than replacing them.
        /// </summary>
        private readonly List<AllianceRaidHistory> _historyList = new List<AllianceRaidHistory>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"page", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint page
        {
            get { return _page; }
            set { _page = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"totalPage", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint totalPage
        {
            get { return _totalPage; }
            set { _totalPage = value; }
        }

        [ProtoMember(4, Name = @"historyList", DataFormat = DataFormat.Default)]
        public List<AllianceRaidHistory> historyList
        {
            get { return _historyList; }
        }

        /// <summary>
        /// Tags this class does not declare are kept in extensionObject and written back when the
        /// object is serialized again. With createIfMissing false, the result is null until such
        /// data exists.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
