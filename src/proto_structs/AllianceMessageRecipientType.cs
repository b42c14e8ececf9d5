/*
 * Says whether an alliance message goes to all (1) or to someone (2), with 0 as the unset default.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"AllianceMessageRecipientType")]
	public enum AllianceMessageRecipientType
	{
		[ProtoEnum(Name = @"ALLIANCE_MESSAGE_RECIPIENT_TYPE_NONE", Value = 0)]
		ALLIANCE_MESSAGE_RECIPIENT_TYPE_NONE = 0,
		[ProtoEnum(Name = @"ALLIANCE_MESSAGE_RECIPIENT_TYPE_ALL", Value = 1)]
		ALLIANCE_MESSAGE_RECIPIENT_TYPE_ALL = 1,
		[ProtoEnum(Name = @"ALLIANCE_MESSAGE_RECIPIENT_TYPE_SOMEONE", Value = 2)]
		ALLIANCE_MESSAGE_RECIPIENT_TYPE_SOMEONE = 2,
	}
}
