/*
 * Numbers the kinds of battle, 0 to 13 without gaps, for protobuf-net, which encodes each kind as
 * its integer Value.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"BattleType")]
	public enum BattleType
	{
		/// <summary>
		/// BATTLE_TYPE_NONE at 0 is the default of any field of this type.
		/// </summary>
		[ProtoEnum(Name = @"BATTLE_TYPE_NONE", Value = 0)]
		BATTLE_TYPE_NONE = 0,
		[ProtoEnum(Name = @"BATTLE_TYPE_CITY", Value = 1)]
		BATTLE_TYPE_CITY = 1,
		[ProtoEnum(Name = @"BATTLE_TYPE_WILD", Value = 2)]
		BATTLE_TYPE_WILD = 2,
		[ProtoEnum(Name = @"BATTLE_TYPE_PRIVATE_RAID", Value = 3)]
		BATTLE_TYPE_PRIVATE_RAID = 3,
		[ProtoEnum(Name = @"BATTLE_TYPE_FRONTIER_FORTRESS", Value = 4)]
		BATTLE_TYPE_FRONTIER_FORTRESS = 4,
		[ProtoEnum(Name = @"BATTLE_TYPE_BOSS_SUMMON", Value = 5)]
		BATTLE_TYPE_BOSS_SUMMON = 5,
		[ProtoEnum(Name = @"BATTLE_TYPE_TREASURE", Value = 6)]
		BATTLE_TYPE_TREASURE = 6,
		[ProtoEnum(Name = @"BATTLE_TYPE_CITY_MASS", Value = 7)]
		BATTLE_TYPE_CITY_MASS = 7,
		[ProtoEnum(Name = @"BATTLE_TYPE_ALLIANCE_TERRITORY", Value = 8)]
		BATTLE_TYPE_ALLIANCE_TERRITORY = 8,
		[ProtoEnum(Name = @"BATTLE_TYPE_ARENA", Value = 9)]
		BATTLE_TYPE_ARENA = 9,
		[ProtoEnum(Name = @"BATTLE_TYPE_PVE_BOSS", Value = 10)]
		BATTLE_TYPE_PVE_BOSS = 10,
		[ProtoEnum(Name = @"BATTLE_TYPE_CHALLENGE_MISSION", Value = 11)]
		BATTLE_TYPE_CHALLENGE_MISSION = 11,
		[ProtoEnum(Name = @"BATTLE_TYPE_CAPITAL_WAR", Value = 12)]
		BATTLE_TYPE_CAPITAL_WAR = 12,
		/// <summary>
		/// BATTLE_TYPE_CITY_WAR is 13 here but LOCATION_CITY_WAR is 11 in BattleLocationType, so a
		/// cast between the two enums does not carry meaning across; convert member by member.
		/// </summary>
		[ProtoEnum(Name = @"BATTLE_TYPE_CITY_WAR", Value = 13)]
		BATTLE_TYPE_CITY_WAR = 13,
	}
}
