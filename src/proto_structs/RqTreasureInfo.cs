/*
 * Protobuf-net request message carrying the always-written field 1, an optional rpData at field 2,
 * and a pair of unsigned values, x and y, at fields 3 and 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqTreasureInfo")]
    public class RqTreasureInfo : IExtensible
    {
        private RqData _rqData;
        private RpData _rpData;
        private uint _x = default(uint);
        private uint _y = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// Optional, so a null rpData is left off the wire, and a message without field 2 decodes
        /// with rpData null.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        /// <summary>
        /// x and y each have a zero default, so a pair such as (0, 7) sends only field 4, and x
        /// reads back as 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint x
        {
            get { return _x; }
            set { _x = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint y
        {
            get { return _y; }
            set { _y = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
