/*
 * Draws the election tab of the camp-leader window from the proxy's sign_in_view_info. Init hides
 * both panels. When the realm is shut down, Init shows a locked style, and later UpdateInfos and
 * UpdateTime calls return early. UpdateInfos chooses a layout by campaign status (prepare or sign,
 * vote, or waiting) and stores the round's end value and the label prefix. UpdateTime, called from
 * the heartbeat, writes the prefix plus the remaining time, and once the time reaches zero it
 * requests new sign-up info one time. The button handlers open the sign-up or vote dialogs.
 */
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

public class CampLeaderElectSubView : CampLeaderBaseSubView
{
    public UILabel lbl_title;
    public UILabel lbl_desc;
    public UILabel lbl_time_remain;
    public UISprite spr_remain_time_bg;

    public Color color_remain_time_prepare;
    public Color color_remain_time_sign;
    public Color color_remain_time_vote;

    public TooltipBtn tool_tip;
    //prepare
    public GameObject obj_prepare;
    public UIButton btn_sign;
    public UILabel lbl_sign;
    public UIButton btn_show_piror;
    public UILabel lbl_show_piror;
    public UILabel lbl_need_gold;
    public UILabel lbl_can_not_sign;

    //vote
    public GameObject obj_vote;
    public UIButton btn_vote;
    public UILabel lbl_vote;
    public UILabel lbl_reward_tip;
    public UILabel lbl_limit_tip;

    /// <summary>
    /// Taken from roundLeftTime and passed to ApplicationProxy.SecondsRemain on every tick.
    /// </summary>
    long end_time = 0;
    /// <summary>
    /// Coloured label prefix placed before the countdown. It is set by whichever layout was shown
    /// last.
    /// </summary>
    string remain_time_key;
    /// <summary>
    /// Makes an expired countdown send only one RequestSignUpInfo. Init and UpdateInfos clear it
    /// again.
    /// </summary>
    bool is_request = false;

    /// <summary>
    /// Set to false at Init when the realm status is shutdown, which stops all later updates.
    /// </summary>
    bool is_open_serve = true;

    /// <summary>
    /// Cleared for the waiting status, whose label shows fixed text instead of a countdown.
    /// </summary>
    bool need_refresh_time = true;

    public override void Init()
    {
        Utils.SetActive(obj_prepare, false);
        Utils.SetActive(obj_vote, false);

        tool_tip.msg = DI18n.T("hints.campleader_election");
        is_request = false;
        is_open_serve = App.ProxyMgr.LoginProxy.realm_status != RealmStatus.REALM_STATUS_SHUTDOWN;
        if(is_open_serve)
        {
            return;
        }
        
        ShowLockServeStyle();
    }

    public void UpdateInfos()
    {
        if(is_open_serve == false)
        {
            return;
        }

        is_request = false;

        RpCampLeaderShipCampaignInfo current_info = App.ProxyMgr.CampLeadershipProxy.sign_in_view_info;
        // With no info yet the display stays as it is. is_request has already been cleared, so a
        // later expiry can request again.
        if (current_info == null)
        {
            return;
        }
        end_time = (long)current_info.roundLeftTime;

        // Prepare and sign share one layout. Statuses not listed change nothing, and
        // need_refresh_time keeps its previous value.
        switch (current_info.status)
        {
            case CampLeaderShipStatus.PREPARE:
            case CampLeaderShipStatus.SIGN:
                ShowSignStyle(current_info);
                need_refresh_time = true;
                break;
            case CampLeaderShipStatus.VOTE:
                ShowVoteStyle(current_info);
                need_refresh_time = true;
                break;
            case CampLeaderShipStatus.WAITING:
                ShowWaitOpenInfoStyle();
                need_refresh_time = false;
                break;
            default:
               break;
        }
    }

    void ShowLockServeStyle()
    {
        Utils.SetActive(obj_prepare, false);
        Utils.SetActive(obj_vote, false);

        lbl_desc.text = DI18n.T("dialog.camp_election.sign_up_desc");
        remain_time_key = "[ffa800]" + DI18n.T("dialog.camp_election.sign_up_start_time") + "[-]";
        lbl_title.text = DI18n.T("button.campleader_election");

        // The locked style shows the start-time prefix followed by dashes instead of a time.
        lbl_time_remain.text = remain_time_key + "   --";
    }

