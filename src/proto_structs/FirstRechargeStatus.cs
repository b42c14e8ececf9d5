/*
 * Carries the first-recharge state as a protobuf-net message: a gold amount in field 1 and a
 * repeated list of claim flags in field 2. The flags are read by their index in the list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"FirstRechargeStatus")]
    public class FirstRechargeStatus : IExtensible
    {
        private int _gold = default(int);
        /// <summary>
        /// The list is readonly and has no setter, so deserialization appends into this instance.
        /// Reusing an object for a second read would leave the earlier flags in front of the new
        /// ones.
        /// </summary>
        private readonly List<bool> _isclaim = new List<bool>();
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        /// <summary>
        /// An unpacked repeated bool. Each flag is written with its own tag, so three flags take
        /// six bytes, and an empty list writes nothing.
        /// </summary>
        [ProtoMember(2, Name = @"isclaim", DataFormat = DataFormat.TwosComplement)]
        public List<bool> isclaim
        {
            get { return _isclaim; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
