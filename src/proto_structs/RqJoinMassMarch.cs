/*
 * Request message that names a march and a march team and gives a start position. It sends rqData,
 * marchId and marchTeamId under tags 1 to 3, then fromX, fromY and positionType under tags 6 to 8.
 * Tags 4 and 5 are not declared, so any fields with those tags that arrive go to the extension
 * store instead of a property.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqJoinMassMarch")]
    public class RqJoinMassMarch : IExtensible
    {
        private RqData _rqData;
        private string _marchId;
        private string _marchTeamId;
        private uint _fromX;
        private uint _fromY;
        private MarchStartPositionType _positionType;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        [ProtoMember(2, IsRequired = true, Name = @"marchId", DataFormat = DataFormat.Default)]
        public string marchId
        {
            get { return _marchId; }
            set { _marchId = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"marchTeamId", DataFormat = DataFormat.Default)]
        public string marchTeamId
        {
            get { return _marchTeamId; }
            set { _marchTeamId = value; }
        }

        /// <summary>
        /// Coordinates are plain unsigned varints, so fromX 1000 is sent as key 0x30 followed by
        /// 0xE8 0x07.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"fromX", DataFormat = DataFormat.TwosComplement)]
        public uint fromX
        {
            get { return _fromX; }
            set { _fromX = value; }
        }

        [ProtoMember(7, IsRequired = true, Name = @"fromY", DataFormat = DataFormat.TwosComplement)]
        public uint fromY
        {
            get { return _fromY; }
            set { _fromY = value; }
        }

        /// <summary>
        /// The MarchStartPositionType value is written as a varint under tag 8, and because it is
        /// required it appears even at its zero value.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name = @"positionType", DataFormat = DataFormat.TwosComplement)]
        public MarchStartPositionType positionType
        {
            get { return _positionType; }
            set { _positionType = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
