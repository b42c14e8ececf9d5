/*
 * Selects which alliance list is meant, encoded by protobuf-net as its integer Value, with 0
 * meaning no list and serving as the default.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"AllianceListType")]
	public enum AllianceListType
	{
		[ProtoEnum(Name = @"ALLIANCE_LIST_NONE", Value = 0)]
		ALLIANCE_LIST_NONE = 0,
		[ProtoEnum(Name = @"ALLIANCE_LIST_RECOMMENDED", Value = 1)]
		ALLIANCE_LIST_RECOMMENDED = 1,
		[ProtoEnum(Name = @"ALLIANCE_LIST_BOARD", Value = 2)]
		ALLIANCE_LIST_BOARD = 2,
		[ProtoEnum(Name = @"ALLIANCE_LIST_SEARCHED", Value = 3)]
		ALLIANCE_LIST_SEARCHED = 3,
	}
}
