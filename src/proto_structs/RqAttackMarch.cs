/*
 * Describes a march for protobuf-net at tags 1 to 8. It holds an RqData message, a start point
 * (fromX, fromY), a marchTeamId, a MarchStartPositionType, a signed siegeCount and an end point
 * (toX, toY). All coordinates are unsigned, so no point can be negative.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqAttackMarch")]
    public class RqAttackMarch : IExtensible
    {
        private RqData _rqData;
        /// <summary>
        /// A coordinate equal to 0 matches its DefaultValue and is skipped. For example, a march
        /// from (0, 5) to (12, 0) writes only fromY = 5 and toX = 12, and the reader restores the
        /// two zeros from the defaults.
        /// </summary>
        private uint _fromX = default(uint);
        private uint _fromY = default(uint);
        private string _marchTeamId;
        private MarchStartPositionType _positionType;
        /// <summary>
        /// The only signed field. Under TwosComplement a negative siegeCount is a ten-byte varint,
        /// and 0 is omitted.
        /// </summary>
        private int _siegeCount = default(int);
        private uint _toX = default(uint);
        private uint _toY = default(uint);
        private IExtension extensionObject;

        /// <summary>
        /// The only field the contract marks required, so it should be set before the march is
        /// serialized.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"fromX", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint fromX
        {
            get { return _fromX; }
            set { _fromX = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"fromY", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint fromY
        {
            get { return _fromY; }
            set { _fromY = value; }
        }

        [ProtoMember(4, IsRequired = false, Name = @"marchTeamId", DataFormat = DataFormat.Default)]
        public string marchTeamId
        {
            get { return _marchTeamId; }
            set { _marchTeamId = value; }
        }

        /// <summary>
        /// Written as the varint of the enum's underlying value. This class does not check it
        /// against the coordinates.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"positionType", DataFormat = DataFormat.Default)]
        public MarchStartPositionType positionType
        {
            get { return _positionType; }
            set { _positionType = value; }
        }

        [ProtoMember(6, IsRequired = false, Name = @"siegeCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int siegeCount
        {
            get { return _siegeCount; }
            set { _siegeCount = value; }
        }

        [ProtoMember(7, IsRequired = false, Name = @"toX", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint toX
        {
            get { return _toX; }
            set { _toX = value; }
        }

        [ProtoMember(8, IsRequired = false, Name = @"toY", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint toY
        {
            get { return _toY; }
            set { _toY = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
