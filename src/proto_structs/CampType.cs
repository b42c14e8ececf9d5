/*
 * Maps six enum names to wire values 0 to 5 for protobuf-net. CAMP_TYPE_N, with value 0, is what
 * any unset field of this type reads as.
 */
using ProtoBuf;

namespace proto_structs
{
    [ProtoContract(Name = @"CampType")]
    public enum CampType
    {
        [ProtoEnum(Name = @"CAMP_TYPE_N", Value = 0)]
        CAMP_TYPE_N = 0,
        [ProtoEnum(Name = @"CAMP_TYPE_W", Value = 1)]
        CAMP_TYPE_W = 1,
        [ProtoEnum(Name = @"CAMP_TYPE_E", Value = 2)]
        CAMP_TYPE_E = 2,
        [ProtoEnum(Name = @"CAMP_TYPE_S", Value = 3)]
        CAMP_TYPE_S = 3,
        [ProtoEnum(Name = @"CAMP_TYPE_NEUTRAL", Value = 4)]
        CAMP_TYPE_NEUTRAL = 4,
        [ProtoEnum(Name = @"CAMP_IDLE", Value = 5)]
        CAMP_IDLE = 5,
    }
}
