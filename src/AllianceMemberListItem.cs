using System;
using UnityEngine;
using proto_structs;

/// <summary>
/// A member of the player's alliance: name, level, title and power; a tap goes to the member.
/// </summary>
public class AllianceMemberListItem : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblLevel;
    public UILabel lblTitle;
    public UILabel lblPower;
    public UISprite sprIcon;

    public void SetData(AllianceMember member, Action<string> onClick)
    {
        lblName.text = member.playerName;
        lblLevel.text = member.playerLevel.ToString();
        lblTitle.text = AllianceProxy.getTitle(member.title);
        lblPower.text = member.power.ToString();
        sprIcon.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, member.playerIcon);
        UIEventListener.Get(gameObject).onClick = go =>
        {
            if (onClick != null)
            {
                onClick(member.playerId);
            }
        };
    }
}
