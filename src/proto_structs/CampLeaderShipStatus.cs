/*
 * Gives the phase of camp leadership as 0 to 5. PREPARE is 0, so an unset status reads as PREPARE
 * rather than as a separate none.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"CampLeaderShipStatus")]
	public enum CampLeaderShipStatus
	{
		[ProtoEnum(Name = @"PREPARE", Value = 0)]
		PREPARE = 0,
		[ProtoEnum(Name = @"RUNNING", Value = 1)]
		RUNNING = 1,
		[ProtoEnum(Name = @"SIGN", Value = 2)]
		SIGN = 2,
		[ProtoEnum(Name = @"VOTE", Value = 3)]
		VOTE = 3,
		[ProtoEnum(Name = @"FINISHED", Value = 4)]
		FINISHED = 4,
		[ProtoEnum(Name = @"WAITING", Value = 5)]
		WAITING = 5,
	}
}
