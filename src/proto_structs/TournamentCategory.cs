/*
 * Protobuf enum with two wire values, 0 for player and 1 for alliance tournaments, carried by
 * TournamentInfo.category.
 */
using ProtoBuf;

namespace proto_structs
{
    [ProtoContract(Name = @"TournamentCategory")]
    public enum TournamentCategory
    {
        [ProtoEnum(Name = @"TOURNAMENT_CATEGORY_PLAYER", Value = 0)]
        TOURNAMENT_CATEGORY_PLAYER = 0,
        [ProtoEnum(Name = @"TOURNAMENT_CATEGORY_ALLIANCE", Value = 1)]
        TOURNAMENT_CATEGORY_ALLIANCE = 1,
    }
}
