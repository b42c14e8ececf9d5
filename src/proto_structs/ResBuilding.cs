/*
 * Stores a resource building's slot, a value and the last update as a three-field protobuf
 * message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"ResBuilding")]
    public class ResBuilding : IExtensible
    {
        /// <summary>
        /// This is a signed long in TwosComplement, so a negative value is written as ten bytes.
        /// Zero may be left out because of DefaultValue.
        /// </summary>
        private long _lastUpdatedAt = default(long);
        private uint _slot = default(uint);
        private ulong _value = default(ulong);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"lastUpdatedAt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long lastUpdatedAt
        {
            get { return _lastUpdatedAt; }
            set { _lastUpdatedAt = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = @"slot", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint slot
        {
            get { return _slot; }
            set { _slot = value; }
        }

        [ProtoMember(3, IsRequired = false, Name = @"value", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(ulong))]
        public ulong value
        {
            get { return _value; }
            // Inside this setter, value is the setter's implicit parameter, not the property, so
            // the line stores the incoming number. Renaming the property would not change that.
            set { _value = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
