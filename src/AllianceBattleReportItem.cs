/*
 * Fills one alliance battle-report row from an AllianceRaidHistory record: a sentence from a
 * localized template, a victory or defeat icon and the time since the report was created. SetData
 * first puts the location's display name into a token dictionary, then adds attacker and defender
 * names. It picks one of four templates by the battle result and by whether the attacker belongs
 * to the local player's alliance.
 */
using UnityEngine;
using proto_structs;
using System.Collections.Generic;

public class AllianceBattleReportItem : MonoBehaviour
{
    public UISprite sprWinOrLose;
    public UILabel lblInfoText;
    public UILabel lblTimeText;

    public void SetData(AllianceRaidHistory raidHistory)
    {
        bool isWin = false;
        // Built fresh for each call. battletileName is always added first, then self_name plus
        // either attackerName or defenderName, so no key is added twice.
        Dictionary<string, object> tokens = new Dictionary<string, object>();
        switch (raidHistory.location.locationType)
        {
            case BattleLocationType.LOCATION_CITY:
                tokens.Add("battletileName", DI18n.T("common.city"));
                break;
            case BattleLocationType.LOCATION_RESOURCE:
                tokens.Add("battletileName", DI18n.T(MapProxy.GetMapResourceNameKey(raidHistory.location.resourceType, raidHistory.location.resourceLevel)));
                break;
            case BattleLocationType.LOCATION_SUPERRESOURCE:
                tokens.Add("battletileName", DI18n.T(MapProxy.GetMapSuperResourceNameKey(raidHistory.location.resourceType, raidHistory.location.resourceLevel)));
                break;
            // Territory buildings are named after the defender's alliance: its tag in square
            // brackets, joined with no space to the building name looked up from the territory
            // type.
            case BattleLocationType.LOCATION_ALLIANCE_TERRITORY_FORTRESS:
            case BattleLocationType.LOCATION_ALLIANCE_TERRITORY_FLAG:
            case BattleLocationType.LOCATION_ALLIANCE_TERRITORY_STRONGHOLD:
                string allianceTag = raidHistory.defender.allianceTag;
                string terrType = raidHistory.location.terrType;
                string terrName = "[" + allianceTag + "]" + AllianceTerritoryProxy.GetAllianceBuildingName(terrType);
                tokens.Add("battletileName", terrName);
                break;
            // Any other location type is labeled as a city.
            default:
                tokens.Add("battletileName", DI18n.T("common.city"));
                break;
        }

        // A non-empty attacker tag is prefixed with a space after the bracket, and a mass battle
        // appends the localized mass marker; e.g. tag XY, player P and a mass battle give "[XY] P
        // [" + mass text + "]".
        string attackerName = raidHistory.attacker.playerName;
        if (!string.IsNullOrEmpty(raidHistory.attacker.allianceTag))
        {
            attackerName = "[" + raidHistory.attacker.allianceTag + "] " + attackerName;
        }

        if (raidHistory.isMassBattle)
        {
            attackerName = attackerName + " [" + DI18n.T("common.mass") + "]";
        }

        // The tagged form is built first and replaced by the bare player name when the defender
        // has no alliance tag.
        string defenderName = string.Format("[{0}] {1}", raidHistory.defender.allianceTag, raidHistory.defender.playerName);
        if (string.IsNullOrEmpty(raidHistory.defender.allianceTag))
        {
            defenderName = raidHistory.defender.playerName;
        }

        //“【名字】在【地名】中攻击【坐标】被【名字】击败，损失部分资源。
        //“【名字】在【地名】中攻击【坐标】并击败了【名字】，从对方掠夺了商品。
        //“【名字】在【地名】中防守【坐标】并击败了【名字】对你的攻击。
        //“【名字】在【地名】中防守【坐标】被【名字】所击败，损失部分资源。”
        if (raidHistory.result == BattleResult.BATTLE_RESULT_ATTACKER_WIN)
        {
            // Our side is the attacker only when the
            // attacker's alliance is ours, and every other result goes to the else branch as an
            // attacker loss.
            if (raidHistory.attacker.allianceId == App.ProxyMgr.PlayerProxy.player.allianceId)
            {
                tokens.Add("self_name", attackerName);
                tokens.Add("defenderName", defenderName);
                lblInfoText.text = DI18n.T("report.attack_win", tokens);
                isWin = true;
            }
            else
            {
                tokens.Add("attackerName", attackerName);
                tokens.Add("self_name", defenderName);
                lblInfoText.text = DI18n.T("report.defense_lose", tokens);
                isWin = false;
            }
        }
        else
        {
            // An attacker from another alliance means the local side defended successfully, so
            // self_name is the defender here.
            if (raidHistory.attacker.allianceId != App.ProxyMgr.PlayerProxy.player.allianceId)
            {
                tokens.Add("attackerName", attackerName);
                tokens.Add("self_name", defenderName);
                lblInfoText.text = DI18n.T("report.defense_win", tokens);
                isWin = true;
            }
            else
            {
                tokens.Add("self_name", attackerName);
                tokens.Add("defenderName", defenderName);
                lblInfoText.text = DI18n.T("report.attack_lose", tokens);
                isWin = false;
            }
        }

        if (isWin)
        {
            sprWinOrLose.spriteName = "icon_alliance_report_victory";
        }
        else
        {
            sprWinOrLose.spriteName = "icon_alliance_report_defeat";
        }

        // The label shows the seconds elapsed since createdAt, as measured by ApplicationProxy,
        // formatted for mail display.
        lblTimeText.text = TimeFormatter.FormatForMailDisplay(App.ProxyMgr.ApplicationProxy.SecondsSince(raidHistory.createdAt));
    }
}
