/// <summary>
/// Mediator that hides the daily activity menu when opened in FTE mode and shows it again on
/// FTEFinish. On FTEInited it registers the label's object as the "TopLeftMenuDailyQuest" FTE mask
/// trigger.
/// </summary>
public class DailyActivityMenuMediator : Mediator<DailyActivityMenu>
{
	public DailyActivityMenuMediator() : base()
	{}
	
	public override void OnRegister()
	{
        base.OnRegister();


        AddListener(EventId.FTEFinish, (param) => 
        {
            View.gameObject.SetActive(true);
        });
        

        AddListener(EventId.FTEInited, OnTriggerFTEStart);
    }


    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        if (AppEnv.IsFTE)
        {
            OnFTEInit(null);
        }

    }

	private void OnFTEInit(object param)
    {
        View.gameObject.SetActive(false);
    }


    private void OnTriggerFTEStart(object param)
    {
        FTEMask.AddTrigger("TopLeftMenuDailyQuest", View.nameLb.gameObject);
    }
}
