/*
 * Carries a uint pos and the rpData block as protobuf-net fields 2 and 1. Unlisted fields are kept
 * in extensionObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpGetProperPos")]
    public class RpGetProperPos : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Varint-encoded and omitted while 0, so a pos of 0 and a missing field read the same. A
        /// pos of 5 takes one byte, and 200 takes two.
        /// </summary>
        private uint _pos = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
