/*
 * Shows one pending alliance application as a list row. SetData fills the head icon, level and
 * name from the application and keeps its player id. The agree and refuse handlers pass that
 * stored id to whichever callback the owning list assigned.
 */
using UnityEngine;
using System;
using proto_structs;

public class AllianceApplicationListItem : MonoBehaviour
{
    public UISprite sprPlayerIcon;
    public UILabel lblPlayerLevel;
    public UILabel lblPlayerName;
    public UIButton btnAgree;
    public UIButton btnRefuse;

    /// <summary>
    /// Holds the id from the last SetData call, so a recycled row reports whichever application it
    /// was most recently bound to.
    /// </summary>
    private string mPlayerId = string.Empty;
    public Action<string> hdlBtnAgreeClicked;
    public Action<string> hdlBtnRefuseClicked;

    public void SetData(AllianceApplication data)
    {
        mPlayerId = data.playerId;
        sprPlayerIcon.spriteName = (App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, data.playerIcon));
        lblPlayerLevel.text = data.playerLevel.ToString();
        lblPlayerLevel.GetComponent<GUIAnchor>().SetDirty();
        lblPlayerName.text = data.playerName;
        lblPlayerName.GetComponent<GUIAnchor>().SetDirty();
    }

    public void onBtnAgreeClicked()
    {
        if (hdlBtnAgreeClicked != null)
        {
            hdlBtnAgreeClicked(mPlayerId);
        }
    }

    public void onBtnRefuseClicked()
    {
        if (hdlBtnRefuseClicked != null)
        {
            hdlBtnRefuseClicked(mPlayerId);
        }
    }
}
