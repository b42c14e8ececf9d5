using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// What the player can do to another player: the target's name, level and alliance with its
/// banner, and one button an action the mediator allows. Until the target's info arrives it shows
/// no buttons.
/// </summary>
public class PlayerOperateDialog : GUIDialog
{
    public UILabel lblName;
    public UILabel lblLevel;
    public UILabel lblAlliance;
    public UISprite sprIcon;
    public GameObject bannerRoot;
    public UIGrid buttonGrid;

    private AllianceBanner _banner;

    public void initBanner()
    {
        GameObject go = NGUITools.AddChild(bannerRoot, App.ResMgr.LoadSync<GameObject>("AllianceBanner"));
        _banner = go.GetComponent<AllianceBanner>();
    }

    public void SetData()
    {
        SetData(new List<PlayerOperateMediator.PlayerOperateFuncBtnInfo>(), null);
    }

    public void SetData(List<PlayerOperateMediator.PlayerOperateFuncBtnInfo> buttons, RpPlayerInfo player)
    {
        lblName.text = player != null ? player.playerName : string.Empty;
        lblLevel.text = player != null ? player.playerLevel.ToString() : string.Empty;
        bool inAlliance = player != null && !string.IsNullOrEmpty(player.allianceId);
        lblAlliance.text = inAlliance ? "[" + player.allianceTag + "]" + player.allianceName : string.Empty;
        bannerRoot.SetActive(inAlliance);
        if (inAlliance && _banner != null)
        {
            _banner.SetFlagStr(player.allianceFlag);
        }
        if (player != null)
        {
            sprIcon.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, player.playerIcon);
        }
        var rows = UIGridItems.Fill<PlayerOperateFuncBtn>(buttonGrid, "PlayerOperateFuncBtn", buttons.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].SetData(buttons[i]);
        }
    }
}
