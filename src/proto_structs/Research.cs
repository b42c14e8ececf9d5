/*
 * Holds a research name and level as protobuf fields 1 and 2 using auto-properties. Unlike its
 * neighbours it has no DefaultValue attributes, so a new Research has a null name and level zero.
 * Unknown fields are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    /// <summary>
    /// A research and the level it has reached.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Research")]
    public class Research : IExtensible
    {
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public uint level { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
