/*
 * Tells whether an action is personal (1) or a mass (2), with 0 unset.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"BiScope")]
	public enum BiScope
	{
		[ProtoEnum(Name = @"S_NONE", Value = 0)]
		S_NONE = 0,
		[ProtoEnum(Name = @"S_PERSONAL", Value = 1)]
		S_PERSONAL = 1,
		[ProtoEnum(Name = @"S_MASS", Value = 2)]
		S_MASS = 2,
	}
}
