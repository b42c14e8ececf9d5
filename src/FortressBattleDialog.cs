/*
 * Drives the fortress spectator dialog. Init fixes which camp is drawn on the left, the viewer's
 * camp when it belongs to the fortress. RefreshDetailData picks a layout for the fortress state:
 * closed, neutral, waiting or fighting. OnUpdate, called by its owner each tick, refreshes the
 * countdowns, the occupation bar and the stress animation while waiting or fighting. The two
 * FortressBattleInfoList panels show each side's units, and the log blackboard receives battle
 * logs through RefreshLogData. vo and voState hold the last detail data, and every timer helper
 * reads them.
 */
using GDSKit;
using proto_structs;
using System;
using System.Collections.Generic;
using UnityEngine;

public class FortressBattleDialog : GUIDialog
{
    public Color colorLeft;
    public Color colorRight;
    public Color colorCommonText;
    public Color colorPlayerPower;
    public Color colorSelf;
    public Color colorGolden;
    public Color colorLogTextBase;

    public FortressBattleInfoList goMyCampList;
    public FortressBattleInfoList goEnemyCampList;
    public FortressBattleLogBlackboard goLogBlackboard;
    public Transform trBattleSummary;
    public Transform trNeutral;

    public UIProgressBar pbOccupy;
    public ScalableSprite sprPbFrame;
    public Transform trStress;
    public Animator animatorStress;

    public UILabel lblTitle;
    public UIButton btnInfo;

    public UISprite sprMyCamp;
    public UISprite sprEnemyCamp;
    public UISprite sprProgressMyCamp;
    public UISprite sprProgressEnemyCamp;
    public UISprite sprVersus;

    public UILabel lblMyCampStatus;
    public UILabel lblEnemyCampStatus;
    public UILabel lblNextMatchTimePrefix;
    public UILabel lblNextMatch;
    public UILabel lblFortressState;
    public UILabel lblMyCaptureTimeLeft;
    public UILabel lblEnemyCaptureTimeLeft;
    public TooltipBtn tooltip;

    private string fortressId;
    private CampType leftCamp;
    private CampType rightCamp;

    /// <summary>
    /// Last detail data received. The timers and the bar in OnUpdate are computed from it.
    /// </summary>
    private RpFrontierFortressDetails vo;
    private FortressState voState;
    /// <summary>
    /// Length in seconds of the stress animation clip at normal speed, read once in Init.
    /// </summary>
    private float stressAnimDuration;
    /// <summary>
    /// Server time in milliseconds when the current stress animation ends at its chosen speed.
    /// </summary>
    private ulong lastAnimEndTime;

    /// <summary>
    /// Fraction of the bar frame width where the stress marker sits, measured from the defender's
    /// side. It is also the attacker progress at which the stress interval and speed reach their
    /// limits.
    /// </summary>
    public float stressIndicatorPosFactor = 0.90f;
    /// <summary>
    /// Attacker progress above which the stress animation starts to play.
    /// </summary>
    public float stressAnimStartPercent = 0.50f;
    /// <summary>
    /// Seconds between stress animations, going from the max at the start percent to the min at the
    /// position factor.
    /// </summary>
    public float stressAnimMaxInterval = 2.00f;
    public float stressAnimMinInterval = 0.10f;
    public float stressAnimAlertPercent = 0.75f;
    /// <summary>
    /// Highest playback speed, reached at the position factor. Above the alert percent the speed
    /// rises from 1 toward this value.
    /// </summary>
    public float stressAnimMaxAlertSpeed = 2.00f;

    public CampType LeftCamp { get { return leftCamp; } }
    public CampType RightCamp { get { return rightCamp; } }

