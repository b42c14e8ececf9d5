/*
 * Holds a building request for protobuf-net: an RqData message, buildingId and cityId strings, a
 * signed cityPosition and an unsigned slot, at tags 1 to 5.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqBuilding")]
    public class RqBuilding : IExtensible
    {
        private RqData _rqData;
        private string _buildingId;
        private string _cityId;
        private int _cityPosition = default(int);
        private uint _slot = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// Both strings may be null, which leaves them off the wire; nothing here requires either
        /// one.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"buildingId", DataFormat = DataFormat.Default)]
        public string buildingId
        {
            get { return _buildingId; }
            set { _buildingId = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"cityId", DataFormat = DataFormat.Default)]
        public string cityId
        {
            get { return _cityId; }
            set { _cityId = value; }
        }

        /// <summary>
        /// Signed, unlike slot. A negative position under TwosComplement becomes a ten-byte varint,
        /// while 0 matches the DefaultValue and is omitted.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"cityPosition", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cityPosition
        {
            get { return _cityPosition; }
            set { _cityPosition = value; }
        }

        /// <summary>
        /// Slot 0 is omitted and read back from the DefaultValue, so an absent slot and slot 0
        /// cannot be told apart.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"slot", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint slot
        {
            get { return _slot; }
            set { _slot = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
