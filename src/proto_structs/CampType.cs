using ProtoBuf;

namespace proto_structs
{
    [ProtoContract(Name = @"CampType")]
    public enum CampType
    {
        [ProtoEnum(Name = @"CAMP_TYPE_NEUTRAL", Value = 0)]
        CAMP_TYPE_NEUTRAL = 0,
        [ProtoEnum(Name = @"CAMP_TYPE_N", Value = 1)]
        CAMP_TYPE_N = 1,
        [ProtoEnum(Name = @"CAMP_TYPE_W", Value = 2)]
        CAMP_TYPE_W = 2,
        [ProtoEnum(Name = @"CAMP_TYPE_E", Value = 3)]
        CAMP_TYPE_E = 3,
        [ProtoEnum(Name = @"CAMP_TYPE_S", Value = 4)]
        CAMP_TYPE_S = 4,
        [ProtoEnum(Name = @"CAMP_IDLE", Value = 5)]
        CAMP_IDLE = 5,
    }
}
