/*
 * Protobuf enum of satellite city kinds; each ProtoEnum Value is the number that crosses the wire,
 * so the numbers, not the names, must stay as they are.
 */
using ProtoBuf;

namespace proto_structs
{
    [ProtoContract(Name = @"SatelliteCityType")]
    public enum SatelliteCityType
    {
        [ProtoEnum(Name = @"SATELLITECITY_TYPE_NONE", Value = 0)]
        SATELLITECITY_TYPE_NONE = 0,
        [ProtoEnum(Name = @"CITY_TYPE_NONE", Value = 1)]
        CITY_TYPE_NONE = 1,
        [ProtoEnum(Name = @"CITY_TYPE_ECONOMY", Value = 2)]
        CITY_TYPE_ECONOMY = 2,
        [ProtoEnum(Name = @"CITY_TYPE_MILITARY", Value = 3)]
        CITY_TYPE_MILITARY = 3,
        [ProtoEnum(Name = @"CITY_TYPE_UNDFINED", Value = 4)]
        CITY_TYPE_UNDFINED = 4,
    }
}
