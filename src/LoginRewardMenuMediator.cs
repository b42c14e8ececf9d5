/*
 * Starts Lua activity checking each time the menu opens. Once first-time experience is
 * initialized, it registers the menu's label as an FTE trigger.
 */
using UnityEngine;
public class LoginRewardMenuMediator : Mediator<LoginRewardMenu>
{
	#region Overrides from Mediator

	public override void OnRegister()
	{
		base.OnRegister();
        AddListener(EventId.FTEInited, OnFTEInit);
	}
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        ActivityLuaManager.GetInstance().StartLuaChecking();
    }
    private void OnFTEInit(object param)
    {
        // This requires View.nameLb to be assigned.
        FTEMask.AddTrigger("TopLeftMenuActivity", this.View.nameLb.gameObject);
    }

    #endregion
}