    /// <summary>
    /// Must run before any refresh. It sets the tooltip text, colours the two camp lists and places
    /// the viewer's camp on the left when it is the fortress's second camp. Otherwise the first
    /// camp goes left.
    /// </summary>
    public void Init(string fortressId, CampType myCamp)
    {
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("battle_matchup_interval", App.ProxyMgr.BorderFortressProxy.MatchInterval);
        tooltip.msg = DI18n.T("hints.border_fortress.spectator", param);

        this.fortressId = fortressId;
        goMyCampList.Init(colorLeft);
        goEnemyCampList.Init(colorRight);

        border_fortress_rule rule = border_fortress_rule.GetInstance(fortressId);
        CampType camp1 = MapTileVO.String2Camp(rule.belongs_to[0]);
        CampType camp2 = MapTileVO.String2Camp(rule.belongs_to[1]);
        if (myCamp == camp2)
        {
            leftCamp = camp2;
            rightCamp = camp1;
        }
        else
        {
            leftCamp = camp1;
            rightCamp = camp2;
        }

        sprMyCamp.spriteName = CampSpriteName(leftCamp);
        sprEnemyCamp.spriteName = CampSpriteName(rightCamp);

        lblTitle.text = DI18n.T("border_fortress.spectator.title");
        Utils.SetActive(trBattleSummary.gameObject, false);

        stressAnimDuration = Utils.GetAnimationClip(animatorStress, "ani_defence_stress").length;
        // These asserts keep start < alert < position factor, so the lerp denominators in
        // UpdateStressIndicator stay positive.
        Utils.Assert(stressAnimStartPercent < stressAnimAlertPercent, string.Empty);
        Utils.Assert(stressAnimAlertPercent < stressIndicatorPosFactor, string.Empty);
    }

    private string CampSpriteName(CampType camp)
    {
        return "login_camp" + ((int)camp).ToString();
    }

    /// <summary>
    /// Chooses a layout from the fortress state. Null data is treated as UNKNOWN and shown like
    /// CLOSED. Any state outside the four handled ones throws.
    /// </summary>
    public void RefreshDetailData(RpFrontierFortressDetails detail)
    {
        vo = detail;

        if (vo == null)
        {
            voState = FortressState.UNKNOWN;
            SetNullData();
        }
        else
        {
            voState = vo.GetFortressState();
            switch (voState)
            {
                case FortressState.CLOSED:
                    SetNullData();
                    break;
                case FortressState.NEUTRAL:
                    SetNeutralData();
                    break;
                case FortressState.WAITING:
                    SetWaitingData();
                    break;
                case FortressState.FIGHTING:
                    SetFightingData();
                    break;
                default:
                    throw new NotSupportedException();
            }
        }
    }

    private void SetNullData()
    {
        Utils.SetActive(goLogBlackboard.gameObject, false);
        Utils.SetActive(trBattleSummary.gameObject, false);
        Utils.SetActive(trNeutral.gameObject, false);

        goMyCampList.SetData(leftCamp, null);
        goEnemyCampList.SetData(rightCamp, null);
    }

    private void SetNeutralData()
    {
        Utils.SetActive(goLogBlackboard.gameObject, false);
        Utils.SetActive(trBattleSummary.gameObject, false);
        Utils.SetActive(trNeutral.gameObject, true);

        goMyCampList.SetData(leftCamp, null);
        goEnemyCampList.SetData(rightCamp, null);

        pbOccupy.value = 0.5f;
        lblMyCampStatus.text = string.Empty;
        lblEnemyCampStatus.text = string.Empty;
        lblMyCaptureTimeLeft.text = string.Empty;
        lblEnemyCaptureTimeLeft.text = string.Empty;
        lblNextMatchTimePrefix.text = string.Empty;
        lblNextMatch.text = string.Empty;
    }

    /// <summary>
    /// Places the stress marker toward the defender's end of the bar. With a frame width of 400 and
    /// a factor of 0.9, it sits at 40 when the defender is on the left and at 360 when on the
    /// right.
    /// </summary>
    private void SyncStressIndicator()
    {
        if (vo.defender.campType == leftCamp)
        {
            trStress.SetLocalX(sprPbFrame.width * (1.00f - stressIndicatorPosFactor));
        }
        else
        {
            trStress.SetLocalX(sprPbFrame.width * stressIndicatorPosFactor);
        }
    }

