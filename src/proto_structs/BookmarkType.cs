/*
 * Says what a bookmarked spot holds (a city, nothing, or wood, food or silver) as 1 to 5, with no
 * member at 0.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"BookmarkType")]
	public enum BookmarkType
	{
		[ProtoEnum(Name = @"CITY", Value = 1)]
		CITY = 1,
		[ProtoEnum(Name = @"EMPTY", Value = 2)]
		EMPTY = 2,
		[ProtoEnum(Name = @"WOOD", Value = 3)]
		WOOD = 3,
		[ProtoEnum(Name = @"FOOD", Value = 4)]
		FOOD = 4,
		[ProtoEnum(Name = @"SILVER", Value = 5)]
		SILVER = 5,
	}
}
