/*
 * Numbers the places where a battle can happen, from city at 1 to city war at 11, as the integers
 * protobuf-net writes on the wire.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"BattleLocationType")]
	public enum BattleLocationType
	{
		/// <summary>
		/// Values start at 1 and no member is 0, so default(BattleLocationType) is a number with no
		/// name, and Enum.IsDefined returns false for it.
		/// </summary>
		[ProtoEnum(Name = @"LOCATION_CITY", Value = 1)]
		LOCATION_CITY = 1,
		[ProtoEnum(Name = @"LOCATION_PVE", Value = 2)]
		LOCATION_PVE = 2,
		[ProtoEnum(Name = @"LOCATION_RESOURCE", Value = 3)]
		LOCATION_RESOURCE = 3,
		[ProtoEnum(Name = @"LOCATION_CITYWALL_TILE", Value = 4)]
		LOCATION_CITYWALL_TILE = 4,
		[ProtoEnum(Name = @"LOCATION_SUPERRESOURCE", Value = 5)]
		LOCATION_SUPERRESOURCE = 5,
		[ProtoEnum(Name = @"LOCATION_ALLIANCE_TERRITORY_FORTRESS", Value = 6)]
		LOCATION_ALLIANCE_TERRITORY_FORTRESS = 6,
		[ProtoEnum(Name = @"LOCATION_ALLIANCE_TERRITORY_FLAG", Value = 7)]
		LOCATION_ALLIANCE_TERRITORY_FLAG = 7,
		[ProtoEnum(Name = @"LOCATION_ALLIANCE_TREASURE", Value = 8)]
		LOCATION_ALLIANCE_TREASURE = 8,
		[ProtoEnum(Name = @"LOCATION_ARENA", Value = 9)]
		LOCATION_ARENA = 9,
		[ProtoEnum(Name = @"LOCATION_ALLIANCE_TERRITORY_STRONGHOLD", Value = 10)]
		LOCATION_ALLIANCE_TERRITORY_STRONGHOLD = 10,
		[ProtoEnum(Name = @"LOCATION_CITY_WAR", Value = 11)]
		LOCATION_CITY_WAR = 11,
	}
}
