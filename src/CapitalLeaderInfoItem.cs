/*
 * One slot in the capital office list, showing a position's icon and name plus either its holder
 * or an empty slot. SetData fills the slot from a server position entry. SetEmptyData fills it
 * from the kingdom_leadership row whose leader_order matches an index. Only a player who holds the
 * leader position gets an enabled plus button. An empty slot with a positive cd shows a countdown
 * instead, which UpdateTime recomputes from the server time captured in SetData. Positions
 * numbered above 7 get the debuff colors.
 */
using UnityEngine;

public class CapitalLeaderInfoItem : MonoBehaviour
{
    /// <summary>
    /// True once SetData has run; SetEmptyData does not set it.
    /// </summary>
    public bool set_data_status { get { return is_set_data; } }

    public UISprite spr_offcial_icon;
    public UILabel lbl_offcial_name;

    public GameObject obj_leader;
    public UISprite spr_head;
    public UILabel lbl_level;
    public UILabel lbl_name;
    public UIButton btn_remove;

    public GameObject obj_empty;
    public UIButton btn_plus;
    public UILabel lbl_appoint_limit_time;

    public Color col_debuff_offcial;
    public Color col_debuff_offcial_bg;
    public UISprite spr_official_bg;
    public Color col_debuff_bg;
    public UISprite spr_bg;
    public Color col_debuff_name_bg;
    public UISprite spr_name_bg;

    private bool is_leader = false;
    private bool is_set_data = false;
    private string player_id = string.Empty;
    private proto_structs.CapitalPosition position;
    /// <summary>
    /// Seconds of appointment cooldown; -1 means no countdown, and UpdateTime then returns at once.
    /// </summary>
    private long end_time = -1;
    /// <summary>
    /// Server time at which end_time was captured, so elapsed time can be subtracted later.
    /// </summary>
    private ulong open_serve_time;
    private bool is_debuff_position = false;

    public void SetData(proto_structs.CapitalPositions info)
    {
        // Reset first so that a slot reused without a cooldown stops its countdown.
        end_time = -1;
        SetPositionInfo(GDSKit.kingdom_leadership.GetInstance((int)info.position));

        // Appointing is allowed only for a player who holds the leader position.
        is_leader = App.ProxyMgr.PlayerProxy.player.capitalPosition == proto_structs.CapitalPosition.CAPITAL_POSITION_LEADER;
        position = info.position;
        if (string.IsNullOrEmpty(info.playerId))
        {
            Utils.SetActive(obj_leader, false);
            Utils.SetActive(obj_empty, true);

            if (is_leader)
            {
                // A cd of zero or less means appointing is available now.
                if (info.cd <= 0)
                {
                    Utils.SetActive(btn_plus.gameObject, true);
                    Utils.SetActive(lbl_appoint_limit_time.gameObject, false);
                    btn_plus.isEnabled = true;
                }
                else
                {
                    Utils.SetActive(btn_plus.gameObject, false);
                    Utils.SetActive(lbl_appoint_limit_time.gameObject, true);
                    end_time = info.cd;
                    open_serve_time = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
                    UpdateTime();
                }
            }
            else
            {
                Utils.SetActive(btn_plus.gameObject, true);
                Utils.SetActive(lbl_appoint_limit_time.gameObject, false);
                btn_plus.isEnabled = false;
            }
        }
        else
        {
            // Kept for OnButtonCheckInfoClick to choose and open the right player dialog.
            player_id = info.playerId;
            Utils.SetActive(obj_leader, true);
            Utils.SetActive(obj_empty, false);
            spr_head.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, info.icon);
            if (string.IsNullOrEmpty(info.allianceTag))
            {
                lbl_name.text = info.name;
            }
            else
            {
                // A holder with an alliance tag is shown as "[TAG]Name".
                lbl_name.text = "[" + info.allianceTag + "]" + info.name;
            }
            lbl_level.text = info.level.ToString();
        }

        SetBackGroundColor((int)info.position);

        is_set_data = true;
    }

    public void SetEmptyData(int index)
    {
        GDSKit.kingdom_leadership cur_position = null;
        // The predicate records the row whose leader_order equals index and always returns false;
        // cur_position stays null if no row matches.
        GDSKit.kingdom_leadership.Find(obj =>
        {
            if (obj.leader_order == index)
            {
                cur_position = obj;
            }
            return false;
        });
        // The position is taken from the row's leader_name, cast to the position enum.
        position = (proto_structs.CapitalPosition)cur_position.leader_name;
        SetPositionInfo(cur_position);
        Utils.SetActive(obj_leader, false);
        Utils.SetActive(obj_empty, true);
        Utils.SetActive(btn_plus.gameObject, true);
        Utils.SetActive(lbl_appoint_limit_time.gameObject, false);
        if (App.ProxyMgr.PlayerProxy.player.capitalPosition == proto_structs.CapitalPosition.CAPITAL_POSITION_LEADER)
        {
            btn_plus.isEnabled = true;
        }
        else
        {
            btn_plus.isEnabled = false;
        }
        // A row with positive_negative 2 gets the debuff colors; 10 is passed only because any
        // value above 7 applies them.
        if (cur_position.positive_negative == 2)
        {
            SetBackGroundColor(10);
        }
    }

    public void SetPositionInfo(GDSKit.kingdom_leadership info)
    {
        spr_offcial_icon.spriteName = info.leader_icon;
        // The localisation key is built from leader_name, as "kingdom_leader.<leader_name>.name".
        lbl_offcial_name.text = DI18n.T("kingdom_leader." + info.leader_name + ".name");
    }

    public void UpdateTime()
    {
        if (end_time < 0)
            return;

        // Remaining time is the cooldown minus the time elapsed since SetData; for example, cd
        // 3600 with 600 seconds elapsed shows 3000 seconds, formatted.
        ulong subtract_time = App.ProxyMgr.ApplicationProxy.CurrentServerTime - open_serve_time;
        lbl_appoint_limit_time.text = DI18n.T("dialog.camp_info.appoint_left_time") + '\n' + 
            TimeFormatter.FormatH2M2S2Trim((int)end_time - (int)subtract_time);
    }


    public void OnButtonPlusClick()
    {
        Tupple<string, int> tupple = new Tupple<string, int>();
        tupple.Item1 = "capital";
        // The appoint dialog receives the "capital" scope and the slot's position number.
        tupple.Item2 = (int)position;
        App.GUIMgr.OpenDialog(GUIDialogId.AppointPosition, tupple);
    }

    public void OnButtonCheckInfoClick()
    {
        // The player's own slot opens the plain player info dialog, and anyone else's opens the
        // player operation dialog.
        if (player_id == App.ProxyMgr.PlayerProxy.playerId)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.PlayerInfo, player_id);
        }
        else
        {
            App.GUIMgr.OpenDialog(GUIDialogId.PlayerOperate, player_id);
        }
    }

    private void SetBackGroundColor(int index)
    {
        // Positions 7 and below keep their default colors; higher ones switch all four elements to
        // the debuff colors.
        if (index <= 7)
        {
            return;
        }
        lbl_offcial_name.color = col_debuff_offcial;
        spr_official_bg.color = col_debuff_offcial_bg;
        spr_name_bg.color = col_debuff_name_bg;
        spr_bg.color = col_debuff_bg;
    }
}
