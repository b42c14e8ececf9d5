/*
 * Codes the kind of march (attack, joining or launching a mass, reinforcement, resource transport,
 * treasure search, troop transport and mining) as 0 to 8.
 */
using ProtoBuf;

namespace proto_structs
{
	[ProtoContract(Name = @"BiMarchType")]
	public enum BiMarchType
	{
		/// <summary>
		/// M_NONE, value 0, is what an unset march type field reads as.
		/// </summary>
		[ProtoEnum(Name = @"M_NONE", Value = 0)]
		M_NONE = 0,
		[ProtoEnum(Name = @"M_ATK", Value = 1)]
		M_ATK = 1,
		[ProtoEnum(Name = @"M_JOIN_MASS", Value = 2)]
		M_JOIN_MASS = 2,
		[ProtoEnum(Name = @"M_LAUNCH_MASS", Value = 3)]
		M_LAUNCH_MASS = 3,
		[ProtoEnum(Name = @"M_REINFORCE", Value = 4)]
		M_REINFORCE = 4,
		[ProtoEnum(Name = @"M_CITY_TRANS_RES", Value = 5)]
		M_CITY_TRANS_RES = 5,
		[ProtoEnum(Name = @"M_TREASURE_SEARCH", Value = 6)]
		M_TREASURE_SEARCH = 6,
		[ProtoEnum(Name = @"M_TRANS_TROOPS", Value = 7)]
		M_TRANS_TROOPS = 7,
		[ProtoEnum(Name = @"M_RES_MINING", Value = 8)]
		M_RES_MINING = 8,
	}
}
