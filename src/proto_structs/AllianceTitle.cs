/*
 * Lists alliance titles as leader 1, vice leader 2, officer 3, elite 4 and member 5, with 0 for
 * none; protobuf-net sends only the number.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"AllianceTitle")]
	public enum AllianceTitle
	{
		/// <summary>
		/// Zero is the C# default, so a title field left unset reads as ALLIANCE_TITLE_NONE.
		/// </summary>
		[ProtoEnum(Name = @"ALLIANCE_TITLE_NONE", Value = 0)]
		ALLIANCE_TITLE_NONE = 0,
		[ProtoEnum(Name = @"ALLIANCE_TITLE_LEADER", Value = 1)]
		ALLIANCE_TITLE_LEADER = 1,
		[ProtoEnum(Name = @"ALLIANCE_TITLE_VICE_LEADER", Value = 2)]
		ALLIANCE_TITLE_VICE_LEADER = 2,
		[ProtoEnum(Name = @"ALLIANCE_TITLE_OFFICER", Value = 3)]
		ALLIANCE_TITLE_OFFICER = 3,
		[ProtoEnum(Name = @"ALLIANCE_TITLE_ELITE", Value = 4)]
		ALLIANCE_TITLE_ELITE = 4,
		[ProtoEnum(Name = @"ALLIANCE_TITLE_MEMBER", Value = 5)]
		ALLIANCE_TITLE_MEMBER = 5,
	}
}
