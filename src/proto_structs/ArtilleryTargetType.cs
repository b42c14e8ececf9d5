/*
 * Maps three artillery target kinds to wire numbers 0 to 2; 0 is also the value an unset field of
 * this type holds.
 */
using ProtoBuf;

namespace proto_structs
{
    [ProtoContract(Name = @"ArtilleryTargetType")]
    public enum ArtilleryTargetType
    {
        [ProtoEnum(Name = @"ARTILLERY_A_CITY", Value = 0)]
        ARTILLERY_A_CITY = 0,
        [ProtoEnum(Name = @"ARTILLERY_A_A_TERRITORY", Value = 1)]
        ARTILLERY_A_A_TERRITORY = 1,
        [ProtoEnum(Name = @"ARTILLERY_CAPITAL", Value = 2)]
        ARTILLERY_CAPITAL = 2,
    }
}
