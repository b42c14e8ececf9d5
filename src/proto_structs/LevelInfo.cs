/*
 * Pairs an int Level with a ulong count as a two-field protobuf-net message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"LevelInfo")]
    public class LevelInfo : IExtensible
    {
        private int _Level = default(int);
        private ulong _count = default(ulong);
        private IExtension extensionObject;

        /// <summary>
        /// TwosComplement writes the int as a plain varint, so a negative Level such as -1 is
        /// sign-extended and takes ten bytes, while 5 takes one. The DefaultValue of 0 lets the
        /// serializer omit the field.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"Level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong count
        {
            get { return _count; }
            set { _count = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
