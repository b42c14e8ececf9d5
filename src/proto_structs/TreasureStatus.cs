/*
 * Protobuf enum of a treasure's state; TreasureInfo.status sends 0 or 1.
 */
using ProtoBuf;

namespace proto_structs
{
    [ProtoContract(Name = @"TreasureStatus")]
    public enum TreasureStatus
    {
        [ProtoEnum(Name = @"TREASURE_MINING", Value = 0)]
        TREASURE_MINING = 0,
        [ProtoEnum(Name = @"TREASURE_CLOSED", Value = 1)]
        TREASURE_CLOSED = 1,
    }
}
