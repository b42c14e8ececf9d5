/// <summary>
/// Shows the player's glory rank (from the glory scripts) and points; upgrade sends the rank
/// upgrade, buy opens the glory purchase. A player update refreshes it.
/// </summary>
public class PlayerGloryMediator : Mediator<PlayerGloryDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.SetTexts(DI18n.T("dialog.glory.title"), DI18n.T("dialog.glory.desc"), DI18n.T("button.upgrade"));
        View.hdlOk = () => ScreenRequests.SendEmpty(common.RequestId.H_PUT_UPGRADE_FEATS_LEVEL);
        UIEventListener.Get(View.btnBuy.gameObject).onClick = go => App.GUIMgr.OpenDialog(GUIDialogId.GloryBuyDialog, GUIDialogId.PlayerGloryDialog);
        // The glory exchange guide (desireGloryExchange) focuses the buy button.
        FTEMask.AddTrigger(FTETriggerDefine.playerInfoMenuBuyGroly, View.btnBuy.gameObject);
        AddListener(EventId.PlayerUpdate, param1 => Refresh());
        Refresh();
    }

    void Refresh()
    {
        PlayerProxy player = App.ProxyMgr.PlayerProxy;
        int rank = (int)player.player.featsLevel;
        View.lblRank.text = (string)player.GetGloryDat("RankName", rank);
        View.sprRank.spriteName = (string)player.GetGloryDat("RankIconS", rank);
        View.lblFeats.text = player.player.feats.ToString();
    }
}
