/*
 * Numbers the kinds of alliance diary entry for protobuf-net, which writes each member on the wire
 * as its integer Value rather than its name.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"AllianceDiaryType")]
	public enum AllianceDiaryType
	{
		/// <summary>
		/// Zero is what a C# field of this type holds until it is set, so an unset entry reads as
		/// DIARY_TYPE_NONE.
		/// </summary>
		[ProtoEnum(Name = @"DIARY_TYPE_NONE", Value = 0)]
		DIARY_TYPE_NONE = 0,
		[ProtoEnum(Name = @"DIARY_TYPE_JOIN_ALLIANCE", Value = 1)]
		DIARY_TYPE_JOIN_ALLIANCE = 1,
		[ProtoEnum(Name = @"DIARY_TYPE_LEAVE_ALLIANCE", Value = 2)]
		DIARY_TYPE_LEAVE_ALLIANCE = 2,
		[ProtoEnum(Name = @"DIARY_TYPE_KICKED_OUT_ALLIANCE", Value = 3)]
		DIARY_TYPE_KICKED_OUT_ALLIANCE = 3,
		[ProtoEnum(Name = @"DIARY_TYPE_TITLE_PROMOTED", Value = 4)]
		DIARY_TYPE_TITLE_PROMOTED = 4,
		[ProtoEnum(Name = @"DIARY_TYPE_TITLE_DEGRADED", Value = 5)]
		DIARY_TYPE_TITLE_DEGRADED = 5,
		[ProtoEnum(Name = @"DIARY_TYPE_DISMISS_ALLIANCE", Value = 6)]
		DIARY_TYPE_DISMISS_ALLIANCE = 6,
		[ProtoEnum(Name = @"DIARY_TYPE_LEADER_TRANSFERRED", Value = 7)]
		DIARY_TYPE_LEADER_TRANSFERRED = 7,
		[ProtoEnum(Name = @"DIARY_TYPE_PLAYER_DONATE", Value = 8)]
		DIARY_TYPE_PLAYER_DONATE = 8,
		[ProtoEnum(Name = @"DIARY_TYPE_UPGRADE", Value = 9)]
		DIARY_TYPE_UPGRADE = 9,
		[ProtoEnum(Name = @"DIARY_TYPE_CLAIM_REWARD", Value = 10)]
		DIARY_TYPE_CLAIM_REWARD = 10,
		/// <summary>
		/// Values run from 0 to 13 with no gaps. A new kind takes the next unused number, because
		/// reusing a number would change the meaning of data already encoded.
		/// </summary>
		[ProtoEnum(Name = @"DIARY_TYPE_AUTO_LEADER_TRANSFERRED", Value = 11)]
		DIARY_TYPE_AUTO_LEADER_TRANSFERRED = 11,
		[ProtoEnum(Name = @"DIARY_TYPE_ALLIANCE_GIFT", Value = 12)]
		DIARY_TYPE_ALLIANCE_GIFT = 12,
		[ProtoEnum(Name = @"DIARY_TYPE_PVE_BOSS_KILLED", Value = 13)]
		DIARY_TYPE_PVE_BOSS_KILLED = 13,
	}
}
