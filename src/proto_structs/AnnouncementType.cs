/*
 * Grades announcements as common, important or emergency with values 0 to 2. Common, at 0, is the
 * C# default.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"AnnouncementType")]
	public enum AnnouncementType
	{
		[ProtoEnum(Name = @"ANNOUNCEMENT_TYPE_COMMON", Value = 0)]
		ANNOUNCEMENT_TYPE_COMMON = 0,
		[ProtoEnum(Name = @"ANNOUNCEMENT_TYPE_IMPORTANT", Value = 1)]
		ANNOUNCEMENT_TYPE_IMPORTANT = 1,
		[ProtoEnum(Name = @"ANNOUNCEMENT_TYPE_EMERGENCY", Value = 2)]
		ANNOUNCEMENT_TYPE_EMERGENCY = 2,
	}
}
