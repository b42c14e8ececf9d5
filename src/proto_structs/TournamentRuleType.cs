/*
 * Protobuf enum for TournamentRules.type, numbered 0 to 8 with 0 as the none value. The ProtoEnum
 * Value is what crosses the wire, so renaming a member leaves the encoding alone but renumbering
 * one changes its meaning for the peer; new kinds need fresh numbers above 8.
 */
using ProtoBuf;

namespace proto_structs
{
    [ProtoContract(Name = @"TournamentRuleType")]
    public enum TournamentRuleType
    {
        /// <summary>
        /// As member 0 it is also what a new TournamentRules.type holds.
        /// </summary>
        [ProtoEnum(Name = @"TOURNAMENT_RULE_TYPE_NONE", Value = 0)]
        TOURNAMENT_RULE_TYPE_NONE = 0,
        [ProtoEnum(Name = @"TOURNAMENT_RULE_TYPE_GATHERING", Value = 1)]
        TOURNAMENT_RULE_TYPE_GATHERING = 1,
        [ProtoEnum(Name = @"TOURNAMENT_RULE_TYPE_KILLING", Value = 2)]
        TOURNAMENT_RULE_TYPE_KILLING = 2,
        [ProtoEnum(Name = @"TOURNAMENT_RULE_TYPE_TRAINING", Value = 3)]
        TOURNAMENT_RULE_TYPE_TRAINING = 3,
        [ProtoEnum(Name = @"TOURNAMENT_RULE_TYPE_GENERAL_EXP", Value = 4)]
        TOURNAMENT_RULE_TYPE_GENERAL_EXP = 4,
        [ProtoEnum(Name = @"TOURNAMENT_RULE_TYPE_GENERAL_ENHANCE", Value = 5)]
        TOURNAMENT_RULE_TYPE_GENERAL_ENHANCE = 5,
        [ProtoEnum(Name = @"TOURNAMENT_RULE_TYPE_GLORY", Value = 6)]
        TOURNAMENT_RULE_TYPE_GLORY = 6,
        [ProtoEnum(Name = @"TOURNAMENT_RULE_TYPE_PLACED_FLAG", Value = 7)]
        TOURNAMENT_RULE_TYPE_PLACED_FLAG = 7,
        [ProtoEnum(Name = @"TOURNAMENT_RULE_TYPE_ALLIANCE_TERRITORY_DAMAMGE_COUNT", Value = 8)]
        TOURNAMENT_RULE_TYPE_ALLIANCE_TERRITORY_DAMAMGE_COUNT = 8,
    }
}
