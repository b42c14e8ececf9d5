
/**
 * @MainChrome左上角的联盟帮助菜单。
 */
public class AllianceHelpMenuMediator : Mediator<AllianceHelpMenu>
{
	public override void OnRegister()
	{
		base.OnRegister();
		View.hdlBtnAllianceClicked = OnBtnAllianceHelpClicked;
		// The count is read only here at registration; this mediator has no listener to refresh
		// it.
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
