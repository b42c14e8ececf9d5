/*
 * Records one skill of a general as a protobuf-net message: an unsigned level in field 1 and an
 * unsigned slot position in field 2. General.skillInfos holds these as a repeated field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"GeneralSkillInfo")]
    public class GeneralSkillInfo : IExtensible
    {
        private uint _level = default(uint);
        private uint _pos = default(uint);
        private IExtension extensionObject;

        /// <summary>
        /// Both values are uint varints and are omitted at 0. A skill at pos 0 with level 0
        /// therefore serializes to zero bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint level
        {
            get { return _level; }
            set { _level = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        /// <summary>
        /// Stores unknown fields so they survive a read-then-write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
