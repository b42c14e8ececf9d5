/*
 * Gives the status of a march on alliance territory (none, encamp or outgoing) as the integers 0
 * to 2 that protobuf-net encodes.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"AllianceTerritoryMarchStatus")]
	public enum AllianceTerritoryMarchStatus
	{
		[ProtoEnum(Name = @"TERRITORY_MARCH_NONE", Value = 0)]
		TERRITORY_MARCH_NONE = 0,
		[ProtoEnum(Name = @"TERRITORY_MARCH_ENCAMP", Value = 1)]
		TERRITORY_MARCH_ENCAMP = 1,
		[ProtoEnum(Name = @"TERRITORY_MARCH_OUTGOING", Value = 2)]
		TERRITORY_MARCH_OUTGOING = 2,
	}
}
