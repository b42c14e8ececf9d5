/*
 * Defines the protobuf-net contract RqSpy: a required RqData value, two required uint members x
 * and y, and a required spyPlayerId string. All four are written on every serialization in
 * field-number order.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"RqSpy")]
    public partial class RqSpy : ProtoBuf.IExtensible
    {
        public RqSpy()
        {
        }


        private RqData _rqData;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"rqData", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        private uint _x;
        /// <summary>
        /// IsRequired stops protobuf-net from omitting default values, so this varint is written
        /// even when it is zero. A value of 0 costs one tag byte and one value byte.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint x
        {
            get { return _x; }
            set { _x = value; }
        }

        private uint _y;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint y
        {
            get { return _y; }
            set { _y = value; }
        }

        private string _spyPlayerId;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = true, Name=@"spyPlayerId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string spyPlayerId
        {
            get { return _spyPlayerId; }
            set { _spyPlayerId = value; }
        }
        private IExtension extensionObject;

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
