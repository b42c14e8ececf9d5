/*
 * Fills one row of the capital war rank list: the rank as a medal sprite or a number, the player
 * name, the alliance text and banner, and the score. The ListView reuses rows, so SetData
 * overwrites every field, including the stored ids the click handlers use. An alliance banner is
 * created the first time a row shows an alliance and is shown or hidden after that.
 */
using proto_structs;
using UnityEngine;

public class CapitalWarRankItem : MonoBehaviour
{
    public UISprite spr_rank;

    public UILabel lbl_rank;

    public UILabel lbl_name;

    public UILabel lbl_alliance_name;
    public AllianceBanner alliance_banner_template;
    public UILabel lbl_score;
    public GameObject banner_anchor;

    private AllianceBanner banner;
    private string alliance_id;
    private string player_id;

    /// <summary>
    /// Medal sprites for ranks 1 to 3, indexed by rank - 1.
    /// </summary>
    private string[] rank_sprite_name = new string[] { "icon_1st", "icon_2nd", "icon_3rd" };

    public void SetData(CapitalWarPlayer info, int index)
    {
        player_id = info.playerId;
        alliance_id = info.allianceId;
        // index is the 1-based rank. Rank 2 shows the "icon_2nd" sprite, and rank 4 and above show
        // the number as text.
        if (index <= 3)
        {
            Utils.SetActive(spr_rank.gameObject, true);
            Utils.SetActive(lbl_rank.gameObject, false);
            spr_rank.spriteName = rank_sprite_name[index - 1];
        }
        else
        {
            Utils.SetActive(spr_rank.gameObject, false);
            Utils.SetActive(lbl_rank.gameObject, true);
            lbl_rank.text = index.ToString();
        }
        lbl_name.text = info.name;
        lbl_alliance_name.text = App.ProxyMgr.RankListProxy.GetAllianceText(info.allianceTag, info.allianceName);
        lbl_score.text = info.score.ToString();
        // A row with an alliance tag shows the banner, creating it under banner_anchor on first
        // use. A row without one hides any banner left from an earlier player that used this
        // reused row.
        if (!string.IsNullOrEmpty(info.allianceTag))
        {
            if(banner == null)
            {
                banner = GameObject.Instantiate(alliance_banner_template) as AllianceBanner;
                Utils.AddChildAndReset(banner_anchor, banner.gameObject, true, true);
            }
            Utils.SetActive(banner.gameObject, true);
            banner.SetFlagStr(info.allianceFlag);
        }
        else if(banner != null)
        {
            Utils.SetActive(banner.gameObject, false);
        }
    }

    public void OnPlayerNameClick()
    {
        // Opens the player dialog, for the local player as for anyone else.
        App.GUIMgr.OpenDialog(player_id == App.ProxyMgr.PlayerProxy.player.id ? GUIDialogId.PlayerInfo : GUIDialogId.PlayerInfo, player_id);
    }

    public void OnAllianceClick()
    {
        // Players without an alliance have an empty id, and the click does nothing.
        if (string.IsNullOrEmpty(alliance_id))
        {
            return;
        }
        App.GUIMgr.OpenDialog(GUIDialogId.AllianceShare, alliance_id);
    }
}
