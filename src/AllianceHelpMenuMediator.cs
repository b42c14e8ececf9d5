
/**
 * @MainChrome左上角的联盟帮助菜单。
 */
public class AllianceHelpMenuMediator : Mediator<AllianceHelpMenu>
{
	public override void OnRegister()
	{
		base.OnRegister();
		// A click on the view's help button sends the alliance help request through the proxy.
		View.hdlBtnAllianceClicked = OnBtnAllianceHelpClicked;
		AddListener(EventId.AllianceHelpUpdated, param => Refresh());
		// This first refresh makes the view show the current count before any AllianceHelpUpdated
		// event arrives.
		Refresh();
	}
	
	private void OnBtnAllianceHelpClicked()
	{
		App.ProxyMgr.AllianceProxy.DoAllianceHelp();
	}

	 /**
     * Refresh界面数据.
     */
    private void Refresh()
    {
		int allianceHelpCnt = App.ProxyMgr.AllianceProxy.GetAllianceHelpCount();
		
		View.SetData (allianceHelpCnt);
	}
}	