    void ShowSignStyle(RpCampLeaderShipCampaignInfo info)
    {
        Utils.SetActive(obj_prepare, true);
        Utils.SetActive(obj_vote, false);

        lbl_desc.text = DI18n.T("dialog.camp_election.sign_up_desc");
        // In round 1 the show-prior button is hidden and the sign button moves to the vote
        // button's position.
        if (info.round == 1)
        {
            btn_sign.transform.localPosition = btn_vote.transform.localPosition;
            Utils.SetActive(btn_show_piror.gameObject, false);
        }
        lbl_sign.text = DI18n.T("button.camp_leader_sign_up");
        lbl_show_piror.text = DI18n.T("button.camp_leader_pre_vote_result");
       
        // During preparation the sign button is disabled and the prefix announces the start time.
        if (info.status == CampLeaderShipStatus.PREPARE)
        {
            btn_sign.isEnabled = false;
            lbl_title.text = DI18n.T("button.campleader_election");
            remain_time_key = "[ffa800]" + DI18n.T("dialog.camp_election.sign_up_start_time") + "[-]";
            spr_remain_time_bg.color = color_remain_time_prepare;

            Utils.SetActive(lbl_need_gold.gameObject, false);
        }
        else
        {
            lbl_title.text = DI18n.T("dialog.camp_election.sign_up_title");
            remain_time_key = "[ffa800]" + DI18n.T("dialog.camp_election.sign_up_left_time") + "[-]";
            spr_remain_time_bg.color = color_remain_time_sign;
            
            // During sign-up the button and the extra labels depend on the player's own sign-up
            // state.
            switch (info.mySignUpStatus)
            {
                case CampOpterateStatus.HAS_OPERATED:
                    btn_sign.isEnabled = false;
                    lbl_sign.text = DI18n.T("button.camp_leader_signed_up");

                    Utils.SetActive(lbl_can_not_sign.gameObject, false);
                    Utils.SetActive(lbl_need_gold.gameObject, false);
                    break;
                case CampOpterateStatus.CAN_NOT_OPERATE:
                    btn_sign.isEnabled = false;

                    Utils.SetActive(lbl_can_not_sign.gameObject, true);
                    Utils.SetActive(lbl_need_gold.gameObject, false);
                    lbl_can_not_sign.text = DI18n.T("dialog.camp_election.cannot_sign_up");
                    break;
                case CampOpterateStatus.HAS_NOT_OPERATED:
                    btn_sign.isEnabled = true;

                    Utils.SetActive(lbl_can_not_sign.gameObject, false);
                    Utils.SetActive(lbl_need_gold.gameObject, true);
                    // Shows the configured parameter text, or 1000 when the parameter is missing.
                    lbl_need_gold.text = GDSKit.parameter.HasInstance("camp_leadership_sign_up_cost_gold") ? GDSKit.parameter.GetInstance("camp_leadership_sign_up_cost_gold").parameter_value : 1000.ToString();
                    break;
                default:
                    break;
            }
        }
    }

    void ShowVoteStyle(RpCampLeaderShipCampaignInfo info)
    {
        Utils.SetActive(obj_prepare, false);
        Utils.SetActive(obj_vote, true);

        lbl_title.text = DI18n.T("dialog.camp_election.vote_title");
        lbl_desc.text = DI18n.T("dialog.camp_election.vote_desc");
        lbl_vote.text = DI18n.T("button.camp_leader_vote");
        remain_time_key = "[ffa800]" + DI18n.T("dialog.camp_election.vote_left_time") + "[-]";
        spr_remain_time_bg.color = color_remain_time_vote;

        // Voting needs the player level to reach VoteLimitLevel. Below it, the limit tip shows
        // that level through the camp_leadership_vote_need_level placeholder and the button is
        // disabled.
        if (App.ProxyMgr.PlayerProxy.player.level >= App.ProxyMgr.CampLeadershipProxy.VoteLimitLevel)
        {
            Utils.SetActive(lbl_limit_tip.gameObject, false);
            btn_vote.isEnabled = true;
        }
        else
        {
            Utils.SetActive(lbl_limit_tip.gameObject, true);
            Dictionary<string, object> replace_dic = new Dictionary<string, object>();
            replace_dic.Add("camp_leadership_vote_need_level", App.ProxyMgr.CampLeadershipProxy.VoteLimitLevel);
            lbl_limit_tip.text = DI18n.T("dialog.camp_election.level_limit", replace_dic);
            btn_vote.isEnabled = false;
        }

        lbl_reward_tip.text = DI18n.T("dialog.camp_election.vote_glory");

        // A non-empty myVotePlayerId changes only the button text. The enabled state is still set
        // by the level check above.
        if(string.IsNullOrEmpty(info.myVotePlayerId) == false)
        {
            lbl_vote.text = DI18n.T("button.camp_leader_voted");
        }
     }

    public void ShowWaitOpenInfoStyle()
    {
        // Fixed text replaces the countdown. UpdateInfos clears need_refresh_time for this status,
        // so UpdateTime does not overwrite it.
        lbl_time_remain.text = DI18n.T("dialog.camp_leader.sign_up_after_capital_war");
        Utils.SetActive(obj_prepare, true);
        Utils.SetActive(obj_vote, false);

        lbl_desc.text = DI18n.T("dialog.camp_election.sign_up_desc");
        lbl_sign.text = DI18n.T("button.camp_leader_sign_up");
        lbl_show_piror.text = DI18n.T("button.camp_leader_pre_vote_result");

        btn_sign.isEnabled = false;
        lbl_title.text = DI18n.T("button.campleader_election");
        spr_remain_time_bg.color = color_remain_time_prepare;

        Utils.SetActive(lbl_need_gold.gameObject, false);
    }

    public void OnBtnSignClick()
    {
        // The cost is parsed from the parameter table and compared with the player's gold. Too
        // little gold opens the gold-shortage dialog instead of the sign-up dialog.
        ulong cost_gold = ulong.Parse(GDSKit.parameter.GetInstance("camp_leadership_sign_up_cost_gold").parameter_value);
        if (App.ProxyMgr.PlayerProxy.player.gold < cost_gold)
        {
            App.GUIMgr.OpenGoldNotEnough();
            return;
        }

        App.GUIMgr.OpenDialog(GUIDialogId.SignCampLeader);
    }

    public void OnBtnShowPirorInfoClick()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.VoteCampLeader, VoteDialogType.prior);
    }

    public void OnBtnVoteClick()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.VoteCampLeader, VoteDialogType.now);
    }

    public void UpdateTime()
    {
        if(is_open_serve == false
            || need_refresh_time == false)
        {
            return;
        }

        // time_left is unsigned, so the check below is true only at exactly zero. From then on the
        // request is sent once, and is_request stays set until UpdateInfos or Init runs.
        ulong time_left = App.ProxyMgr.ApplicationProxy.SecondsRemain((ulong)end_time);
        lbl_time_remain.text = remain_time_key + TimeFormatter.FormatH2M2S2Trim((int)time_left, 3);
        if (time_left <= 0 && is_request == false)
        {
            App.ProxyMgr.CampLeadershipProxy.RequestSignUpInfo();
            is_request = true;
        }
    }
}
