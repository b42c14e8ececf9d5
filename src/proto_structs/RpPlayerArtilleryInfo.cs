/*
 * Protobuf-net message with an optional RpData, a CapitalBuildingId at tag 2, a matchTeamId
 * string, an unsigned nextUseTime and a taken flag. Members equal to their DefaultValue and null
 * references are skipped on write, so a new instance serializes only what the caller changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpPlayerArtilleryInfo")]
    public class RpPlayerArtilleryInfo : IExtensible
    {
        private RpData _rpData;
        private CapitalBuildingId _bid;
        private string _matchTeamId;
        private ulong _nextUseTime = default(ulong);
        private bool _taken = default(bool);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"bid", DataFormat = DataFormat.Default)]
        public CapitalBuildingId bid
        {
            get { return _bid; }
            set { _bid = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"matchTeamId", DataFormat = DataFormat.Default)]
        public string matchTeamId
        {
            get { return _matchTeamId; }
            set { _matchTeamId = value; }
        }

        /// <summary>
        /// Plain ulong varint; 0 is never sent, so after reading it stands both for zero and for a
        /// missing value.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"nextUseTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong nextUseTime
        {
            get { return _nextUseTime; }
            set { _nextUseTime = value; }
        }

        /// <summary>
        /// Only true is ever written, as tag byte 0x28 then 0x01; false matches the default and is
        /// omitted.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"taken", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool taken
        {
            get { return _taken; }
            set { _taken = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
