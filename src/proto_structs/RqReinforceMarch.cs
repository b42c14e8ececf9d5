/*
 * Request message with the same field set and tag numbers as RqMiningMarch: rqData, target toX and
 * toY, start fromX and fromY, marchTeamId and a MarchStartPositionType, all required. Because the
 * tags and types match, the bytes of one would decode as the other, so the decoder must know the
 * message type from context.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqReinforceMarch")]
    public class RqReinforceMarch : IExtensible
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
        /// toX and toY use tags 2 and 3, while fromX and fromY use tags 4 and 5. Changing those
        /// numbers would swap the two points for any peer still using this layout.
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

        /// <summary>
        /// fromX 70000 needs three varint bytes after key 0x20: 0xF0 0xA2 0x04.
        /// </summary>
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

        /// <summary>
        /// marchTeamId is the only string field here and is written length-delimited under key
        /// 0x32.
        /// </summary>
        [ProtoMember(6, IsRequired = true, Name = @"marchTeamId", DataFormat = DataFormat.Default)]
        public string marchTeamId
        {
            get { return _marchTeamId; }
            set { _marchTeamId = value; }
        }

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
