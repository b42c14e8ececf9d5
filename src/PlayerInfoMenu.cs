/*
 * Top-left player panel showing name, level, exp progress, camp, VIP level, total power, server
 * clock and date, plus a glory unlock effect. Init sets the fixed texts and clock; SetData fills
 * in everything else from the player record and proxies. PlayerInfoMenuMediator decides when each
 * one runs.
 */
using UnityEngine;

public class PlayerInfoMenu : ChromeIconsMenu
{
    public UILabel lblPower;  //玩家总战力
    public UILabel lblFixPower; //战力的固定文字，如：战力
    public UILabel lblTitle;
    public UILabel lblLevel;
    public UISprite sprCamp;
    public UISprite sprIcon;
    public Color colEnergyFront;
    public Color colEnergyEnd;
    public UIProgressBar pgbExp;
    public UILabel lblVIPLevel;
    public GameObject GloryCanUnlockEff;
    public UILabel lblClock;
    public UILabel lblDate;
    public GameObject playerHead;
    public GameObject objVipIcon; 

    public void Init()
    {
        lblFixPower.text = DI18n.T("common.power");
        // Forces the anchor layout to update right after the text changes.
        lblFixPower.GetComponent<GUIAnchor>().ForceUpdateLayouts(false);

        lblClock.text = App.ProxyMgr.ApplicationProxy.GetServerClock();
        lblDate.text = App.ProxyMgr.ApplicationProxy.GetServerDate();
    }

    public void SetData(proto_structs.RpPlayer playerInfo, int curLvExp, int nextLvExp, int vipLevel)
    {
        lblTitle.text = playerInfo.name;
        lblLevel.text = playerInfo.level.ToString();
        // Fraction of the current level's exp range already earned: exp 150, level start 100 and
        // next 300 gives 50/200 = 0.25.
        pgbExp.value = (float)((int)playerInfo.exp - curLvExp) / (float)(nextLvExp - curLvExp);

        // 玩家头像
        sprIcon.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, playerInfo.icon);

        // The camp type is used directly as an index into the camp icon table.
        sprCamp.spriteName = RankListProxy.CampIcon[(int)playerInfo.campType];

        lblVIPLevel.text = vipLevel.ToString();
        lblPower.text = UILabel.FormateNumberText(App.ProxyMgr.MarchTeamProxy.GetPlayerPower().ToString(),UILabel.NumShowType.Full) ;
        var realm_id = (int)App.ProxyMgr.PlayerProxy.GetGloryDat("MyRank");
        UpdateCanUnlockGloryUI();
    }

    public void UpdateCanUnlockGloryUI()
    { 
        // The glory value for "NeedNotify" is unboxed as a bool and switches the unlock effect on
        // or off.
        var canUnlockReward = (bool)App.ProxyMgr.PlayerProxy.GetGloryDat("NeedNotify");
        GloryCanUnlockEff.SetActive(canUnlockReward);
    }

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);
    }

    public void OnPlayerIconClicked()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.PlayerInfo, App.ProxyMgr.PlayerProxy.player.id);
    }

    public void OnVIPClick()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.VIPDetail);
    }
}
