using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The battle's status panel: the two sides' names and the health left to each side's troops, the
/// players of each side still waiting, fighting or fallen, and the time left to the battle.
/// </summary>
public class BattleStatusUI : MonoBehaviour
{
    public UILabel lblAttackerName;
    public UILabel lblDefenderName;
    public UIProgressBar pbAttackerHP;
    public UIProgressBar pbDefenderHP;
    public UILabel lblAttackerPlayers;
    public UILabel lblDefenderPlayers;
    public UILabel lblTimeLeft;

    /// <summary>
    /// Parades and tutorial battles come without data: no player counts show then.
    /// </summary>
    public void Init(BattleUIData uiData)
    {
        bool hasPlayers = uiData != null && uiData.attackers != null && uiData.defenders != null;
        lblAttackerPlayers.gameObject.SetActive(hasPlayers);
        lblDefenderPlayers.gameObject.SetActive(hasPlayers);
        if (hasPlayers)
        {
            lblAttackerPlayers.text = PlayersText(uiData.attackers, uiData.absentAttackerNum);
            lblDefenderPlayers.text = PlayersText(uiData.defenders, uiData.absentDefenderNum);
        }
    }

    public void SetData(BattleUIProxy vo)
    {
        lblAttackerName.text = vo.attackerName;
        lblDefenderName.text = vo.defenderName;
        pbAttackerHP.value = Share(vo.attackerTroopsCurHP, vo.attackerTroopsMaxHP);
        pbDefenderHP.value = Share(vo.defenderTroopsCurHP, vo.defenderTroopsMaxHP);
        lblTimeLeft.text = TimeFormatter.FormatH2M2S2Colon(vo.battleSecondLeft);
    }

    private static float Share(double cur, double max)
    {
        return max > 0 ? (float)(cur / max) : 0f;
    }

    /// <summary>
    /// "fallen/all", the absent players counted among all.
    /// </summary>
    private static string PlayersText(List<PlayerBattleStatus> players, int absent)
    {
        int died = 0;
        for (int i = 0; i < players.Count; i++)
        {
            if (players[i].battleStatus == PlayerBattleStatus.BattleStatus.Died)
            {
                died++;
            }
        }
        return died + "/" + (players.Count + absent);
    }
}
