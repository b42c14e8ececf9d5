/// <summary>
/// Sets the guide title each time the menu opens and registers the icon as the
/// "mainChromeMapGuideMenu" FTE trigger. Registration happens at once if AppEnv.IsTriggerFTE is set
/// when the mediator registers, and also whenever FTEInited fires, so AddTrigger may run more than
/// once.
/// </summary>
public class MapGuideMenuMediator : Mediator<MapGuideMenu>
{
	#region Overrides from Mediator

	public override void OnRegister()
	{
		base.OnRegister();

        AddListener( EventId.FTEInited, (object a) => 
            {
                AddFTETrigger();
            });

        if (AppEnv.IsTriggerFTE)
        {
            AddFTETrigger();
        }
	}

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.Init();
    }

    #endregion

    private void AddFTETrigger()
    {
        FTEMask.AddTrigger("mainChromeMapGuideMenu", View.spr_icon);
    }
}
