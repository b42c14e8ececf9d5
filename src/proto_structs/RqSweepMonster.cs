/*
 * Defines the protobuf-net contract RqSweepMonster with seven required fields: an RqData value,
 * the toX/toY pair, a marchTeamId string, a times count and the fromX/fromY pair. protobuf-net
 * writes them in field-number order. The to pair therefore goes out before marchTeamId, and the
 * from pair goes last. Because every field is required, zeros are sent rather than dropped.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"RqSweepMonster")]
    public partial class RqSweepMonster : ProtoBuf.IExtensible
    {
        public RqSweepMonster()
        {
        }

        private RqData _rqData;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        private uint _toX;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"toX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint toX
        {
            get { return _toX; }
            set { _toX = value; }
        }

        private uint _toY;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"toY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint toY
        {
            get { return _toY; }
            set { _toY = value; }
        }

        private string _marchTeamId;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"marchTeamId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string marchTeamId
        {
            get { return _marchTeamId; }
            set { _marchTeamId = value; }
        }

        private uint _times;
        /// <summary>
        /// Because the field is required, a times of 0 is still sent. A value of 1 takes one byte,
        /// and 200 takes two bytes, C8 01.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint times
        {
            get { return _times; }
            set { _times = value;}
        }

        private uint _fromX;
        /// <summary>
        /// fromX and fromY take numbers 6 and 7, after marchTeamId and times. Any new field needs a
        /// number not yet used in this contract, such as 8, because placing a member among these
        /// declarations does not change its wire position.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = true, Name=@"fromX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint fromX
        {
            get { return _fromX; }
            set { _fromX = value;}
        }

        private uint _fromY;
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = true, Name=@"fromY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint fromY
        {
            get { return _fromY; }
            set { _fromY = value;}
        }
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
