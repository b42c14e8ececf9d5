/*
 * Displays one rally row: the attacking player, the target, member count against the limit, total
 * power, and a countdown. SetData marks each side as ally or opponent by comparing alliance ids.
 * It then dispatches on MassUtils.GetMassTargetType to a helper that fills defenseTargetItem and
 * sets the background color and defenseSameAlliance, and it throws on a target type it does not
 * handle. For an opponent's rally, the count, limit, power and time are each masked as "???"
 * unless CityProxy.CheckMassDisplayLevel allows that option at the target's sentry level. The
 * dialog calls UpdateProgress repeatedly, and a click sends the stored rally to CallbackSelect.
 */
using UnityEngine;
using System;

public class MassListItem : MonoBehaviour 
{
    // delegate
    public Action<proto_structs.MarchInfo> CallbackSelect;

    public BattleReportColorConfig colorConfig;

    public UISprite spriteBackground;
    public UILabel labelAttack;
    public UILabel labelDefense;
    public UISprite spriteAttackColor;
    public UISprite spriteDefenseColor;
    public MassSideItem attackSideItem;
    public MassTargetItem defenseTargetItem;

    public UIProgressBar progressRally;
    public UISprite progressForeground;
    public UILabel labelProgressRally;
    public UILabel labelAttendence;
    public UILabel labelPower;

    public UILabel labelLackOfMember;

    private proto_structs.MarchInfo info;
	/// <summary>
	/// Written by the target helper before the defense label reads it; helper paths that return
	/// early leave the value from an earlier SetData on this row.
	/// </summary>
	private bool defenseSameAlliance;
    private CityProxy cityProxy;

    // interface - life cycle
    public void Init ()
    {
        cityProxy = App.ProxyMgr.CityProxy;
        attackSideItem.Init();

        UIEventListener.Get(gameObject).onClick = OnItemClick;
    }

	public void SetData (proto_structs.MarchInfo info)
	{
		this.info  = info;
		
		// Without rally details only info is stored, and the row keeps whatever it showed before.
		if (info.massMarchInfo == null) return;
		
		bool attackSameAlliance = App.ProxyMgr.AllianceProxy.IsSameAlliance(info.playerInfo.rpPlayerInfo.allianceId);		
		// attackSide
		labelAttack.text = attackSameAlliance ? DI18n.T("dialog.mass.sponsor_allies") : DI18n.T("dialog.mass.sponsor_opponent");			
		spriteAttackColor.color = attackSameAlliance ? colorConfig.ally : colorConfig.opponent;
		attackSideItem.SetData(info.playerInfo.rpPlayerInfo);
		// Map coordinates are truncated to int for display.
		attackSideItem.SetCoord((int) info.from.x, (int) info.from.y);
		
		// defenseTarget - diferent in some type
		MassTargetType massTargetType = MassUtils.GetMassTargetType (info);

		switch (massTargetType)
		{
			case MassTargetType.City:
                UpdateCity();
				break;
            case MassTargetType.Boss:
                UpdatePVEBoss();
                break;
			case MassTargetType.Territory:
                UpdateTerritory();
                break;
			case MassTargetType.SuperResource:
				UpdateSuperResource();
				break;
			case MassTargetType.Fortress:
				UpdateFortress();
				break;
			case MassTargetType.Capital:
				UpdateCapitalWar();
				break;
        case MassTargetType.CityWar:
                UpdateCityWar();
                break;
			default:
				// Any target type without a helper aborts the binding with an exception naming
				// that type.
				throw new System.NotImplementedException(massTargetType.ToString());
		}
		
        labelDefense.text = defenseSameAlliance ? DI18n.T("dialog.mass.target_allies") : DI18n.T("dialog.mass.target_opponent");
		spriteDefenseColor.color = defenseSameAlliance ? colorConfig.ally : colorConfig.opponent;
		
		// lablePart

		int joinNum = info.massMarchInfo.memberList.Count;
		int joinLimit = MassUtils.GetMassLimit(info.massMarchInfo.massCenterLvl);
		// Only boss rallies can lack members, with one or fewer joined: a single member turns the
		// count red and shows the notice.
		bool lackOfMember = (massTargetType == MassTargetType.Boss) && (!(joinNum > 1));
		
		labelLackOfMember.gameObject.SetActive(lackOfMember);
		if (lackOfMember) labelLackOfMember.text = DI18n.T("dialog.mass.participant_insufficient");
		
        // Each figure is shown for own or allied rallies, or when the target's sentry level
        // unlocks that option.
        bool show_member_num = !MassUtils.IsOpponentMarch(info) || cityProxy.CheckMassDisplayLevel(info.massMarchInfo.targetSentryLvl, CityProxy.MassDisplayOption.MEMBER_NUM);
        bool show_member_num_limit = !MassUtils.IsOpponentMarch(info) || cityProxy.CheckMassDisplayLevel(info.massMarchInfo.targetSentryLvl, CityProxy.MassDisplayOption.MEMBER_NUM_LIMIT);
        string joinNumStr = show_member_num ? joinNum.ToString() : "???";
        string joinLimitStr = show_member_num_limit ? joinLimit.ToString() : "???";
        string colorStr = lackOfMember ? "[FF0000]" : "[C4B596]";

        // labelAttendence
        labelAttendence.text = colorStr + joinNumStr + "[F0C067]/" + joinLimitStr;

        if (!MassUtils.IsOpponentMarch(info) || cityProxy.CheckMassDisplayLevel(info.massMarchInfo.targetSentryLvl, CityProxy.MassDisplayOption.TOTAL_POWER))
        {
            // labelPower
            labelPower.text = info.massMarchInfo.totalPower.ToString();
        }
        else
        {
            labelPower.text = "???";
        }

		UpdateProgress();
	}

