/*
 * Protobuf-net request message holding the always-written field 1 and a signed ptype integer at
 * field 2, sent as a plain varint rather than a zigzag one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqGetProperPos")]
    public class RqGetProperPos : IExtensible
    {
        private RqData _rqData;
        private int _ptype = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData
        {
            get { return _rqData; }
            set { _rqData = value; }
        }

        /// <summary>
        /// A ptype of 0 is omitted because of the zero default. A negative value such as -1 is
        /// sign-extended and costs ten bytes on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"ptype", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int ptype
        {
            get { return _ptype; }
            set { _ptype = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
