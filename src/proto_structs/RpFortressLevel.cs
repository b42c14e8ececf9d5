/*
 * Protobuf-net message pairing the shared rpData field with an integer level in field 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RpFortressLevel")]
    public class RpFortressLevel : IExtensible
    {
        private RpData _rpData;
        /// <summary>
        /// Initialized to zero, which is also the declared DefaultValue. A level of zero is
        /// therefore not written, and a missing field 2 reads back as zero.
        /// </summary>
        private int _level = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rpData", DataFormat = DataFormat.Default)]
        public RpData rpData
        {
            get { return _rpData; }
            set { _rpData = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
