/// <summary>
/// Relays fortune wheel updates to LuckyTurnTableMenu. Each FortuneWheelDataUpdate must carry a
/// Tupple&lt;bool, string, bool&gt; of (shown, activity name, can-free), which is passed to
/// SetShowState. Opening resets the icon to hidden with no free flag.
/// </summary>
public class LuckyTurnTableMediator : Mediator<LuckyTurnTableMenu>
{
	#region Overrides from Mediator

	public override void OnRegister()
	{
		base.OnRegister();
        AddListener(EventId.FortuneWheelDataUpdate, delegate(object param)
        {
            Tupple<bool, string, bool> t = param as Tupple<bool, string, bool>;
            View.SetShowState(t.Item1, t.Item2, t.Item3);
        });
	}

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.SetShowState(false, null, false);
    }

    #endregion
}
