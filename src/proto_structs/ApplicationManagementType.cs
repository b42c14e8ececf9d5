/*
 * Codes the handling of an alliance application, where 1 is dismiss, 2 is
 * APPLICATION_MANAGEMENT_TYPE_ACCEPETED, and 0 is the unset default.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"ApplicationManagementType")]
	public enum ApplicationManagementType
	{
		[ProtoEnum(Name = @"APPLICATION_MANAGEMENT_TYPE_NONE", Value = 0)]
		APPLICATION_MANAGEMENT_TYPE_NONE = 0,
		[ProtoEnum(Name = @"APPLICATION_MANAGEMENT_TYPE_DISMISS", Value = 1)]
		APPLICATION_MANAGEMENT_TYPE_DISMISS = 1,
		[ProtoEnum(Name = @"APPLICATION_MANAGEMENT_TYPE_ACCEPETED", Value = 2)]
		APPLICATION_MANAGEMENT_TYPE_ACCEPETED = 2,
	}
}
