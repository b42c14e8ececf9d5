/*
 * Renders one fortress unit in a camp list. SetData builds the coloured name and icons each time
 * the row is bound. DoUpdate, called through the list's update delegate, refreshes the live power
 * text and bar for units that are fighting.
 */
using System;
using UnityEngine;
using proto_structs;

public class CapitalWarBattleListItem : MonoBehaviour
{
	public UISprite sprCamp;
	public UISprite sprState;
	public UILabel lblPlayerName;
	public UILabel lblPlayerPower;
	public int Height;
	public UIProgressBar pbPower;
	public UISprite sprPbFg;

	private FFortressUnit unit;

	public int maxCharNum = 5;

	/// <summary>
	/// Position indexes 0 to 3 map to a suffix; any other value gets none.
	/// </summary>
	private static string[] positionSuffix = {"[A]","[B]","[C]","[D]"};

	public void SetData(FFortressUnit unit, Color campColor, Color selfColor, Color commonColor, Color powerColor)
	{
		this.unit = unit;

		sprState.spriteName = unit.isWait ? "com_icon_time" : "icon_battle_Warnings";
		sprCamp.spriteName = CapitalWarProxy.CampSpriteName(unit.camp);

		Color nameColor, powerTextColor;
		if (IsMySelf(unit.camp))
		{
			nameColor = selfColor;
			powerTextColor = selfColor;
		}
		else
		{
			nameColor = commonColor;
			powerTextColor = powerColor;
		}
		var unitPositionSuffix = (unit.position >= 0 && unit.position < positionSuffix.Length)
			? positionSuffix[unit.position]
			: string.Empty;
		string showName = null;
		if(unit.isMass)
		{
			string tag = DI18n.T("common.mass");
			// A name longer than maxCharNum is cut to maxCharNum - 1 characters followed by an
			// ellipsis. With the default of 5, a seven-letter name keeps its first four letters.
			if (unit.name.Length > maxCharNum)
			{
				showName = Utils.ToHtmlColor(nameColor)
				           + string.Format("{0}...{1}[3688C0FF][{2}]", unit.name.Substring(0, maxCharNum - 1), unitPositionSuffix, tag);
			}
			else
			{
				showName = Utils.ToHtmlColor(nameColor) + string.Format("{0}{1}[3688C0FF][{2}]", unit.name, unitPositionSuffix, tag);
			}
			
		}
		else if(unit.isGunner)
		{
			string tag = DI18n.T("dialog.capital_war.fortress.gunner");
			if (unit.name.Length > maxCharNum)
			{
				showName = Utils.ToHtmlColor(nameColor) + string.Format("{0}...{1}[ea7400FF][{2}]", unit.name.Substring(0, maxCharNum - 1), unitPositionSuffix, tag);
			}
			else
			{
				showName = Utils.ToHtmlColor(nameColor) + string.Format("{0}{1}[ea7400FF][{2}]", unit.name, unitPositionSuffix, tag);
			}
		}
		else
		{
			showName = Utils.ToHtmlColor(nameColor) + unit.name + unitPositionSuffix;
		}
		lblPlayerName.text = showName;

		// Only waiting units get their power text here; DoUpdate sets it for the others.
		if(unit.isWait)		// 待命中
		{
			lblPlayerPower.text = Utils.ToHtmlColor(powerTextColor) + ForgeRealtimePower().ToString();
		}

		sprPbFg.color = campColor;
	}

	/// <summary>
	/// Interpolates linearly from power at startAt to endPower at endAt, converting both times from
	/// seconds to milliseconds. For example, power 1000 and endPower 400 give 700 at the halfway
	/// point. Before startAt, or when the proxies are missing, it returns power; after endAt it
	/// returns endPower.
	/// </summary>
	private long ForgeRealtimePower()
	{
		if (unit.isWait)
		{
			return unit.power;
		}
		if ((null == App.ProxyMgr || App.ProxyMgr.ApplicationProxy == null))
		{
			return unit.power;
		}

		long now = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTimeMS;
		long startAt = unit.startAt * 1000;
		long endAt = unit.endAt * 1000;
		if (now < startAt)
		{
			return unit.power;
		}
		if (now > endAt)
		{
			return unit.endPower;
		}

		double ratio = (double)(now - startAt) / (double)(endAt - startAt);
		return (long)Math.Floor(unit.endPower * ratio + unit.power * (1.0 - ratio));
	}

	public void DoUpdate()
	{
		if (unit.isWait)
		{
			Utils.SetActive(pbPower.gameObject, false);
			return;
		}

		Utils.SetActive(pbPower.gameObject, true);
		long power = ForgeRealtimePower();

		lblPlayerPower.text = power.ToString();
		// The bar shows the fraction of starting power lost. For example, 700 left of 1000 gives
		// 0.3.
		pbPower.value = 1.0f - (float)((double)power / (double)unit.power);
	}

	/// <summary>
	/// A unit counts as the local player only when both its camp and its name match.
	/// </summary>
	private bool IsMySelf(CampType camp)
	{
		return camp == App.ProxyMgr.PlayerProxy.player.campType
			&& unit.name == App.ProxyMgr.PlayerProxy.player.name;
	}
}
