using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"LuckyDrawPondInfo")]
    public class LuckyDrawPondInfo : IExtensible
    {
        private int _freeTimes = default(int);
        private ulong _nextFreeAt = default(ulong);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"freeTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int freeTimes
        {
            get { return _freeTimes; }
            set { _freeTimes = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"nextFreeAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong nextFreeAt
        {
            get { return _nextFreeAt; }
            set { _nextFreeAt = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
