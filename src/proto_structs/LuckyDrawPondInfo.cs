using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    /// <summary>
    /// A lucky draw pond: free draws left today and when the next one opens (server seconds).
    /// </summary>
    [Serializable, ProtoContract(Name = @"LuckyDrawPondInfo")]
    public class LuckyDrawPondInfo : IExtensible
    {
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"freeTimes", DataFormat = DataFormat.TwosComplement)]
        public uint freeTimes { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"nextFreeAt", DataFormat = DataFormat.TwosComplement)]
        public ulong nextFreeAt { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
