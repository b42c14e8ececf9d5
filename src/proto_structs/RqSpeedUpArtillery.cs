/*
 * Defines the protobuf-net contract RqSpeedUpArtillery with three required fields: an RqData
 * value, an artilleryId number and a CapitalBuildingId. Every field is written on each
 * serialization, and fields this contract does not declare are kept in the extension store.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"RqSpeedUpArtillery")]
    public partial class RqSpeedUpArtillery : ProtoBuf.IExtensible
    {
        public RqSpeedUpArtillery()
        {
        }


        private RqData _rqData;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        private uint _artilleryId;
        /// <summary>
        /// Written as an unsigned varint: values below 128 take one byte, and 128 takes two bytes,
        /// 80 01.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"artilleryId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint artilleryId
        {
            get { return _artilleryId; }
            set { _artilleryId = value;}
        }

        private CapitalBuildingId _bid;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"bid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CapitalBuildingId bid
        {
            get { return _bid; }
            set { _bid = value; }
        }
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