	public void Dispose ()
	{
		UIEventListener.Get(gameObject).onClick = null;
	}

	// custom function
	private void UpdateCity()
	{
		// Without defender details only the target coordinate is shown; the background and
		// defenseSameAlliance are not touched.
		proto_structs.RpPlayerInfo defenderInfo = info.pvpTargetInfo == null ? null : info.pvpTargetInfo.rpPlayerInfo;
		if (defenderInfo == null)
		{
			defenseTargetItem.SetData((int) info.to.x, (int) info.to.y);
			return;
		}
		
		defenseTargetItem.SetData(defenderInfo);
		spriteBackground.color = colorConfig.mass_city;
		defenseSameAlliance = App.ProxyMgr.AllianceProxy.IsSameAlliance(info.pvpTargetInfo.rpPlayerInfo.allianceId);
	}

    private void UpdatePVEBoss()
    {
        if (info.targetInfo == null)
        {
            defenseTargetItem.SetData((int)info.to.x, (int)info.to.y);
            return;
        }
        // A boss target is set only when pveBossInfo exists, but the boss color is always applied
        // and a boss is never counted as allied.
        if (info.targetInfo != null && info.targetInfo.pveBossInfo != null)
        {
            proto_structs.MapBossPve boss = new proto_structs.MapBossPve();
            boss.bossId = info.targetInfo.pveBossInfo.bossid;
            boss.x = (int)info.to.x;
            boss.y = (int)info.to.y;

            defenseTargetItem.SetData(boss);
        }

        spriteBackground.color = colorConfig.mass_boss;
        defenseSameAlliance = false;
    }
	private void UpdateTerritory()
	{
        if (info.targetInfo == null)
        {
            defenseTargetItem.SetData((int)info.to.x, (int)info.to.y);
            return;
        }

		var issue_info = info.targetInfo.terrInfo;
        // An empty territory id skips the target item, but the color and the alliance check still
        // run.
        if (!string.IsNullOrEmpty(issue_info.id))
        {
			proto_structs.MapAllianceTerritory mapIssue = new proto_structs.MapAllianceTerritory();
			mapIssue.allianceId = issue_info.id;
			mapIssue.allianceName = issue_info.name;
			mapIssue.allianceTag = issue_info.tag;
			mapIssue.allianceFlag = issue_info.flag;
			mapIssue.campType = issue_info.campType;			
			mapIssue.terr = new proto_structs.AllianceTerritory();			
			mapIssue.terr.type = issue_info.type;
            mapIssue.terr.x = info.to.x;
            mapIssue.terr.y = info.to.y;
			
			defenseTargetItem.SetData(mapIssue);
        }

        spriteBackground.color = colorConfig.mass_territory;
        defenseSameAlliance = App.ProxyMgr.AllianceProxy.IsSameAlliance(issue_info.id);
	}

