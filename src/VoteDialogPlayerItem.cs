/*
 * Fills one candidate row of the camp vote dialog and forwards its clicks. SetData shows the
 * candidate's icon, level, name, alliance tag, declaration and vote count. It sets the vote button
 * from the id already voted for and from whether voting is running. The stored playerId is what
 * both the vote handler and the head click use.
 */
using System;
using UnityEngine;
using proto_structs;
using System.Collections.Generic;

public class VoteDialogPlayerItem : MonoBehaviour
{
    #region kRARVotePlayerHead
    public UISprite spr_head;
    #endregion

    #region kRAVotePlayerInfo
    public UILabel lbl_level;
    #endregion

    #region kRARVotePlayerName
    public UILabel lbl_name;
    #endregion

    #region kRARVotePlayerX7Name
    public UILabel lbl_alliance_name;
    #endregion

    #region kRARVotePlayerNotice
    public UILabel lbl_desc;
    #endregion

    #region kRARVoteTicketNum
    public UILabel lbl_ticket_num;
    #endregion

    #region kRARVoteTicket
    public UILabel lbl_ticket;
    #endregion

    #region kRAVotePlayerLv
    public UILabel lbl_vip_level;
    #endregion

    #region kRARVote
    public UIButton btn_vote;
    public UILabel lbl_vote;
    #endregion

    /// <summary>
    /// Set by whoever owns the row; a click with no handler does nothing.
    /// </summary>
    public Action<string> vote_click_handler;
    private string player_id;

    public void SetData(CampCandidate info, string vote_id, bool is_running)
    {

        this.spr_head.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, info.icon);
        this.lbl_name.text = info.name;
        // An empty tag shows nothing; otherwise brackets are added, e.g. ABC becomes [ABC].
        this.lbl_alliance_name.text = string.IsNullOrEmpty(info.allianceTag) ? string.Empty : "[" + info.allianceTag + "]";
        this.lbl_level.text = info.level.ToString();

        // An empty declaration falls back to a default text naming the viewer's own camp.
        if (string.IsNullOrEmpty(info.declaration))
        {
            Dictionary<string, object> replace = new Dictionary<string, object>();
            replace.Add("camp_name", DI18n.T("common.camp" + ((int)App.ProxyMgr.PlayerProxy.player.campType).ToString()));

            this.lbl_desc.text = DI18n.T("dialog.camp_election.sign_up_declaration_default", replace);
        }
        else
        {
            this.lbl_desc.text = info.declaration;
        }
        this.lbl_vip_level.text = info.vipLevel.ToString();
        player_id = info.playerId;

        // vote ticket
        lbl_ticket.text = DI18n.T("dialog.camp_election.current_votes") + ":";
        lbl_ticket_num.text = info.voteNum.ToString();

        // Once the player has voted, every row is disabled, and only the voted candidate's row
        // reads as voted.
        if (!string.IsNullOrEmpty(vote_id))
        {
            btn_vote.isEnabled = false;
            if (info.playerId.Equals(vote_id))
            {
                lbl_vote.text = DI18n.T("button.camp_leader_voted");
            }
            else
            {
                lbl_vote.text = DI18n.T("button.camp_leader_vote");
            }
        }
        else if (is_running)
        {
            btn_vote.isEnabled = true;
        }
        else
        {
            btn_vote.isEnabled = false;
        }
    }

    public void OnBtnVoteClick()
    {
        if (vote_click_handler != null)
        {
            vote_click_handler(player_id);
        }
    }

    public void OnPlayerHeadClick()
    {
        // The player's own row opens the info dialog and other rows open the operate dialog; both
        // are given the player id.
        if (player_id == App.ProxyMgr.PlayerProxy.playerId)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.PlayerInfo, this.player_id);
        }
        else
        {
            App.GUIMgr.OpenDialog(GUIDialogId.PlayerOperate, this.player_id);
        }
    }
}
