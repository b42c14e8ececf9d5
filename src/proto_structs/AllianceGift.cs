/*
 * A protobuf-net contract with a string id and giftName and a uint quantity under tags 1 to 3; all
 * members are auto-properties without DefaultValue attributes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    /// <summary>
    /// An alliance gift waiting to be claimed.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AllianceGift")]
    public class AllianceGift : IExtensible
    {
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
        public string id { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"giftName", DataFormat = DataFormat.Default)]
        public string giftName { get; set; }

        /// <summary>
        /// A quantity missing from the data stays at the property's default of 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"quantity", DataFormat = DataFormat.TwosComplement)]
        public uint quantity { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