    /// <summary>
    /// Only the defender is present while waiting, so the bar is full toward the defender's side (1
    /// when left, 0 when right). The capture countdown runs on the defender's side.
    /// </summary>
    private void SetWaitingData()
    {
        Utils.SetActive(goLogBlackboard.gameObject, true);
        Utils.SetActive(trBattleSummary.gameObject, true);
        Utils.SetActive(trNeutral.gameObject, false);

        if (vo.defender.campType == leftCamp)
        {
            goMyCampList.SetData(leftCamp, vo.defender);
            goEnemyCampList.SetData(rightCamp, null);
            lblMyCampStatus.text = DI18n.T("border_fortress.spectator.defenders");
            lblEnemyCampStatus.text = DI18n.T("border_fortress.spectator.attackers");
            pbOccupy.value = 1.00f;
            lblMyCaptureTimeLeft.text = CaptureLeftTime();
            lblEnemyCaptureTimeLeft.text = string.Empty;
        }
        else
        {
            goMyCampList.SetData(leftCamp, null);
            goEnemyCampList.SetData(rightCamp, vo.defender);
            lblMyCampStatus.text = DI18n.T("border_fortress.spectator.attackers");
            lblEnemyCampStatus.text = DI18n.T("border_fortress.spectator.defenders");
            pbOccupy.value = 0.00f;
            lblMyCaptureTimeLeft.text = string.Empty;
            lblEnemyCaptureTimeLeft.text = CaptureLeftTime();
        }

        Utils.SetActive(lblFortressState.gameObject, false);
        lblNextMatch.text = string.Empty;
        lblNextMatchTimePrefix.text = string.Empty;

        SyncStressIndicator();
    }

    /// <summary>
    /// Both sides are listed. The capture countdown shows on the defender's side, and the bar and
    /// next-round countdown are filled in from the server clock.
    /// </summary>
    private void SetFightingData()
    {
        Utils.SetActive(goLogBlackboard.gameObject, true);
        Utils.SetActive(trBattleSummary.gameObject, true);
        Utils.SetActive(trNeutral.gameObject, false);

        if (vo.defender.campType == leftCamp)
        {
            goMyCampList.SetData(leftCamp, vo.defender);
            goEnemyCampList.SetData(rightCamp, vo.attacker);
            lblMyCampStatus.text = DI18n.T("border_fortress.spectator.defenders");
            lblEnemyCampStatus.text = DI18n.T("border_fortress.spectator.attackers");
            lblMyCaptureTimeLeft.text = CaptureLeftTime();
            lblEnemyCaptureTimeLeft.text = string.Empty;
        }
        else
        {
            goMyCampList.SetData(leftCamp, vo.attacker);
            goEnemyCampList.SetData(rightCamp, vo.defender);
            lblMyCampStatus.text = DI18n.T("border_fortress.spectator.attackers");
            lblEnemyCampStatus.text = DI18n.T("border_fortress.spectator.defenders");
            lblMyCaptureTimeLeft.text = string.Empty;
            lblEnemyCaptureTimeLeft.text = CaptureLeftTime();
        }

        // Counts the defender units whose isWait is false. That count fills the matching_num slot
        // in the in-battle text.
        int selfReserveGeneralNum = 0;
        foreach (FFortressUnit fortressUnit in vo.defender.units)
        {
            if (!fortressUnit.isWait)
                selfReserveGeneralNum += 1;
        }
        Utils.SetActive(lblFortressState.gameObject, true);
        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("matching_num", selfReserveGeneralNum.ToString());
        lblFortressState.text = DI18n.T("border_fortress.spectator.inbattle", param);
        lblNextMatch.text = string.Empty;
        lblNextMatchTimePrefix.text = string.Empty;

        pbOccupy.value = (float)BattleProgress();
        lblNextMatchTimePrefix.text = DI18n.T("border_fortress.spectator.nextroundcd");
        lblNextMatch.text = NextMatchLeftTime();

        SyncStressIndicator();
    }

    /// <summary>
    /// Seconds until the capture completes: takenAt plus the occupy duration, minus now, and never
    /// below 0. Valid only in the WAITING or FIGHTING states.
    /// </summary>
    private string CaptureLeftTime()
    {
        Utils.AssertNotNull(voState == FortressState.WAITING || voState == FortressState.FIGHTING);

        long now = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        long left = vo.takenAt + (long)App.ProxyMgr.BorderFortressProxy.OccupyTime - now;
        if (left < 0)
        {
            left = 0;
        }
        return TimeFormatter.FormatH2M2S2Trim((int)left);
    }

    /// <summary>
    /// Seconds until the next matchup: lastMatchAt plus the match interval, minus now, clamped at
    /// 0.
    /// </summary>
    private string NextMatchLeftTime()
    {
        Utils.AssertNotNull(voState == FortressState.FIGHTING);

        long now = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        long left = vo.lastMatchAt + (long)App.ProxyMgr.BorderFortressProxy.MatchInterval - now;
        if (left < 0)
        {
            left = 0;
        }
        return TimeFormatter.FormatH2M2S2Trim((int)left);
    }

