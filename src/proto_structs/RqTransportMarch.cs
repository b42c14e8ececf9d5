/*
 * Protobuf-net message built from auto-properties: field 1, a playerId string at field 2, and
 * three unsigned 64-bit amounts at fields 3 to 5 encoded as varints.
 */
using System;
using ProtoBuf;

namespace proto_structs
{
    /// <summary>
    /// H_PUT_TRANSPORT_MARCH: the resources a transport march carries from the player's city to an
    /// alliance member's.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RqTransportMarch")]
    public class RqTransportMarch : IExtensible
    {
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.Default)]
        public string playerId { get; set; }

        /// <summary>
        /// No DefaultValue is given, but protobuf-net by default still skips zero, so an amount of
        /// 0 is omitted and reads back as 0; 1000 takes two value bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"food", DataFormat = DataFormat.TwosComplement)]
        public ulong food { get; set; }

        [ProtoMember(4, IsRequired = false, Name = @"wood", DataFormat = DataFormat.TwosComplement)]
        public ulong wood { get; set; }

        [ProtoMember(5, IsRequired = false, Name = @"silver", DataFormat = DataFormat.TwosComplement)]
        public ulong silver { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
