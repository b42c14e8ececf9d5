/*
 * Initialises the reward dialog once on register, then fills it with the reward list passed on
 * each open.
 */
using proto_structs;

public class TournamentScoreRewardMediator : Mediator<TournamentScoreRewardDialog>
{
	public override void OnRegister()
	{
		base.OnRegister();
		View.Init();
	}

	public override void OnOpen(object param)
	{
		var vo = param as System.Collections.Generic.List<proto_structs.Reward>;

		View.SetData(vo);
	}
}
