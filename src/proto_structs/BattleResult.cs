/*
 * Has only two outcomes. Attacker win is 0, so a field left at its C# default reads as an attacker
 * win.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"BattleResult")]
	public enum BattleResult
	{
		[ProtoEnum(Name = @"BATTLE_RESULT_ATTACKER_WIN", Value = 0)]
		BATTLE_RESULT_ATTACKER_WIN = 0,
		[ProtoEnum(Name = @"BATTLE_RESULT_ATTACKER_LOSE", Value = 1)]
		BATTLE_RESULT_ATTACKER_LOSE = 1,
	}
}
