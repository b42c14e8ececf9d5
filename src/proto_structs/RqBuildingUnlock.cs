/*
 * Holds an RqData message, a signed cityPosition and an unsigned slotId at tags 1 to 3 for
 * protobuf-net.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqBuildingUnlock")]
    public class RqBuildingUnlock : IExtensible
    {
        private RqData _rqData;
        private int _cityPosition = default(int);
        private uint _slotId = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// 0 is omitted as the DefaultValue. A negative cityPosition costs ten bytes as a
        /// TwosComplement varint.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"cityPosition", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cityPosition
        {
            get { return _cityPosition; }
            set { _cityPosition = value; }
        }

        /// <summary>
        /// slotId 0 is likewise omitted. A request for position 2, slot 0 writes tags 1 and 2 only,
        /// and slotId reads back as 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"slotId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint slotId
        {
            get { return _slotId; }
            set { _slotId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
