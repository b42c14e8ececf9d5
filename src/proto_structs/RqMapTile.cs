/*
 * Request message naming one map tile by its unsigned x and y coordinates, sent with the shared
 * rqData block; all three fields are required.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqMapTile")]
    public class RqMapTile : IExtensible
    {
        private RqData _rqData;
        private uint _x;
        private uint _y;
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// x and y go out as plain varints, so coordinates below 128 take one byte each and values
        /// up to 16383 take two.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        public uint x
        {
            get { return _x; }
            set { _x = value; }
        }

        [ProtoMember(3, IsRequired = true, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        public uint y
        {
            get { return _y; }
            set { _y = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
