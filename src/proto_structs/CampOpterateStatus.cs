/*
 * Says whether a camp operation has been done, not yet done or cannot be done, as 1 to 3; 0 is not
 * a member.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"CampOpterateStatus")]
	public enum CampOpterateStatus
	{
		[ProtoEnum(Name = @"HAS_OPERATED", Value = 1)]
		HAS_OPERATED = 1,
		[ProtoEnum(Name = @"HAS_NOT_OPERATED", Value = 2)]
		HAS_NOT_OPERATED = 2,
		[ProtoEnum(Name = @"CAN_NOT_OPERATE", Value = 3)]
		CAN_NOT_OPERATE = 3,
	}
}
