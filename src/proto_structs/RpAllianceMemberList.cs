/*
 * Carries an RpData, one page of alliance members and the page number as a protobuf message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpAllianceMemberList")]
    public class RpAllianceMemberList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// The list is read-only and created once, and protobuf-net appends decoded members to it.
        /// It is therefore never null and holds only what the message sent.
        /// </summary>
        private readonly List<AllianceMember> _memberList = new List<AllianceMember>();
        /// <summary>
        /// Page zero and an absent page are the same after a read, because DefaultValue zero lets
        /// the writer omit it and the reader falls back to zero.
        /// </summary>
        private uint _page = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"memberList", DataFormat = DataFormat.Default)]
        public List<AllianceMember> memberList
        {
            get { return _memberList; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"page", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint page
        {
            get { return _page; }
            set { _page = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
