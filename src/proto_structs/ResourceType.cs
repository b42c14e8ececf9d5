/*
 * Numbers the four resource kinds for protobuf, from food at 0 through gold at 3. These numbers
 * are the wire values, so they must not change.
 */
using ProtoBuf;

namespace proto_structs
{
    [ProtoContract(Name = @"ResourceType")]
    public enum ResourceType
    {
        [ProtoEnum(Name = @"RES_FOOD", Value = 0)]
        RES_FOOD = 0,
        [ProtoEnum(Name = @"RES_WOOD", Value = 1)]
        RES_WOOD = 1,
        [ProtoEnum(Name = @"RES_SILVER", Value = 2)]
        RES_SILVER = 2,
        [ProtoEnum(Name = @"RES_GOLD", Value = 3)]
        RES_GOLD = 3,
    }
}
