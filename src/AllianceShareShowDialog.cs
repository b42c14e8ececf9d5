/*
 * Shows a shared alliance's summary and lets the player join or apply. ShowAllianceInfo must run
 * first: it fills the labels and adds a banner. It also records the alliance id, whether the
 * player's camp matches, and whether joining is direct or by application. OnBtnJoinClick then runs
 * further checks and asks AllianceProxy to apply, closing the dialog with a toast on success.
 */
using UnityEngine;

public class AllianceShareShowDialog : GUIDialog
{
    //==========================
    public AllianceBanner banner_temp;
    public GameObject banner_anchor;//banner所在容器
    //==========================
    public UILabel lbl_name;
    public UILabel lbl_level;
    public UILabel lbl_language;
    public UILabel lbl_leader;
    public UILabel lbl_power;
    public UILabel lbl_join;
    public UILabel lbl_level_limit;
    public UILabel lbl_member;
    //==========================
    public UIButton btn_join;
    //==========================
    public UILabel lbl_level_word;
    public UILabel lbl_language_word;
    public UILabel lbl_leader_word;
    public UILabel lbl_power_word;
    public UILabel lbl_level_limit_word;
    public UILabel lbl_member_word;
    //==========================


    private bool open_enrollment = false;
    private string alliance_id = null;
    private bool same_camp = false;
    private bool can_join_direct = false;//是否可以直接加入

    public void ShowAllianceInfo(proto_structs.RpAllianceSummaryInfo param)
    {
        var allianceInfo = param.info;
        alliance_id = allianceInfo.id;
        same_camp = (App.ProxyMgr.PlayerProxy.player.campType == allianceInfo.camp);
        // A new banner is instantiated under banner_anchor on each call.
        AllianceBanner banner_item = Instantiate(banner_temp) as AllianceBanner;
        Utils.AddChildAndReset(banner_anchor, banner_item.gameObject);
        banner_item.SetFlagStr(allianceInfo.flag);
        // The alliance's level selects its config row. That row's quantity_limit is the member cap
        // used for both the colored count and the join check.
        var allianceConfig = GDSKit.alliance.GetInstance((int)allianceInfo.level);

        lbl_name.text = "[" + allianceInfo.tag + "]  " + allianceInfo.name;
        lbl_level_word.text = DI18n.T("alliance.level");
        lbl_level.text = allianceInfo.level.ToString();
        lbl_language_word.text = DI18n.T("dialog.alliance.language");
        lbl_language.text = DI18n.T("dialog.setting.translate." + allianceInfo.lang.ToString().ToLower());
        lbl_leader_word.text = DI18n.T("alliance.rank_1");
        lbl_leader.text = allianceInfo.leaderName;
        lbl_power_word.text = DI18n.T("alliance.power");
        lbl_power.text = allianceInfo.power.ToString();
        lbl_level_limit_word.text = DI18n.T("alliance.join_level_limit");
        lbl_level_limit.text = allianceInfo.requiredLevel.ToString();
        lbl_member_word.text = DI18n.T("alliance.member");

        // A full alliance shows the whole count in one color, e.g. 30/30. Otherwise the current
        // count and the /limit part are colored apart, e.g. 12 then /30.
        if (allianceInfo.memberCount >= allianceConfig.quantity_limit)
        {
            lbl_member.text = "[f0c067]" + allianceInfo.memberCount + "/" + allianceConfig.quantity_limit + "[-]";
        }
        else
        {
            lbl_member.text = "[c4b596]" + allianceInfo.memberCount + "[f0c067]" + "/" + allianceConfig.quantity_limit + "[-]";
        }

        open_enrollment = allianceInfo.openEnrollment;
        if (open_enrollment)
        {
            lbl_join.text = DI18n.T("button.join");
            can_join_direct = true;
        }
        else
        {
            // An existing application (appliedTime above zero) switches the label to the applied
            // text.
            lbl_join.text = DI18n.T(allianceInfo.appliedTime > 0 ? "button.applied" : "button.apply");
            can_join_direct = false;
        }

        // The button is enabled only if the alliance has room, the player meets requiredLevel and
        // no application is pending. The camp check is left to the click handler.
        var can_join = true;
        if (allianceInfo.memberCount >= allianceConfig.quantity_limit)
        {
            can_join = false;
        }
        if (allianceInfo.requiredLevel > App.ProxyMgr.PlayerProxy.player.level)
        {
            can_join = false;
        }
        if (allianceInfo.appliedTime > 0)
        {
            can_join = false;
        }

        btn_join.isEnabled = can_join;

    }
    public void OnBtnJoinClick()
    {
        // On click, three checks run in this order: different camp, already in an alliance, then
        // alliance sanction. The sanction case opens the sanction dialog instead of showing a
        // toast.
        if (!this.same_camp)
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("toaster.recruit_message.different_camp"));
            return;
        }
        if (!string.IsNullOrEmpty(App.ProxyMgr.PlayerProxy.player.allianceId))
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("toaster.recruit_message.in_alliance"));
            return;
        }
        if (App.ProxyMgr.PlayerProxy.IsInAllianceSanction())
        {
            App.GUIMgr.OpenDialog(GUIDialogId.AllianceSanction);
            return;
        }

        App.ProxyMgr.AllianceProxy.ApplyAlliance(this.alliance_id, () =>
        {
            this.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);
            // The toast follows the enrollment mode recorded in ShowAllianceInfo, not anything in
            // the apply reply.
            if (this.can_join_direct)
            {
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.join_alliance_successfully"));
            }
            else
            {
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.apply_alliance_successfully"));
            }
        });

    }
}
