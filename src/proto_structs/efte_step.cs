using ProtoBuf;

namespace proto_structs
{
	/// <summary>
	/// The tutorial's log steps. FTE_END, the player created, is logged under step 52 after its
	/// "52-3" create-user log: the log only moves forward, so it stands before step 53.
	/// </summary>
	[ProtoContract(Name = @"efte_step")]
	public enum efte_step
	{
		[ProtoEnum(Name = @"FTE_END", Value = 52)]
		FTE_END = 52,
	}

	/// <summary>
	/// The second part of a tutorial log: FTE_SUCCESS follows the create-user log's 3.
	/// </summary>
	[ProtoContract(Name = @"efte_step_status")]
	public enum efte_step_status
	{
		[ProtoEnum(Name = @"FTE_SUCCESS", Value = 4)]
		FTE_SUCCESS = 4,
	}
}