    /// <summary>
    /// Gives the left camp's share of the simulated progress pair for the current time. With Item1
    /// = 30 and Item2 = 70, it returns 0.3 when the attacker is on the left and 0.7 otherwise. When
    /// both are 0 it returns 0.5, which also avoids dividing by zero.
    /// </summary>
    private double BattleProgress()
    {
        Utils.AssertNotNull(voState == FortressState.FIGHTING);

        long nowMs = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTimeMS;
        Tupple<long, long> status = App.ProxyMgr.BorderFortressProxy.SimulateFortressWarProgress(vo.tileId, nowMs);
        if (status.Item1 == 0 && status.Item2 == 0)
        {
            return 0.50;
        }
        if (vo.attacker.campType == leftCamp)
        {
            return (double)status.Item1 / (double)(status.Item1 + status.Item2);
        }
        else
        {
            return (double)status.Item2 / (double)(status.Item1 + status.Item2);
        }
    }

    /// <summary>
    /// In both branches the value passed to UpdateStressIndicator works out to Item1 / (Item1 +
    /// Item2): 1 minus the right-side share when the defender is left, or the left-side share when
    /// the defender is right.
    /// </summary>
    public void OnUpdate()
    {

        if (voState == FortressState.FIGHTING)
        {
            pbOccupy.value = (float)BattleProgress();
            lblNextMatch.text = NextMatchLeftTime();

            if (vo.defender.campType == leftCamp)
            {
                lblMyCaptureTimeLeft.text = CaptureLeftTime();
                UpdateStressIndicator(1.00f - pbOccupy.value);
            }
            else
            {
                lblEnemyCaptureTimeLeft.text = CaptureLeftTime();
                UpdateStressIndicator(pbOccupy.value);
            }

            // The unit lists only tick while fighting, since the power of waiting units does not
            // change.
            goMyCampList.DoUpdate();
            goEnemyCampList.DoUpdate();
        }
        else if (voState == FortressState.WAITING)
        {
            if (vo.defender.campType == leftCamp)
            {
                lblMyCaptureTimeLeft.text = CaptureLeftTime();
            }
            else
            {
                lblEnemyCaptureTimeLeft.text = CaptureLeftTime();
            }
        }
    }

    /// <summary>
    /// Plays the stress animation when the attacker passes the start percent. The gap after each
    /// play shrinks from the max to the min interval as progress goes from 0.5 to 0.9. For example,
    /// progress 0.7 gives t = 0.5 and a 1.05 s gap. Above the alert percent the speed rises too, so
    /// 0.825 gives 1.5x.
    /// </summary>
    private void UpdateStressIndicator(float attackerProgress)
    {
        if (attackerProgress <= stressAnimStartPercent)
        {
            return;
        }
        ulong now = App.ProxyMgr.ApplicationProxy.CurrentServerTimeMS;
        // Nothing new starts while the current play is still running.
        if (now < lastAnimEndTime)
        {
            return;
        }

        float alertFactor = Mathf.Lerp(stressAnimMaxInterval, stressAnimMinInterval,
            (attackerProgress - stressAnimStartPercent) / (stressIndicatorPosFactor - stressAnimStartPercent));
        float animSpeed = 1.0f;
        if (attackerProgress > stressAnimAlertPercent)
        {
            animSpeed = Mathf.Lerp(1.0f, stressAnimMaxAlertSpeed,
                (attackerProgress - stressAnimAlertPercent) / (stressIndicatorPosFactor - stressAnimAlertPercent));
        }

        if (now >= lastAnimEndTime + (ulong)(1000.0f * alertFactor))
        {
            animatorStress.Play("ani_defence_stress", 0, 0.0f);
            animatorStress.speed = animSpeed;
            // The end time scales with speed, so a 1 s clip at 2x ends 500 ms later.
            lastAnimEndTime = now + (ulong)(1000.0f * stressAnimDuration / animSpeed);
        }
    }

    public void RefreshLogData(List<FFortressLog> logs)
    {
        goLogBlackboard.SetData(logs);
    }

    /// <summary>
    /// Clears the camp names, statuses and countdowns when the dialog opens, so nothing from the
    /// last fortress shows before new data arrives.
    /// </summary>
    public void OnOpen()
    {
        goMyCampList.OnOpen();
        goEnemyCampList.OnOpen();
        lblMyCampStatus.text = string.Empty;
        lblEnemyCampStatus.text = string.Empty;
        lblMyCaptureTimeLeft.text = string.Empty;
        lblEnemyCaptureTimeLeft.text = string.Empty;
    }
}
