/*
 * Protobuf-net message pairing an unsigned damage value with a signed position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"UnitStatics")]
    public class UnitStatics : IExtensible
    {
        private uint _damage = default(uint);
        private int _pos = default(int);
        private IExtension extensionObject;

        /// <summary>
        /// A damage of 0 is not written; 4294967295, the uint maximum, takes five bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"damage", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint damage
        {
            get { return _damage; }
            set { _damage = value; }
        }

        /// <summary>
        /// Negative ints are sign-extended to 64 bits under TwosComplement, so a pos of -1 takes
        /// ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        /// <summary>
        /// With createIfMissing false this creates nothing, so it can return null when no store
        /// exists yet.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
