/*
 * Numbers troop transitions at an alliance stronghold as 1 to 3. No member is 0, so default(T) is
 * an unnamed value.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"AllianceStrongHoldTroopTransitionType")]
	public enum AllianceStrongHoldTroopTransitionType
	{
		[ProtoEnum(Name = @"TRANSITION_ADD", Value = 1)]
		TRANSITION_ADD = 1,
		[ProtoEnum(Name = @"TRANSITION_REDUCE", Value = 2)]
		TRANSITION_REDUCE = 2,
		[ProtoEnum(Name = @"TRANSITION_DISMISS", Value = 3)]
		TRANSITION_DISMISS = 3,
	}
}
