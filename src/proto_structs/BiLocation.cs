/*
 * Names the location of a battle or march in broader groups than BattleLocationType, as 0 to 8,
 * with L_NONE as the default.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"BiLocation")]
	public enum BiLocation
	{
		[ProtoEnum(Name = @"L_NONE", Value = 0)]
		L_NONE = 0,
		[ProtoEnum(Name = @"L_CITY", Value = 1)]
		L_CITY = 1,
		[ProtoEnum(Name = @"L_PVE", Value = 2)]
		L_PVE = 2,
		[ProtoEnum(Name = @"L_TREASURE", Value = 3)]
		L_TREASURE = 3,
		[ProtoEnum(Name = @"L_ALLIANCE_TERR", Value = 4)]
		L_ALLIANCE_TERR = 4,
		[ProtoEnum(Name = @"L_ARENA", Value = 5)]
		L_ARENA = 5,
		[ProtoEnum(Name = @"L_FRONTIER_FORTRESS", Value = 6)]
		L_FRONTIER_FORTRESS = 6,
		[ProtoEnum(Name = @"L_RESOURCE", Value = 7)]
		L_RESOURCE = 7,
		/// <summary>
		/// L_MISSION at 8 is the highest value in use.
		/// </summary>
		[ProtoEnum(Name = @"L_MISSION", Value = 8)]
		L_MISSION = 8,
	}
}
