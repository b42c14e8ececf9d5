/*
 * Tracks a battle through not started, fighting and closed as 1 to 3; 0 is not a member.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"BattleStatus")]
	public enum BattleStatus
	{
		[ProtoEnum(Name = @"BATTLE_STATUS_NOT_STARTED", Value = 1)]
		BATTLE_STATUS_NOT_STARTED = 1,
		[ProtoEnum(Name = @"BATTLE_STATUS_FIGHTING", Value = 2)]
		BATTLE_STATUS_FIGHTING = 2,
		[ProtoEnum(Name = @"BATTLE_STATUS_CLOSED", Value = 3)]
		BATTLE_STATUS_CLOSED = 3,
	}
}
