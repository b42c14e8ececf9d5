/*
 * Classifies battles into kinds such as city, common and super PvE, arena or common and super
 * resource fights, as the integers protobuf-net encodes.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"BiBattleType")]
	public enum BiBattleType
	{
		[ProtoEnum(Name = @"B_NONE", Value = 0)]
		B_NONE = 0,
		[ProtoEnum(Name = @"B_CITY", Value = 1)]
		B_CITY = 1,
		[ProtoEnum(Name = @"B_PVE_COMMON", Value = 2)]
		B_PVE_COMMON = 2,
		[ProtoEnum(Name = @"B_PVE_SUPER", Value = 3)]
		B_PVE_SUPER = 3,
		[ProtoEnum(Name = @"B_PVE_WORLD_BOSS", Value = 4)]
		B_PVE_WORLD_BOSS = 4,
		[ProtoEnum(Name = @"B_ALLIANCE_BOSS", Value = 5)]
		B_ALLIANCE_BOSS = 5,
		/// <summary>
		/// B_CHALLENGE_MISSION is declared sixth but carries 14. Because protobuf-net writes the
		/// number, moving this line changes nothing, while changing 14 would. Each value from 0 to
		/// 14 is used exactly once.
		/// </summary>
		[ProtoEnum(Name = @"B_CHALLENGE_MISSION", Value = 14)]
		B_CHALLENGE_MISSION = 14,
		[ProtoEnum(Name = @"B_TREASURE_ATK", Value = 6)]
		B_TREASURE_ATK = 6,
		[ProtoEnum(Name = @"B_ALLIANCE_TERR_STRONGHOLD", Value = 7)]
		B_ALLIANCE_TERR_STRONGHOLD = 7,
		[ProtoEnum(Name = @"B_ALLIANCE_TERR_MAIN", Value = 8)]
		B_ALLIANCE_TERR_MAIN = 8,
		[ProtoEnum(Name = @"B_ALLIANCE_TERR_FLAG", Value = 9)]
		B_ALLIANCE_TERR_FLAG = 9,
		[ProtoEnum(Name = @"B_ARENA", Value = 10)]
		B_ARENA = 10,
		[ProtoEnum(Name = @"B_FRONTIER_FORTRESS", Value = 11)]
		B_FRONTIER_FORTRESS = 11,
		[ProtoEnum(Name = @"B_RES_COMMON", Value = 12)]
		B_RES_COMMON = 12,
		[ProtoEnum(Name = @"B_RES_SUPER", Value = 13)]
		B_RES_SUPER = 13,
	}
}
