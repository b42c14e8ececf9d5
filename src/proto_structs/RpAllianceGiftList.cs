/*
 * Pairs an RpData with a list of alliance gifts as a protobuf message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpAllianceGiftList")]
    public class RpAllianceGiftList : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// The list is read-only and created with the object, so it is never null. Protobuf-net
        /// adds decoded gifts to it, and callers should add or clear entries instead of replacing
        /// it.
        /// </summary>
        private readonly List<AllianceGift> _giftList = new List<AllianceGift>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, Name = @"giftList", DataFormat = DataFormat.Default)]
        public List<AllianceGift> giftList
        {
            get { return _giftList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
