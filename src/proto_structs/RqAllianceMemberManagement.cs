/*
 * Holds a member management request for protobuf-net: an RqData message, a MemberManagementType,
 * the target playerId string and an AllianceTitle, at tags 1 to 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace proto_structs
{
    [Serializable, ProtoContract(Name = @"RqAllianceMemberManagement")]
    public class RqAllianceMemberManagement : IExtensible
    {
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name = @"rqData", DataFormat = DataFormat.Default)]
        public RqData rqData { get; set; }

        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public MemberManagementType type { get; set; }

        [ProtoMember(3, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.Default)]
        public string playerId { get; set; }

        /// <summary>
        /// Nothing in this class ties title to type. Each is set and serialized on its own, as a
        /// varint of the enum value.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"title", DataFormat = DataFormat.TwosComplement)]
        public AllianceTitle title { get; set; }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
