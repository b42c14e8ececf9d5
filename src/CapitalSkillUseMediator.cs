/*
 * Drives the capital skill dialog from the building info passed on open. It stores when the skill
 * can next be used and when its current effect ends as absolute timestamps. On every heartbeat it
 * recomputes the seconds left and pushes them, the condition text and the button state to the
 * view.
 */
using GDSKit;
using proto_structs;
using UnityEngine;

public class CapitalSkillUseMediator : Mediator<CapitalSkillUseDialog>
{
	private ulong mCanUseTime = 0ul;

	private ulong mSkillEffectEndTime = 0ul;

	private CampType mDefCampType;

	public override void OnRegister()
	{
		base.OnRegister();

		AddListener(EventId.HeartBeat, OnHeartBeat);

		// Using the skill sends the request and closes the dialog at once, without waiting for a
		// reply.
		View.Init(() => {
			App.ProxyMgr.CapitalWarProxy.RequestUseCapitalSkill();
			View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore, null);
		});
	}

	public override void OnOpen(object param)
	{
		base.OnOpen(param);
		var data = param as RpCapitalBuildingInfo;
		// Ready time is last use plus CD, e.g. last use 1000 with a CD of 3600 gives 4600.
		mCanUseTime = (ulong)data.skill.lastUseAt + (ulong)App.ProxyMgr.CapitalWarProxy.CapitalSkillCD;
		mDefCampType = data.defCamp;
		// A neutral skill camp means no effect is running, so the end time stays zero.
		if (data.skill.camp == CampType.CAMP_TYPE_NEUTRAL) {
			mSkillEffectEndTime = 0ul;
		} else {
			mSkillEffectEndTime = (ulong)data.skill.lastUseAt + App.ProxyMgr.CapitalWarProxy.CapitalSkillDurationTime;
		}
		RefreshView();
	}

	private void OnHeartBeat(object param)
	{
		RefreshView();
	}

	private void RefreshView()
	{
		// The button is enabled only if the player is leader or prime minister, belongs to the
		// defending camp, the cooldown is over, and no effect is running.
		bool canUse = true;
		bool isOfficeMeet = IsOfficeMeet();
		if (isOfficeMeet && mDefCampType == App.ProxyMgr.PlayerProxy.player.campType) {
			View.SetNotMeetCondition("");
		} else {
			View.SetNotMeetCondition(DI18n.T("dialog.capital_war.capital_skill.camp_leader"));
			canUse = false;
		}
		// Any seconds still remaining before ready time block use.
		ulong cd = App.ProxyMgr.ApplicationProxy.SecondsRemain(mCanUseTime);
		if (cd > 0) {
			canUse = false;
		}
		View.SetSkillCountdown((int)cd);
		ulong effectTime = App.ProxyMgr.ApplicationProxy.SecondsRemain(mSkillEffectEndTime);
		if (effectTime > 0) {
			canUse = false;
		}
		View.SetSkillEffectRemainTime((int)effectTime);
		View.SetBtnState(canUse);
	}

	private bool IsOfficeMeet()
	{
		CampPosition officer = App.ProxyMgr.PlayerProxy.player.campPosition;
		return officer == CampPosition.POSITION_LEADER || officer == CampPosition.POSITION_PRIMEMINISTER;
	}
}
