/*
 * Wraps one optional string, monsterId at tag 1, as a protobuf-net message. A null value is not
 * written, an absent field reads back as null, and unknown fields are kept in the extension store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"BossSummonStrongHold")]
    public class BossSummonStrongHold : IExtensible
    {
        private string _monsterId;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"monsterId", DataFormat = DataFormat.Default)]
        public string monsterId
        {
            get { return _monsterId; }
            set { _monsterId = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
