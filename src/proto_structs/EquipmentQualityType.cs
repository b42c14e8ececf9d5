/*
 * Declares the five equipment quality grades with wire values 1 through 5. No member has the value
 * 0, so an enum field of this type that was never set holds a value outside this list.
 */
using ProtoBuf;

namespace proto_structs
{
    [ProtoContract(Name = @"EquipmentQualityType")]
    public enum EquipmentQualityType
    {
        [ProtoEnum(Name = @"EQUIP_GREEN", Value = 1)]
        EQUIP_GREEN = 1,
        [ProtoEnum(Name = @"EQUIP_BLUE", Value = 2)]
        EQUIP_BLUE = 2,
        [ProtoEnum(Name = @"EQUIP_PURPLE", Value = 3)]
        EQUIP_PURPLE = 3,
        [ProtoEnum(Name = @"EQUIP_ORANGE", Value = 4)]
        EQUIP_ORANGE = 4,
        [ProtoEnum(Name = @"EQUIP_RED", Value = 5)]
        EQUIP_RED = 5,
    }
}
