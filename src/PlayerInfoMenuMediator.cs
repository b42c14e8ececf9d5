/*
 * Keeps PlayerInfoMenu current. On open it runs Init and a full Refresh; PlayerUpdate and
 * MarchTeamsReceived refresh it again and recheck the glory effect, since power depends on march
 * teams. Each heartbeat updates only the clock and date labels.
 */
using UnityEngine;

public class PlayerInfoMenuMediator : Mediator<PlayerInfoMenu>
{
    public override void OnRegister()
    {
        base.OnRegister();

        AddListener(EventId.PlayerUpdate, OnPlayerUpdate);
        AddListener(EventId.MarchTeamsReceived, OnPlayerUpdate);
        AddListener(EventId.HeartBeat, OnHeartBeat);

        AddListener(EventId.FTENobilityStart, (param) =>
        {
            FTEMask.AddTrigger("NobilityClickPlayerHead", View.playerHead);
        });
        AddListener(EventId.FTEInited, onFTEInit);
    }

	public override void OnOpen(object param)
	{
		base.OnOpen(param);

		View.Init();
        Refresh();

        // Registers the player head for the nobility tutorial on open as well as on
        // FTENobilityStart.
        FTEMask.AddTrigger("NobilityClickPlayerHead", View.playerHead);
    }

    private void OnCanUnlockGlory(object param)
    {
        View.UpdateCanUnlockGloryUI();
    }

	void OnPlayerUpdate(object param)
	{
		Refresh();
        OnCanUnlockGlory(param);
	}

	void OnHeartBeat(object param)
	{
		View.lblClock.text = App.ProxyMgr.ApplicationProxy.GetServerClock();
		View.lblDate.text = App.ProxyMgr.ApplicationProxy.GetServerDate();	
	}

	void Refresh()
	{
        // The next-level row is read for level+1, capped at MAX_LEVEL; level 37 reads rows 37 and
        // 38.
        var MAX_LEVEL = 100;

		PlayerProxy proxy = App.ProxyMgr.PlayerProxy;
		int levelFrom = (int)proxy.player.level;
		GDSKit.player_level dat = GDSKit.player_level.GetInstance(levelFrom);
        GDSKit.player_level datNext = GDSKit.player_level.GetInstance(Mathf.Min(levelFrom + 1, MAX_LEVEL));
        View.SetData(proxy.player, dat.player_exp, datNext.player_exp, App.ProxyMgr.VIPProxy.VIPLevel());
    }

    private void onFTEInit(object param)
    {
        FTEMask.AddTrigger("mainChromePlayerInfoView", View.playerHead);
        FTEMask.AddTrigger("mainChromePlayerVipInfo", View.objVipIcon);
    }
}
