/*
 * Lists realm states for protobuf. Each ProtoEnum value must equal its member value, and zero,
 * NORMAL, is what an unset status reads as.
 */
using ProtoBuf;

namespace proto_structs
{
    [ProtoContract(Name = @"RealmStatus")]
    public enum RealmStatus
    {
        [ProtoEnum(Name = @"REALM_STATUS_NORMAL", Value = 0)]
        REALM_STATUS_NORMAL = 0,
        [ProtoEnum(Name = @"REALM_STATUS_FULL", Value = 1)]
        REALM_STATUS_FULL = 1,
        [ProtoEnum(Name = @"REALM_STATUS_SHUTDOWN", Value = 2)]
        REALM_STATUS_SHUTDOWN = 2,
    }
}
