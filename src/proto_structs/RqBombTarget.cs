/*
 * Holds an RqData message, an unsigned TargetX, TargetY point and a CapitalBuildingId at tags 1 to
 * 4 for protobuf-net.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqBombTarget")]
    public class RqBombTarget : IExtensible
    {
        private RqData _rqData;
        private uint _TargetX = default(uint);
        private uint _TargetY = default(uint);
        private CapitalBuildingId _bid;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// 0 equals the DefaultValue and is omitted. For example, a target of (0, 3) writes only
        /// tag 3 of the pair, and TargetX reads back as 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"TargetX", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint TargetX
        {
            get { return _TargetX; }
            set { _TargetX = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"TargetY", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint TargetY
        {
            get { return _TargetY; }
            set { _TargetY = value; }
        }

        /// <summary>
        /// bid has no DefaultValue attribute; at tag 4 it is encoded as the varint of the enum's
        /// underlying value.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"bid", DataFormat = DataFormat.Default)]
        public CapitalBuildingId bid
        {
            get { return _bid; }
            set { _bid = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
