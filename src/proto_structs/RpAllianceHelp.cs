/*
 * Pairs an RpData with a help count as a two-field protobuf message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpAllianceHelp")]
    public class RpAllianceHelp : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// This is an unsigned count written as a varint. Zero may be omitted because of
        /// DefaultValue and an absent field reads as zero, so no helps and an unset count are the
        /// same after a read.
        /// </summary>
        private uint _helpCount = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"helpCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint helpCount
        {
            get { return _helpCount; }
            set { _helpCount = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
