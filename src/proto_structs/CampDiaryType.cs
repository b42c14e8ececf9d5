/*
 * Numbers the kinds of camp diary entry as 0 to 5: leader election, a leader set up or set down,
 * and frontier fortress and capital war wins.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"CampDiaryType")]
	public enum CampDiaryType
	{
		/// <summary>
		/// CAMP_DIARY_TYPE_NONE is 0, the default of an unset field.
		/// </summary>
		[ProtoEnum(Name = @"CAMP_DIARY_TYPE_NONE", Value = 0)]
		CAMP_DIARY_TYPE_NONE = 0,
		[ProtoEnum(Name = @"CAMP_DIARY_TYPE_ELECTION_LEADER", Value = 1)]
		CAMP_DIARY_TYPE_ELECTION_LEADER = 1,
		[ProtoEnum(Name = @"CAMP_DIARY_TYPE_LEADER_SET_UP", Value = 2)]
		CAMP_DIARY_TYPE_LEADER_SET_UP = 2,
		[ProtoEnum(Name = @"CAMP_DIARY_TYPE_LEADER_SET_DOWN", Value = 3)]
		CAMP_DIARY_TYPE_LEADER_SET_DOWN = 3,
		[ProtoEnum(Name = @"CAMP_DIARY_TYPE_FRONTIER_FORTRESS_WIN", Value = 4)]
		CAMP_DIARY_TYPE_FRONTIER_FORTRESS_WIN = 4,
		[ProtoEnum(Name = @"CAMP_DIARY_TYPE_CAPITAL_WAR_WIN", Value = 5)]
		CAMP_DIARY_TYPE_CAPITAL_WAR_WIN = 5,
	}
}
