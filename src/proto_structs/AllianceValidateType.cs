/*
 * Reports which alliance attribute was found duplicated during validation (flag 1, name 2, tag 3),
 * while 0 means none was.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"AllianceValidateType")]
	public enum AllianceValidateType
	{
		[ProtoEnum(Name = @"VALIDATE_ALLIANCE_NONE", Value = 0)]
		VALIDATE_ALLIANCE_NONE = 0,
		[ProtoEnum(Name = @"VALIDATE_ALLIANCE_FLAG_DUPLICATED", Value = 1)]
		VALIDATE_ALLIANCE_FLAG_DUPLICATED = 1,
		[ProtoEnum(Name = @"VALIDATE_ALLIANCE_NAME_DUPLICATED", Value = 2)]
		VALIDATE_ALLIANCE_NAME_DUPLICATED = 2,
		[ProtoEnum(Name = @"VALIDATE_ALLIANCE_TAG_DUPLICATED", Value = 3)]
		VALIDATE_ALLIANCE_TAG_DUPLICATED = 3,
	}
}
