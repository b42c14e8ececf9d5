/*
 * Protobuf-net request message with the always-written field 1, an optional raw byte array args at
 * field 2, a name string at field 3 and an unsigned qty count at field 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqUseItem")]
    public class RqUseItem : IExtensible
    {
        private RqData _rqData;
        private byte[] _args;
        private string _name;
        private uint _qty = default(uint);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// args goes on the wire as opaque length-prefixed bytes, and a null array is not written.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"args", DataFormat = DataFormat.Default)]
        public byte[] args
        {
            get { return _args; }
            set { _args = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// A qty of 0 is omitted because of the zero default and reads back as 0; a qty of 200
        /// takes two value bytes.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"qty", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint qty
        {
            get { return _qty; }
            set { _qty = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
