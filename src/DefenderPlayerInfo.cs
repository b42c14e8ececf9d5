using proto_structs;
using UnityEngine;

/// <summary>
/// The player of one defender row: head, name, level, camp and alliance. A type of 0 is the
/// defending player himself, whose mark is shown; 1 is a player reinforcing him.
/// </summary>
public class DefenderPlayerInfo : MonoBehaviour
{
    public UISprite sprHeadIcon;
    public UILabel lblPlayerName;
    public UILabel lblLevel;
    public UISprite sprCamp;
    public UILabel lblAllianceName;
    public GameObject defenderMark;

    public void SetData(RpPlayerInfo player, int type)
    {
        sprHeadIcon.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, player.playerIcon);
        lblPlayerName.text = player.playerName;
        lblLevel.text = player.playerLevel.ToString();
        sprCamp.spriteName = RankListProxy.CampIcon[(int)player.camp];
        lblAllianceName.text = string.IsNullOrEmpty(player.allianceId) ? string.Empty : string.Format("[{0}]{1}", player.allianceTag, player.allianceName);
        defenderMark.SetActive(type == 0);
    }
}
