/*
 * Request message describing a march from a start point to a target point for a given march team.
 * It carries rqData, the target toX and toY (tags 2 and 3), the start fromX and fromY (tags 4 and
 * 5), marchTeamId and a MarchStartPositionType, all required. Its fields and tags are the same as
 * those of RqReinforceMarch, but the two remain separate contracts.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqMiningMarch")]
    public class RqMiningMarch : IExtensible
    {
        private RqData _rqData;
        private uint _toX;
        private uint _toY;
        private uint _fromX;
        private uint _fromY;
        private string _marchTeamId;
        private MarchStartPositionType _positionType;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// Target and start coordinates are unsigned varints, so toX 200 is written as key 0x10
        /// followed by 0xC8 0x01.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"toX", DataFormat = DataFormat.TwosComplement)]
        public uint toX
        {
            get { return _toX; }
            set { _toX = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"toY", DataFormat = DataFormat.TwosComplement)]
        public uint toY
        {
            get { return _toY; }
            set { _toY = value; }
        }

        [ProtoMember(4, IsRequired = true, Name = @"fromX", DataFormat = DataFormat.TwosComplement)]
        public uint fromX
        {
            get { return _fromX; }
            set { _fromX = value; }
        }

        [ProtoMember(5, IsRequired = true, Name = @"fromY", DataFormat = DataFormat.TwosComplement)]
        public uint fromY
        {
            get { return _fromY; }
            set { _fromY = value; }
        }

        [ProtoMember(6, IsRequired = true, Name = @"marchTeamId", DataFormat = DataFormat.Default)]
        public string marchTeamId
        {
            get { return _marchTeamId; }
            set { _marchTeamId = value; }
        }

        /// <summary>
        /// positionType is the last field, at tag 7, and the enum value is written as a varint.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name = @"positionType", DataFormat = DataFormat.TwosComplement)]
        public MarchStartPositionType positionType
        {
            get { return _positionType; }
            set { _positionType = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
