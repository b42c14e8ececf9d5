/*
 * Protobuf-net message that pairs an optional RpData at tag 1 with a repeated Announcement list at
 * tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpAnnouncementList")]
    public class RpAnnouncementList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// The list is created with the object and has no setter. Reading appends announcements in
        /// the order they arrive, and an empty list produces no tag 2 bytes on write.
        /// </summary>
        private readonly List<Announcement> _announcementList = new List<Announcement>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"announcementList", DataFormat = DataFormat.Default)]
        public List<Announcement> announcementList
        {
            get { return _announcementList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
