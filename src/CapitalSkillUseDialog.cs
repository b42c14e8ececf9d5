/*
 * Shows the capital skill's description, one progress bar for either the active effect or the
 * cooldown, a condition line, and the use button. Timing comes in from outside through
 * SetSkillCountdown and SetSkillEffectRemainTime, and each call redraws the bar. Init must run
 * first so the use callback exists before the button can be clicked.
 */
using System;
using proto_structs;
using UnityEngine;

public class CapitalSkillUseDialog : GUIDialog
{
	public UILabel lblTitle;

	public UITexture texSkillIcon;

	public UISprite sprProgress;

	public UILabel lblProgressTime;

	public UIProgressBar progress;

	public UILabel lblFixedTime;

	public UILabel lblSkillDesc;

	public UIButton btnUseSkill;

	public UILabel lblCondition;

	public Color countdownColor;

	public Color skillEffectColor;

	private System.Action mSkillUseHandler = null;

	private int mSkillCountdown = 0;
	private int mSkillEffectRemainTime = 0;

	public void Init(System.Action hdlOnUseSkill)
	{
		lblTitle.text = DI18n.T("capital_war.capital.skill.name");

		// Description placeholders are filled with the proxy's march time changes and duration,
		// each formatted as hours, minutes and seconds.
		var dict = DI18n.GetCachedReplaceDic();
		dict.Add("capital_skill_effect_attacker", TimeFormatter.FormatH2M2S2Trim((int)App.ProxyMgr.CapitalWarProxy.CapitalSkillMarchTimeReduceTime, -1));
		dict.Add("capital_skill_effect_reinforce", TimeFormatter.FormatH2M2S2Trim((int)App.ProxyMgr.CapitalWarProxy.CapitalSkillMarchTimeAddTime, -1));
		dict.Add("time", TimeFormatter.FormatH2M2S2Trim((int)App.ProxyMgr.CapitalWarProxy.CapitalSkillDurationTime, -1));		//持续时间都一样
		lblSkillDesc.text = DI18n.T("capital_war.capital.skill.desc", dict);

		btnUseSkill.title.text = DI18n.T("button.use");
		mSkillUseHandler = hdlOnUseSkill;

		UIEventListener.Get(btnUseSkill.gameObject).onClick = OnUseSkill;
	}

	public void SetSkillCountdown(int time)
	{
		mSkillCountdown = time;
		RefreshProgress();
	}

	public void SetSkillEffectRemainTime(int time)
	{
		mSkillEffectRemainTime = time;
		RefreshProgress();
	}

	private void RefreshProgress()
	{
		// The active effect takes priority: if both the effect and the cooldown remain, the bar
		// shows the effect.
		if (mSkillEffectRemainTime > 0) {
			lblFixedTime.text = DI18n.T("dialog.capital_war.capital.duration");
			Utils.SetActive(progress.gameObject, true);
			sprProgress.color = skillEffectColor;
			// The fill is the elapsed fraction: with a 600 s duration and 150 s left, the value is
			// (600 - 150) / 600 = 0.75.
			progress.value = ((int)App.ProxyMgr.CapitalWarProxy.CapitalSkillDurationTime - mSkillEffectRemainTime) / (float)App.ProxyMgr.CapitalWarProxy.CapitalSkillDurationTime;
			lblProgressTime.text = TimeFormatter.FormatH2M2S2Trim(mSkillEffectRemainTime, -1);
		} else if (mSkillCountdown > 0) {
			lblFixedTime.text = DI18n.T("dialog.capital_war.capital.cooldown");
			Utils.SetActive(progress.gameObject, true);
			sprProgress.color = countdownColor;
			// Same elapsed fraction for cooldown: with a 3600 s CD and 900 s left, the value is
			// 2700 / 3600 = 0.75.
			progress.value = (float)(App.ProxyMgr.CapitalWarProxy.CapitalSkillCD - mSkillCountdown) / (float)App.ProxyMgr.CapitalWarProxy.CapitalSkillCD;
			lblProgressTime.text = TimeFormatter.FormatH2M2S2Trim(mSkillCountdown, -1);
		} else {
			// When neither timer runs, the bar and its labels are hidden together.
			Utils.SetActive(progress.gameObject, false);
		}
	}

	public void SetBtnState(bool canUse)
	{
		btnUseSkill.isEnabled = canUse;
	}

	public void SetNotMeetCondition(string description)
	{
		// An empty description means every condition is met, so the condition label is hidden.
		if (string.IsNullOrEmpty(description)) {
			Utils.SetActive(lblCondition.gameObject, false);
		} else {
			Utils.SetActive(lblCondition.gameObject, true);
			lblCondition.text = description;
		}
	}

	private void OnUseSkill(GameObject obj)
	{
		// Invokes the callback given to Init.
		mSkillUseHandler();
	}
}
