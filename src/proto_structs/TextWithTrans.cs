using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"TextWithTrans")]
    public class TextWithTrans : IExtensible
    {
        private IExtension extensionObject;
        [ProtoMember(1, IsRequired = false, Name = @"text", DataFormat = DataFormat.Default)]
        public string text { get; set; }


        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
