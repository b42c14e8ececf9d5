/*
 * Renders one fortress unit row: a wait or battle icon, a name with a position tag, mass marks and
 * colours, and its power. While a unit is in battle, its power moves linearly from power at
 * startAt to endPower at endAt, and DoUpdate redraws that value and a bar of power already lost on
 * each tick.
 */
using System;
using GDSKit;
using proto_structs;
using UnityEngine;

public class FortressBattleListItem : MonoBehaviour
{
    /// <summary>
    /// Tags for positions 0 to 3. Any other position gets no tag.
    /// </summary>
    private static string[] positionSuffix =
    {
        "[A]",
        "[B]",
        "[C]",
        "[D]"
    };

    public int maxCharNum = 5;

    public UISprite sprState;
    public UILabel lblPlayerName;
    public UILabel lblPlayerPower;

    public GUIAnchor anchor;
    public UIProgressBar pbPower;
    public UISprite sprPbFg;

    private FFortressUnit unit;

    public int Height { get { return Mathf.FloorToInt(anchor.Height); } }

    public void SetData(FFortressUnit unit, CampType camp, Color campColor, Color selfColor, Color commonColor, Color powerColor)
    {
        this.unit = unit;

        sprState.spriteName = unit.isWait ? "com_icon_time" : "icon_battle_Warnings";

        Color colorText, colorPower;
        if (IsMySelf(camp))
        {
            colorText = selfColor;
            colorPower = selfColor;
        }
        else
        {
            colorText = commonColor;
            colorPower = powerColor;
        }

        // A position outside 0 to 3 gets no tag.
        string suffix = (unit.position >= 0 && unit.position < positionSuffix.Length) ? positionSuffix[unit.position] : string.Empty;

        string playerName = null;
        if (unit.isMass)
        {
            string strMembers = DI18n.T("common.mass");

            // A long mass name is cut to maxCharNum - 1 characters plus "...". With a limit of 5,
            // "Dragons" becomes "Drag...".
            if (unit.name.Length > maxCharNum)
            {
                playerName = Utils.ToHtmlColor(colorText) +
                                string.Format("{0}...{1}[3688C0FF][{2}]", unit.name.Substring(0, maxCharNum - 1), suffix, strMembers);
            }
            else
            {
                playerName = Utils.ToHtmlColor(colorText) +
                                string.Format("{0}{1}[3688C0FF][{2}]", unit.name, suffix, strMembers);
            }
        }
        else
        {
            playerName = Utils.ToHtmlColor(colorText) + unit.name + suffix;
        }

        lblPlayerName.text = playerName;
        lblPlayerPower.text = Utils.ToHtmlColor(colorPower) + ForgeRealtimePower();
        sprPbFg.color = campColor;
    }

    /// <summary>
    /// Interpolates power by server time, with startAt and endAt in seconds. Before the start it
    /// returns power, after the end it returns endPower. For example, power 1000, endPower 400 and
    /// halfway through give 700. Waiting units, or a missing proxy, return power unchanged.
    /// </summary>
    private long ForgeRealtimePower()
    {
        if (unit.isWait)
        {
            return unit.power;
        }
        if (null == App.ProxyMgr || App.ProxyMgr.ApplicationProxy == null)
        {
            return unit.power;
        }

        long now = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTimeMS;
        long bMs = unit.startAt * 1000;
        long eMs = unit.endAt * 1000;
        if (now < bMs)
        {
            return unit.power;
        }
        if (now > eMs)
        {
            return unit.endPower;
        }
        double percentage = (double)(now - bMs) / (double)(eMs - bMs);
        return (long)Math.Floor((unit.endPower * percentage) + (unit.power * (1.0 - percentage)));
    }

    public void DoUpdate()
    {
        if (unit.isWait)
        {
            Utils.SetActive(pbPower.gameObject, false);
        }
        else
        {
            Utils.SetActive(pbPower.gameObject, true);
            long power = ForgeRealtimePower();
            lblPlayerPower.text = power.ToString();
            // Fill is the share of starting power lost: 700 out of 1000 gives 0.3.
            pbPower.value = 1.00f - (float)((double)power / (double)unit.power);
        }
    }

    /// <summary>
    /// A unit counts as the viewer's own when both the camp and the name match the local player.
    /// </summary>
    private bool IsMySelf(CampType camp)
    {
        return camp == App.ProxyMgr.PlayerProxy.player.campType &&
            unit.name == App.ProxyMgr.PlayerProxy.player.name;
    }
}
