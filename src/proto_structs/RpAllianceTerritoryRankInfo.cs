/*
 * Protobuf-net message that carries an optional RpData at tag 1 and two flags: canClaim at tag 2
 * and claimed at tag 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpAllianceTerritoryRankInfo")]
    public class RpAllianceTerritoryRankInfo : IExtensible
    {
        private RpData _rpData;
        private bool _canClaim = default(bool);
        private bool _claimed = default(bool);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// Both flags default to false, and false is not written. A reader therefore cannot tell an
        /// explicit false from an absent field. A true flag costs two bytes: one for the tag and
        /// one for the varint value.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"canClaim", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool canClaim
        {
            get { return _canClaim; }
            set { _canClaim = value; }
        }

        /// <summary>
        /// The class sets and reads claimed independently of canClaim, so any relation between the
        /// two flags is left to the code that fills them.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"claimed", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool claimed
        {
            get { return _claimed; }
            set { _claimed = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
