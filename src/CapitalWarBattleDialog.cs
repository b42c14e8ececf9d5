/*
 * Shows a spectator view of one capital building's battle. RefreshDetailData picks one of four
 * layouts from the building state, and OnUpdate, which the mediator calls each frame, keeps the
 * occupy bar, countdowns, stress animation and camp lists moving while the state is FIGHTING or
 * WAITING. Init must run before any data is applied, because it sets up both camp lists, reads the
 * stress clip length and checks that the stress thresholds rise in order. The fields vo and
 * voState are shared state: RefreshDetailData writes them, and the time helpers and OnUpdate read
 * them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

public class CapitalWarBattleDialog : GUIDialog
{
	public Color colorLeft;
	public Color colorRight;
	public Color colorCommonText;
	public Color colorPlayerPower;
	public Color colorSelf;
	public Color colorGolden;
	public Color colorLogTextBase;

	public CapitalWarBattleInfoList goDefenseCampList;
	public CapitalWarBattleInfoList goAttackCampList;
	
	public CapitalWarBattleBlackboard goLogBlackboard;
	
	public Transform trBattleSummary;
	public Transform trNeutral;

	public UIProgressBar pbOccupy;
	public ScalableSprite sprPbFrame;
	public Transform trStress;
	public Animator animatorStress;

	/// <summary>
	/// Attacker progress at which the stress marker sits. It is also the upper end of both stress
	/// interpolation ranges, so it must exceed stressAnimAlertPercent.
	/// </summary>
	public float stressIndicatorPosFactor = 0.9f;
	/// <summary>
	/// The stress animation starts once attacker progress rises above this value; at this point the
	/// gap between plays is stressAnimMaxInterval seconds.
	/// </summary>
	public float stressAnimStartPercent = 0.5f;
	public float stressAnimMaxInterval = 2.0f;
	public float stressAnimMinInterval = 0.1f;
	/// <summary>
	/// Above this attacker progress the animation also plays faster, up to stressAnimMaxAlertSpeed.
	/// </summary>
	public float stressAnimAlertPercent = 0.75f;
	public float stressAnimMaxAlertSpeed = 2.0f;
	
	public UILabel lblTitle;
	public UISprite sprDefenseCamp;
	public Transform transSingleAttackCamp;
	public Transform transDoubleAttackCamp;
	public Transform transTripleAttackCamp;
	public UISprite sprProgressMyCamp;
	public UISprite sprProgressEnemyCamp;
	public UISprite sprVersus;
    public UILabel lblNextMatchTimePrefix;
	public UILabel lblNextMatch;
	public UILabel lblCapitalBuildingState;
	public UILabel lblDefenseCaptureTimeLeft;

	public TooltipBtn tooltip;

	private CapitalBuildingId buildingID;
	private RpCapitalWarBuildingDetails vo;
	private CapitalBuildingState voState;

	/// <summary>
	/// Length in seconds of the stress clip, read once in Init and used to predict when each play
	/// ends.
	/// </summary>
	private float stressAnimDuration;
	/// <summary>
	/// Server time in milliseconds when the last stress play is expected to finish at its set
	/// speed; zero until the first play.
	/// </summary>
	private ulong lastAnimEndTime;
	
	private void Awake()
	{
		UILocalizer.LocalizeByName(transform);
	}

	public void Init(CapitalBuildingId buildingID)
	{
		var param = new Dictionary<string, object>();
		param.Add("battle_matchup_interval", App.ProxyMgr.CapitalWarProxy.MatchInterval);
		tooltip.msg = DI18n.T("hints.capital_war.spectator", param);
		
		this.buildingID = buildingID;
		goDefenseCampList.Init(colorLeft);
		goAttackCampList.Init(colorRight);
		lblTitle.text = DI18n.T("border_fortress.spectator.title");
		
		Utils.SetActive(trBattleSummary.gameObject, false);
		// The clip length is cached so UpdateStressIndicator can work out when a play finishes
		// without asking the animator.
		stressAnimDuration = Utils.GetAnimationClip(animatorStress, "ani_defence_stress").length;
		// These asserts protect the divisions in UpdateStressIndicator. Both lerp ranges end at
		// stressIndicatorPosFactor, so the start and alert thresholds must lie below it in this
		// order; otherwise a denominator would be zero or negative.
		Utils.Assert(stressAnimStartPercent < stressAnimAlertPercent, string.Empty);
		Utils.Assert(stressAnimAlertPercent < stressIndicatorPosFactor, string.Empty);
    }
	
	public void RefreshDetailData(RpCapitalWarBuildingDetails detail)
	{
		// vo and voState are stored before the layout methods run, because those methods and the
		// time helpers read the fields rather than the argument.
		vo = detail;
		// A null detail clears the view and sets the state to UNKNOWN, which OnUpdate does not act
		// on.
		if(vo == null)
		{
			voState = CapitalBuildingState.UNKNOWN;
			SetNullData();
			return;
		}

		voState = vo.GetCapitalBuildingState();
		switch (voState)
		{
			case CapitalBuildingState.CLOSED:
			{
				SetNullData();
				break;
			}
			case CapitalBuildingState.NEUTRAL:
			{
				SetNeutralData();
				break;
			}
			case CapitalBuildingState.WAITING:
			{
				SetWaitingData();
				break;
			}
			case CapitalBuildingState.FIGHTING:
			{
				SetFightingData();
				break;
			}
			default:
			{
				// Any state other than these four throws, so a new building state needs its own
				// case here.
				throw new NotSupportedException();
			}
		}

		// Camp icons are handled after the layout call; these lines decide their final visibility.
		// The defense icon shows only in WAITING or FIGHTING.
		sprDefenseCamp.spriteName = CapitalWarProxy.CampSpriteName(detail.defCamp);
		Utils.SetActive(sprDefenseCamp.gameObject, voState == CapitalBuildingState.WAITING || voState == CapitalBuildingState.FIGHTING);

		var attackerCampList = CapitalWarProxy.GetAttackCampList(detail.attacker);
		// With one to three attacking camps, exactly one matching group is shown; with zero or
		// more than three, all groups stay hidden and no icons are set.
		transSingleAttackCamp.gameObject.SetActive(attackerCampList.Count == 1);
		transDoubleAttackCamp.gameObject.SetActive(attackerCampList.Count == 2);
		transTripleAttackCamp.gameObject.SetActive(attackerCampList.Count == 3);
		Transform attackerCamps = null;
		if (attackerCampList.Count == 1) { attackerCamps = transSingleAttackCamp; }
		else if (attackerCampList.Count == 2) { attackerCamps = transDoubleAttackCamp; }
		else if (attackerCampList.Count == 3) { attackerCamps = transTripleAttackCamp; }

		if (attackerCamps != null)
		{
			// Each child of the chosen group gets the camp at the same index, so the group for N
			// camps is expected to have N children. For example, two camps fill children 0 and 1
			// of transDoubleAttackCamp.
			for (int i = 0; i < attackerCamps.childCount; i++)
			{
				var sprAttacker = attackerCamps.GetChild(i).GetComponent<UISprite>();
				sprAttacker.spriteName = CapitalWarProxy.CampSpriteName(attackerCampList[i]);
			}
		}
	}

	/// <summary>
	/// Hides the log, summary and neutral panels and every camp icon, and empties both player
	/// lists. Used for a null detail and for a CLOSED building.
	/// </summary>
	private void SetNullData()
	{
		Utils.SetActive(goLogBlackboard.gameObject, false);
		Utils.SetActive(trBattleSummary.gameObject, false);
		Utils.SetActive(trNeutral.gameObject, false);

		Utils.SetActive(sprDefenseCamp.gameObject, false);
		Utils.SetActive(transSingleAttackCamp.gameObject, false);
		Utils.SetActive(transDoubleAttackCamp.gameObject, false);
		Utils.SetActive(transTripleAttackCamp.gameObject, false);

		goDefenseCampList.SetData(true, null);
		goAttackCampList.SetData(false, null);
	}

	/// <summary>
	/// Works like SetNullData but shows the neutral panel, centres the occupy bar at 0.5 and blanks
	/// the countdown labels.
	/// </summary>
	private void SetNeutralData()
	{
		Utils.SetActive(goLogBlackboard.gameObject, false);
		Utils.SetActive(trBattleSummary.gameObject, false);
		Utils.SetActive(trNeutral.gameObject, true);

		Utils.SetActive(sprDefenseCamp.gameObject, false);
		Utils.SetActive(transSingleAttackCamp.gameObject, false);
		Utils.SetActive(transDoubleAttackCamp.gameObject, false);
		Utils.SetActive(transTripleAttackCamp.gameObject, false);

		goDefenseCampList.SetData(true, null);
		goAttackCampList.SetData(false, null);

		pbOccupy.value = 0.5f;
		lblDefenseCaptureTimeLeft.text = string.Empty;
		lblNextMatchTimePrefix.text = string.Empty;
		lblNextMatch.text = string.Empty;
	}

	/// <summary>
	/// Places the stress marker at (1 - stressIndicatorPosFactor) of the bar frame's width. With
	/// the default 0.9 and a frame 400 wide, x = 40.
	/// </summary>
	private void SyncStressIndicator()
	{
		var posX = sprPbFrame.width * (1.0f - stressIndicatorPosFactor);
		trStress.SetLocalX(posX);
	}

	/// <summary>
	/// Before the fight only defenders are listed, the bar is full at 1.0 and only the capture
	/// countdown runs.
	/// </summary>
	private void SetWaitingData()
	{
		Utils.SetActive(goLogBlackboard.gameObject, true);
		Utils.SetActive(trBattleSummary.gameObject, true);
		Utils.SetActive(trNeutral.gameObject, false);

		goDefenseCampList.SetData(true, vo.defender);
		goAttackCampList.SetData(false, null);
		
		pbOccupy.value = 1.0f;
		lblDefenseCaptureTimeLeft.text = CaptureLeftTime();

		Utils.SetActive(lblCapitalBuildingState.gameObject, false);
		lblNextMatch.text = string.Empty;
        lblNextMatchTimePrefix.text = string.Empty;

        SyncStressIndicator();
    }

	private void SetFightingData()
	{
		Utils.SetActive(goLogBlackboard.gameObject, true);
		Utils.SetActive(trBattleSummary.gameObject, true);
		Utils.SetActive(trNeutral.gameObject, false);

		goDefenseCampList.SetData(true, vo.defender);
		goAttackCampList.SetData(false, vo.attacker);
		
		lblDefenseCaptureTimeLeft.text = CaptureLeftTime();

		// Defender units not flagged isWait are counted and passed to the in-battle text as
		// matching_num.
		var numMatchingUnits = 0;
		for (int i = 0; i < vo.defender.units.Count; i++)
		{
			FFortressUnit unit = vo.defender.units[i];
			if(!unit.isWait)
			{
				numMatchingUnits++;
			}
		}
			
		Utils.SetActive(lblCapitalBuildingState.gameObject, true);
		var param = new Dictionary<string, object>();
		param.Add("matching_num", numMatchingUnits.ToString());
		lblCapitalBuildingState.text = DI18n.T("border_fortress.spectator.inbattle", param);
		// The stress code treats 1 minus this bar value as the attacker's progress.
		pbOccupy.value = (float)BattleProgress();
		var prefix = DI18n.T("border_fortress.spectator.nextroundcd");
		lblNextMatchTimePrefix.text = prefix;
		lblNextMatch.text = NextMatchLeftTime();

        SyncStressIndicator();
	}

	/// <summary>
	/// Returns the seconds until vo.takenAt, formatted. Once that time has passed it returns an
	/// empty string, so the label disappears instead of showing zero. For example, takenAt 1000
	/// with a server time of 940 gives 60 seconds.
	/// </summary>
	private string CaptureLeftTime()
	{
		Utils.AssertNotNull(voState == CapitalBuildingState.WAITING || voState == CapitalBuildingState.FIGHTING);
		long serverNow = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
		long localTime = vo.takenAt - serverNow;
		if (localTime <= 0)
		{
			return string.Empty;
		}
		var leftTS = (int)localTime;
		return TimeFormatter.FormatH2M2S2Trim(leftTS, 2);
	}

	/// <summary>
	/// The next round is at lastMatchAt plus the proxy's match interval. A past time is clamped to
	/// 0, so the label shows zero instead of going blank. For example, lastMatchAt 900, an interval
	/// of 60 and now 950 leave 10 seconds.
	/// </summary>
	private string NextMatchLeftTime()
	{
		Utils.AssertNotNull(voState == CapitalBuildingState.FIGHTING);
		long serverNow = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
		long nextMatchTime = vo.lastMatchAt + App.ProxyMgr.CapitalWarProxy.MatchInterval;
		long localTime = nextMatchTime - serverNow;
		if (localTime < 0)
		{
			localTime = 0;
		}
		var leftTS = (int)(localTime);
		return TimeFormatter.FormatH2M2S2Trim(leftTS, 2);
	}

	/// <summary>
	/// Has the proxy simulate the fight at the current millisecond time and returns Item2's share
	/// of the two totals. If both totals are zero it returns 0.5, which avoids dividing by zero.
	/// For example, 300 and 100 give 100 / 400 = 0.25.
	/// </summary>
	private double BattleProgress()
	{
		Utils.AssertNotNull(voState == CapitalBuildingState.FIGHTING);
		long now = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTimeMS;
		Tupple<long, long> progress = App.ProxyMgr.CapitalWarProxy.SimulateFortressWarProgress(vo.bid, now);
		if (progress.Item1 == 0 && progress.Item2 == 0)
		{
			return 0.5f;
		}
		return (double)progress.Item2 / (double)(progress.Item1 + progress.Item2);
	}

	/// <summary>
	/// During FIGHTING this refreshes every time-based value and ticks the list items; during
	/// WAITING only the capture countdown changes.
	/// </summary>
	public void OnUpdate()
	{
		if(voState == CapitalBuildingState.FIGHTING)
		{
			pbOccupy.value = (float)BattleProgress();
			lblNextMatch.text = NextMatchLeftTime();
			lblDefenseCaptureTimeLeft.text = CaptureLeftTime();

			// Attacker progress is the part of the bar not held by Item2's side.
			UpdateStressIndicator(1.0f - pbOccupy.value);
			
			goDefenseCampList.DoUpdate();
			goAttackCampList.DoUpdate();
		}
		else if(voState == CapitalBuildingState.WAITING)
		{
			lblDefenseCaptureTimeLeft.text = CaptureLeftTime();
		}
	}

	/// <summary>
	/// Replays the stress clip while attacker progress is above stressAnimStartPercent. The gaps
	/// between plays shrink and the speed rises as progress grows.
	/// </summary>
	private void UpdateStressIndicator(float attackerProgress)
	{
		if(attackerProgress <= stressAnimStartPercent)
		{
			return;
		}

		ulong now = (ulong)App.ProxyMgr.ApplicationProxy.CurrentServerTimeMS;
		// No new play starts until the previous one is expected to have ended.
		if(now < lastAnimEndTime)
		{
			return;
		}

		// The interval falls from the maximum to the minimum as progress moves from the start
		// percent to stressIndicatorPosFactor. With the defaults, progress 0.7 gives t = 0.5 and
		// an interval of 1.05 s. Mathf.Lerp clamps t, so past the marker the interval stays at the
		// minimum.
		float animInterval = Mathf.Lerp(stressAnimMaxInterval, stressAnimMinInterval,
			(attackerProgress - stressAnimStartPercent) / (stressIndicatorPosFactor - stressAnimStartPercent));
		float animSpeed = 1.0f;
		if (attackerProgress > stressAnimAlertPercent)
		{
			// With the defaults, progress 0.8 gives t = 0.05 / 0.15 ≈ 0.33 and a speed of about
			// 1.33.
			animSpeed = Mathf.Lerp(1.0f, stressAnimMaxAlertSpeed,
				(attackerProgress - stressAnimAlertPercent) / (stressIndicatorPosFactor - stressAnimAlertPercent));
		}
		
		// The wait is measured from the end of the last play, so one full cycle is the play time
		// plus the interval.
		if(now >= lastAnimEndTime + (ulong)(1000.0f * animInterval))
		{
			animatorStress.Play("ani_defence_stress", 0, 0.0f);
			animatorStress.speed = animSpeed;
			// A faster speed shortens the play, so its end is the clip length divided by the
			// speed, in milliseconds. For example, a 1 s clip at speed 2 ends after 500 ms.
			lastAnimEndTime = now + (ulong)(1000.0f * stressAnimDuration / animSpeed);
		}
	}

	public void RefreshLogData(List<CapitalWarBuildingLog> logs)
	{
		goLogBlackboard.SetData(logs, buildingID);
	}

	/// <summary>
	/// The capture label is cleared so no stale countdown shows before the first detail arrives.
	/// </summary>
	public void OnOpen()
	{
		goDefenseCampList.OnOpen();
		goAttackCampList.OnOpen();
		lblDefenseCaptureTimeLeft.text = String.Empty;
	}
}
