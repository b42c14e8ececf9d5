/*
 * Carries a page of alliances as a protobuf message: an RpData, the alliances, a page number and a
 * list type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpAllianceList")]
    public class RpAllianceList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// The list is read-only and filled in place, by protobuf-net on read and by callers with
        /// Add. Its length is whatever was sent, because the class sets no page size.
        /// </summary>
        private readonly List<AllianceInfo> _allianceList = new List<AllianceInfo>();
        /// <summary>
        /// This is an unsigned page number. Page zero may be left off the wire and reads back as
        /// zero when absent.
        /// </summary>
        private uint _page = default(uint);
        /// <summary>
        /// It has no DefaultValue, so the list type starts at the enum's zero value.
        /// </summary>
        private AllianceListType _type;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"allianceList", DataFormat = DataFormat.Default)]
        public List<AllianceInfo> allianceList
        {
            get { return _allianceList; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"page", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint page
        {
            get { return _page; }
            set { _page = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"type", DataFormat = DataFormat.Default)]
        public AllianceListType type
        {
            get { return _type; }
            set { _type = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
