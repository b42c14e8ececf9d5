/*
 * Fills the "my score" panel with the player's war statistics: troops eliminated, station time,
 * wins, losses, cannon uses, score and cannon recoveries. With is_open false, each value shows
 * "--" and data is not read. The caption labels are set on every call.
 */
using proto_structs;
using UnityEngine;

public class CapitalWarRankMyScoreContent : MonoBehaviour
{
    public UILabel lbl_beat_count_text;

    public UILabel lbl_defend_time_text;

    public UILabel lbl_win_time_text;

    public UILabel lbl_lose_time_text;

    public UILabel lbl_use_fortress_attack_time_text;

    public UILabel lbl_war_score_text;

    public UILabel lbl_recover_gun_time_text;

    public UILabel lbl_beat_count;

    public UILabel lbl_defend_time;

    public UILabel lbl_win_time;

    public UILabel lbl_lose_time;

    public UILabel lbl_use_fortress_attack_time;

    public UILabel lbl_war_score;

    public UILabel lbl_recover_gun_time;

    private string unopen_rank_info = "--";

    public void SetData(bool is_open, RpCapitalWarPlayerInfo data)
    {
        // Each value is read from data only when is_open is true, so data may be null only when it
        // is false.
        lbl_beat_count.text = is_open ? data.killNum.ToString() : unopen_rank_info;
        lbl_defend_time.text = is_open ? data.defenceLen.ToString() : unopen_rank_info;
        lbl_win_time.text = is_open ? data.winNum.ToString() : unopen_rank_info;
        lbl_lose_time.text = is_open ? data.loseNum.ToString() : unopen_rank_info;
        lbl_use_fortress_attack_time.text = is_open ? data.useBuildNum.ToString() : unopen_rank_info;
        lbl_war_score.text = is_open ? data.score.ToString() : unopen_rank_info;
        lbl_recover_gun_time.text = is_open ? data.ammunition.ToString() : unopen_rank_info;

        lbl_beat_count_text.text = DI18n.T("dialog.capital_war.main.eliminate_troop");
        lbl_defend_time_text.text = DI18n.T("dialog.capital_war.main.station_duation");
        lbl_win_time_text.text = DI18n.T("dialog.capital_war.main.battle_winning");
        lbl_lose_time_text.text = DI18n.T("dialog.capital_war.main.battle_lose");
        lbl_use_fortress_attack_time_text.text = DI18n.T("dialog.capital_war.main.use_big_gun"); 
        lbl_war_score_text.text = DI18n.T("dialog.capital_war.main.score"); 
        lbl_recover_gun_time_text.text = DI18n.T("dialog.capital_war.main.recovery_big_gun");
    }
}
