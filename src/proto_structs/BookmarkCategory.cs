/*
 * Files a bookmark as favor, friend or enemy under 1 to 3; 0 has no name.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"BookmarkCategory")]
	public enum BookmarkCategory
	{
		[ProtoEnum(Name = @"FAVOR", Value = 1)]
		FAVOR = 1,
		[ProtoEnum(Name = @"FRIEND", Value = 2)]
		FRIEND = 2,
		[ProtoEnum(Name = @"ENEMY", Value = 3)]
		ENEMY = 3,
	}
}
