/*
 * Numbers the management actions on an alliance for protobuf-net. Only the integer Value is sent,
 * so each number must stay tied to the same action on both ends.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"AllianceManagementType")]
	public enum AllianceManagementType
	{
		/// <summary>
		/// MANAGEMENT_NONE is 0, the C# default, so an unset action field reads as no action.
		/// </summary>
		[ProtoEnum(Name = @"MANAGEMENT_NONE", Value = 0)]
		MANAGEMENT_NONE = 0,
		[ProtoEnum(Name = @"MANAGEMENT_DISMISS", Value = 1)]
		MANAGEMENT_DISMISS = 1,
		[ProtoEnum(Name = @"MANAGEMENT_CANCEL_DISMISS", Value = 2)]
		MANAGEMENT_CANCEL_DISMISS = 2,
		[ProtoEnum(Name = @"MANAGEMENT_CHANGE_REQUIRED_LEVEL", Value = 3)]
		MANAGEMENT_CHANGE_REQUIRED_LEVEL = 3,
		[ProtoEnum(Name = @"MANAGEMENT_CHANGE_DESC", Value = 4)]
		MANAGEMENT_CHANGE_DESC = 4,
		[ProtoEnum(Name = @"MANAGEMENT_CHANGE_FLAG", Value = 5)]
		MANAGEMENT_CHANGE_FLAG = 5,
		[ProtoEnum(Name = @"MANAGEMENT_CHANGE_ANNOUNCEMENT", Value = 6)]
		MANAGEMENT_CHANGE_ANNOUNCEMENT = 6,
		[ProtoEnum(Name = @"MANAGEMENT_CHANGE_OPEN_APPLICATION", Value = 7)]
		MANAGEMENT_CHANGE_OPEN_APPLICATION = 7,
		[ProtoEnum(Name = @"MANAGEMENT_CHANGE_OPEN_ENROLLMENT", Value = 8)]
		MANAGEMENT_CHANGE_OPEN_ENROLLMENT = 8,
		[ProtoEnum(Name = @"MANAGEMENT_UPGRADE", Value = 9)]
		MANAGEMENT_UPGRADE = 9,
		/// <summary>
		/// MANAGEMENT_NAME at 10 is the highest value, so additions go above it.
		/// </summary>
		[ProtoEnum(Name = @"MANAGEMENT_NAME", Value = 10)]
		MANAGEMENT_NAME = 10,
	}
}
