/*
 * Protobuf-net message that combines an optional RpData (tag 1), an allianceId string (tag 2), an
 * unsigned 64-bit appliedTime (tag 3) and an isDirectlyJoin flag (tag 4). Each field is optional
 * and is written only when it differs from its default or is non-null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpApplyAlliance")]
    public class RpApplyAlliance : IExtensible
    {
        private RpData _rpData;
        private string _allianceId;
        private ulong _appliedTime = default(ulong);
        private bool _isDirectlyJoin = default(bool);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// No default is declared for this string, so it stays null when tag 2 is absent and is not
        /// written while null.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"allianceId", DataFormat = DataFormat.Default)]
        public string allianceId
        {
            get { return _allianceId; }
            set { _allianceId = value; }
        }

        /// <summary>
        /// Zero is the declared default and is omitted on write. Any other value goes out as an
        /// unsigned varint of up to ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"appliedTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong appliedTime
        {
            get { return _appliedTime; }
            set { _appliedTime = value; }
        }

        /// <summary>
        /// false is skipped on write, so only a true flag appears on the wire.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"isDirectlyJoin", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isDirectlyJoin
        {
            get { return _isDirectlyJoin; }
            set { _isDirectlyJoin = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
