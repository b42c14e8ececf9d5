/// <summary>
/// The alliance's boss tab: asks for its page when shown and shows it (the next boss by name and
/// level, the count of the bosses open); its buttons open the boss dialogs.
/// </summary>
public class AllianceBossViewMediator : ShowHideMediator<AllianceBossView>
{
    public override void OnRegister()
    {
        base.OnRegister();
        View.lblDesc.text = DI18n.T("alliance.boss.desc");
        AddListener(EventId.AllianceBossIndexPageRecv, OnIndexPage);
        UIEventListener.Get(View.btnCall.gameObject).onClick = go => App.GUIMgr.OpenDialog(GUIDialogId.AllianceBossCall);
        UIEventListener.Get(View.btnRank.gameObject).onClick = go => App.GUIMgr.OpenDialog(GUIDialogId.AllianceBossRank);
        UIEventListener.Get(View.btnDrop.gameObject).onClick = go => App.GUIMgr.OpenDialog(GUIDialogId.AllianceBossDropItem);
        UIEventListener.Get(View.btnList.gameObject).onClick = go => App.GUIMgr.OpenDialog(GUIDialogId.AllianceMonsterList, App.ProxyMgr.AllianceBossProxy.GetMyOpenBoss());
    }

    public override void OnShow()
    {
        base.OnShow();
        ScreenRequests.SendEmpty(common.RequestId.H_GET_BOSS_SUMMON_INDEX_PAGE);
    }

    void OnIndexPage(object param)
    {
        var page = (proto_structs.RpBossSummonIndexPage)param;
        GDSKit.alliance_boss_configuration next = GDSKit.alliance_boss_configuration.GetInstance(page.nextMonsterId);
        string icon, name;
        AllianceBossProxy.GetMonsterIconAndName(next, out icon, out name);
        View.lblNext.text = name + " " + App.ProxyMgr.AllianceBossProxy.GetMonsterLevel(next);
        View.lblOpen.text = page.strongHoldList.Count.ToString();
    }
}