	private void UpdateSuperResource()
	{
        if (info.targetInfo == null)
        {
            defenseTargetItem.SetData((int)info.to.x, (int)info.to.y);
            return;
        }

		var res_info = info.targetInfo.resInfo;
        // A resource with no owning alliance is still shown, with empty alliance fields, so its
        // level and type appear.
        if (!string.IsNullOrEmpty(res_info.id))
        {
            proto_structs.MapSuperResource mapRes = new proto_structs.MapSuperResource();
            mapRes.allianceId = res_info.id;
            mapRes.allianceName = res_info.name;
            mapRes.allianceTag = res_info.tag;
            mapRes.allianceFlag = res_info.flag;
            mapRes.resourceLevel = res_info.resourceLevel;
            mapRes.resourceType = res_info.resourceType;
            mapRes.x = info.to.x;
            mapRes.y = info.to.y;

            defenseTargetItem.SetData(mapRes);
        }
        else
        {
            proto_structs.MapSuperResource mapRes = new proto_structs.MapSuperResource();
            mapRes.allianceId = string.Empty;
            mapRes.allianceName = string.Empty;
            mapRes.allianceTag = string.Empty;
            mapRes.allianceFlag = string.Empty;
            mapRes.resourceLevel = res_info.resourceLevel;
            mapRes.resourceType = res_info.resourceType;
            mapRes.x = info.to.x;
            mapRes.y = info.to.y;

            defenseTargetItem.SetData(mapRes);
        }

        spriteBackground.color = colorConfig.mass_super_resource;
        defenseSameAlliance = App.ProxyMgr.AllianceProxy.IsSameAlliance(res_info.id);
    }

	private void UpdateFortress()
	{
        // Fortress, capital and city-war targets are read from the map tile at the target
        // coordinate and always count as not allied.
        MapTileVO target = App.ProxyMgr.MapProxy.GetTile(new Coord((int)info.to.x, (int)info.to.y), null);
        defenseTargetItem.SetData(target);
        spriteBackground.color = colorConfig.mass_fortress;
		defenseSameAlliance = false;
	}
	
	private void UpdateCapitalWar()
	{
		MapTileVO target = App.ProxyMgr.MapProxy.GetTile(new Coord((int)info.to.x, (int)info.to.y), null);
		defenseTargetItem.SetData(target);
        spriteBackground.color = colorConfig.mass_capital;
		defenseSameAlliance = false;
	}

    private void UpdateCityWar()
    {
        MapTileVO target = App.ProxyMgr.MapProxy.GetTile(new Coord((int)info.to.x, (int)info.to.y), null);
        defenseTargetItem.SetData(target);
        spriteBackground.color = colorConfig.mass_citywar;
        defenseSameAlliance = false;
    }

    // Mono
    public void UpdateProgress()
    {
        // The prefix follows march status: gathering and moving get a label plus ": " for the
        // time, fighting gets a label alone, and any other status gets none.
        ulong remainingTime = MassUtils.GetMarchRemainingTime(info.jobParams);
        // to string
        string str = string.Empty;

        if (info.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_WAIT_MASS)
        {
            str = DI18n.T("dialog.mass.massing") + ": ";
        }
        else if (info.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_MARCHING
            || info.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_RECALL_MASS)
        {
            str = DI18n.T("dialog.mass.moving") + ": ";
        }
        else if (info.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_WAITING
            || info.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_BATTLE)
        {
            str = DI18n.T("dialog.mass.fighting");
        }

        if (!MassUtils.IsOpponentMarch(info) || cityProxy.CheckMassDisplayLevel(info.massMarchInfo.targetSentryLvl, CityProxy.MassDisplayOption.PREPARE_TIME))
        {
            // At zero remaining time only the prefix is shown, with no time string.
            if (remainingTime > 0)
            {
                labelProgressRally.text = str + TimeFormatter.FormatH2M2S2Trim((int)remainingTime);
            }
            else
            {
                labelProgressRally.text = str;
            }
        }
        else
        {
            labelProgressRally.text = str + "??/??";
        }

        // Only these two statuses recolor the bar; others keep the color from an earlier update.
        if (info.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_WAIT_MASS)
        {
            progressForeground.color = Utils.ParseColorStr("22677eff");
        }
        else if (info.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_MARCHING)
        {
            progressForeground.color = Utils.ParseColorStr("227f73ff");
        }

        // This is the share of time left, for example 60 s of 300 s gives 0.2.
        progressRally.value = remainingTime * 1f / info.jobParams.duration;
    }

	// Event
	private void OnItemClick (GameObject go)
    {
        // The row's own click sends the rally stored by the last SetData.
        CallbackSelect(info);
    }
}
