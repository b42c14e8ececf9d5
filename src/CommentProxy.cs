/*
 * Handles the rating flow. A server request claims the rating reward, and the reply either shows a
 * gold toaster and marks a follow-up dialog as pending, or sends the player straight to the store
 * page. A later call to CheckShouldPopGoToCommentDialog opens that follow-up dialog once. The
 * class also opens store review pages and a support page built from the player's data, and DoInit
 * and DoDestroy add and remove the same socket listener.
 */
using System;
using proto_structs;
using UnityEngine;
using GDSKit;
using common;

public class CommentProxy : Proxy
{
    /// <summary>
    /// Set from the last reward reply and cleared once the follow-up dialog opens, so the dialog
    /// opens at most once per successful claim.
    /// </summary>
    private bool isWaitingPopGotoDialog = false;

    public CommentProxy()
    {
    }

    public override void DoInit()
    {
        App.SocketMgr.AddListener(ResponseId.RATE_REWARD, OnRateReward);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(ResponseId.RATE_REWARD, OnRateReward);
    }

    private void OnRateReward(object rp)
    {
        RpRateReward rate_reward = rp as RpRateReward;
        isWaitingPopGotoDialog = rate_reward.success;
        if (rate_reward.success)
        {
            MailRewardToaster.MailAttachmentToasterInfo toastInfo = new MailRewardToaster.MailAttachmentToasterInfo();
            toastInfo.title = DI18n.T("toaster.comment.positive");
            // The reward amount comes from config text, and Convert.ToInt32 throws if that text is
            // not a whole number.
            toastInfo.goldReward = Convert.ToInt32(parameter.GetInstance("comment_reward").parameter_value);
            App.GUIMgr.ShowToaster(toastInfo, false);
        }
        else
        {
            App.ProxyMgr.CommentProxy.GotoGooglePlay();
        }
    }

    public void RequestRateReward()
    {
        RqData rq = RequestVO.CreateEmpty();
        App.SocketMgr.SendProto(RequestId.H_CLAIM_RATE_REWARD, rq.seqNum, rq, true);
    }

    public void CheckShouldPopGoToCommentDialog()
    {
        if (isWaitingPopGotoDialog)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.GoToCommentDialog);
            isWaitingPopGotoDialog = false;
        }
    }

    /** 直接跳转iOS上的商店页 */
    public void GotoAppStore()
    {
        string url = "itms://itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=1256997864";
        // 策划需要能配一下这个url，防止下架了XD
        parameter app_store_url = parameter.GetInstance("app_store_comment_url");
        // A non-empty configured value replaces the built-in address.
        if (app_store_url != null && !string.IsNullOrEmpty(app_store_url.parameter_value))
        {
            url = app_store_url.parameter_value;
        }
        PlatformManager.Instance.Utils.ShowIOSReviewAlert(url);
    }

    public void GotoGooglePlay()
    {
        string packageName = "rnr.game.thrones.kingdoms";
        string url = "market://details?id=" + packageName;
        Application.OpenURL(url);
    }

    public void GotoWeltevel()
    {
        RpPlayer player = App.ProxyMgr.PlayerProxy.player;
        string user_id = App.ProxyMgr.PlayerProxy.player.userId;
        string cretate_date = TranslatePlayerCreateAt(player.createAt);// eg:03172015 -- month day year
        string lang_code = GetCompatibleLanguage(App.ProxyMgr.ApplicationProxy.ApplicationLocale);
        string realm = player.realmId.ToString();
        string player_name = player.name;
        string consume_gold = App.ProxyMgr.ApplicationProxy.user.totalCharge.ToString();
        // Puts the player's id, account creation date, total charge, language code, realm and name
        // into the URL.
        string url = Utils.GenURL(user_id, cretate_date, consume_gold, lang_code, realm, player_name);
        Application.OpenURL(url);
    }

    private static string TranslatePlayerCreateAt(long createAt)
    {
        //Month Day Year
        DateTime time = TimeFormatter.TimeToDateTime((ulong)createAt);
        // Joins a two-digit month, a two-digit day and a four-digit year with no separators.
        return string.Format("{0:D2}", time.Month) + string.Format("{0:D2}", time.Day) + string.Format("{0:D4}", time.Year);
    }

    public static string GetCompatibleLanguage(Locale locale)
    {
        if (locale == Locale.ZS)
        {
            return "zh-cn";
        }
        else if (locale == Locale.ZT)
        {
            return "zh-tw";
        }
        else if (locale == Locale.JA)
        {
            return "ja-JP";
        }
        else if (locale == Locale.KO)
        {
            return "ko-KR";
        }
        // Any locale other than the four above falls back to English.
        return "en";
    }
}
