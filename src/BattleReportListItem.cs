/*
 * Lays out one round of a battle report: attacker and defender team panels, mass-side summaries,
 * win/lose icon, round label, buttons and an optional city-defense bar. A negative index marks a
 * lone item with no round number, replay, detail or stretch buttons, at full height and in the
 * wider layout. A numbered item is 100 units narrower and is sized from an expand percentage
 * supplied by the list view. Button presses are passed on to the delegates with this item's index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BattleReportListItem : MonoBehaviour
{
    public Vector3 attackWinLosePos;
    public Vector3 defenseWinLosePos;
    /// <summary>
    /// Horizontal amount the numbered layout gives up; half of it is taken from the power sprite's
    /// x.
    /// </summary>
    public int MULTI_X_OFFSET = 100;
    public int COMMON_BG_WIDTH = 1490;
    public int COMMON_BG1_WIDTH = 1464;
    public int COMMON_DEFENSE_X = 1142;
    public int COMMON_SPRITE_POWER_X = 759;
    public UISprite spriteWinLose;
    public UISprite spritePower;
    /// <summary>
    /// Height is interpolated between `shortHeight` and `totalWithBtnHeight`; `totalNoBtnHeight` is
    /// used by the list when it has a single round. Both totals are 932.
    /// </summary>
    public const float shortHeight = 268;       // 除攻守双方部分以外的显示高度
    public const float totalNoBtnHeight = 932;  // 没有按钮时的总高度
    public const float totalWithBtnHeight = 932; // 带按钮时的总高度
    public UILabel lblRound;
    
    /// <summary>
    /// Gap the list view adds below every item.
    /// </summary>
    public const float heightInterval = 22;
    public UIButton btnStretch;
    public UIButton btnShrink;
    
    public UIPanel panel;
    public int panelDepth;
    public UILabel lblReplay;
    public UILabel lblBtnDetail;
    public GUIAnchor bgAnch;
    
    public UISprite background;
    public UISprite background1;
    public UIButton btnReplay;
    public UIButton btnDetail;
    public UILabel lblPveBossAttPer;
    public BattleReportCityDefense cityDefense;
	/// <summary>
	/// Round index reported to the delegates; stays 0 for a lone item.
	/// </summary>
	private int mIndex;
    public bool isShowDetail = false;
    
    // 左边阵营部分
    public BattleReportMassSideItem attackerSideItem;
    /// <summary>
    /// Team panels are cloned from `sideTemplate` on the first `SetData`. The player-click delegate
    /// is copied at that moment, so it must be assigned before the first `SetData`.
    /// </summary>
    private BattleReportSideItem _attackerTeamItem;
    public BattleReportSideItem sideTemplate;
    // 右边阵营部分
    public BattleReportMassSideItem defenderSideItem;
    private BattleReportSideItem _defenderTeamItem;
    
    public System.Action<int> hdlOnStretchBtnClicked;
    public System.Action<int> hdlOnShrinkBtnClicked;
    public System.Action<string> hdlOnPlayerClicked;
    public System.Action<int> hdlOnRevengeBtnClicked;
    public System.Action<int> hdlOnReplayBtnClicked;
    public System.Action<bool, int> hdlOnDetailBtnClicked;
    
    
    public void Init()
    {
        sideTemplate.Init();
    }

    /// <summary>
    /// `percent` runs from 0 (collapsed) to 1 (fully expanded) and sets the clip height through
    /// `GetItemHeight`. `isStretch` only decides whether the stretch or the shrink button is shown.
    /// </summary>
    public void SetData(BattleReportRoundInfo roundInfo, bool attackMass, bool defenseMass, GameObject coordModel,int index, bool isStretch = false, float percent = 0f)
    {
        bool isRewardItem = false;
        mIndex = index;
        // A negative index makes a lone item: it reports index 0 and always uses full height.
        if (mIndex < 0)
        {
            isRewardItem = true;
            mIndex = 0;
            percent = 1f;
        }

        if (_attackerTeamItem == null)
        {
            GameObject attackerObj = UnityEngine.Object.Instantiate(sideTemplate.gameObject) as GameObject;
            Utils.AddChildAndReset(gameObject, attackerObj);
            attackerObj.transform.localPosition = new Vector3(0, 0, 0);
            attackerObj.name = "attacker";
            attackerObj.SetActive(true);
            _attackerTeamItem = attackerObj.GetComponent<BattleReportSideItem>();
            _attackerTeamItem.Init();
            _attackerTeamItem.hdlPlayerClicked = hdlOnPlayerClicked;
            
            var attackerWidget = attackerObj.GetComponentInParent<GUIAnchor>();
            // The attacker panel is anchored to the top-left and the defender panel to the
            // top-right, so both clones sit at the origin and are placed by their anchors.
            attackerWidget.anchorType = GUIAnchor.AnchorType.LeftTop;
            attackerWidget.SetDirty();
            
        }
        if (_defenderTeamItem == null)
        {
            GameObject defenderObj = UnityEngine.Object.Instantiate(sideTemplate.gameObject) as GameObject;
            Utils.AddChildAndReset(gameObject, defenderObj);
            defenderObj.transform.localPosition = new Vector3(0, 0, 0);
            defenderObj.name = "defender";
            defenderObj.SetActive(true);
            _defenderTeamItem = defenderObj.GetComponent<BattleReportSideItem>();
            _defenderTeamItem.Init();
            _defenderTeamItem.hdlPlayerClicked = hdlOnPlayerClicked;

            var defenderWidget = defenderObj.GetComponentInParent<GUIAnchor>();
            defenderWidget.anchorType = GUIAnchor.AnchorType.RightTop;
            defenderWidget.SetDirty();
        }
        

        // The detail flag is passed to the team panels before their `SetData`, so they are built
        // in the right mode.
        _attackerTeamItem.isShowDetail = isShowDetail;
        _defenderTeamItem.isShowDetail = isShowDetail;

        _attackerTeamItem.SetData(roundInfo.attacker, coordModel, true,isRewardItem, roundInfo.isAttacker);
        // `isAttacker` is inverted for the defender side, so exactly one side is flagged as the
        // report owner's.
        _defenderTeamItem.SetData(roundInfo.defender, coordModel, false,isRewardItem, !roundInfo.isAttacker);
        attackerSideItem.SetData(roundInfo.attacker, attackMass, roundInfo.isAttacker);
        defenderSideItem.SetData(roundInfo.defender, defenseMass, !roundInfo.isAttacker);

        lblReplay.text = DI18n.T("button.replay");

        bool isPve = proto_structs.BattleType.BATTLE_TYPE_PVE_BOSS == roundInfo.battleType;
        Utils.SetActive(lblPveBossAttPer.gameObject, isPve);
        if (isPve)
        {
            // The boss attack-power ratio is negated and scaled to a percentage: 0.15 is shown as
            // the float string of -15.
            lblPveBossAttPer.text = Utils.ToFloatString(-roundInfo.defender.pveBossAttackPowerPer * 100);
        }
        spriteWinLose.spriteName = roundInfo.isWin ? "icon_victory" : "icon_lose";
        Utils.SetActive(lblRound.gameObject, !isRewardItem);
        Utils.SetActive(btnReplay.gameObject, !isRewardItem);
        Utils.SetActive(btnDetail.gameObject, !isRewardItem);

        lblBtnDetail.text = isShowDetail ? DI18n.T("common.common") : DI18n.T("button.detail");

        var itemH = GetItemHeight( percent);
        Vector2 itemSize = new Vector2(panel.baseClipRegion.z,itemH);
        // Keeps the current clip width and gives a rect whose centre is half a width right and
        // half a height down, so the region hangs from the item's top-left corner. With height 600
        // the centre y is -300.
        panel.SetRect(itemSize.x / 2,  itemSize.y / -2, itemSize.x , itemSize.y);
        gameObject.GetComponent<GUIAnchor>().Height= itemH;

        if (isRewardItem)
        {
            // A lone item's win/lose icon uses the stored position for its side without any
            // offset.
            spriteWinLose.transform.localPosition = roundInfo.isAttacker ? attackWinLosePos : defenseWinLosePos;
            Utils.SetActive(btnStretch.gameObject, false);
            Utils.SetActive(btnShrink.gameObject, false);
            defenderSideItem.transform.localPosition = new Vector3(COMMON_DEFENSE_X, defenderSideItem.transform.localPosition.y, 0);
            spritePower.transform.localPosition = new Vector3(COMMON_SPRITE_POWER_X, spritePower.transform.localPosition.y, 0);
            background.width = COMMON_BG_WIDTH;
            background1.width = COMMON_BG1_WIDTH;
            // Only the lone layout fixes the background anchor to `shortHeight`. The numbered
            // branch leaves that height as it is and only marks the anchor dirty.
            bgAnch.Height = shortHeight;
            bgAnch.SetDirty();
        }
        else
        {
            // Only the defender-side position is shifted left by the offset; the attacker position
            // is used as stored.
            spriteWinLose.transform.localPosition = roundInfo.isAttacker ? attackWinLosePos : defenseWinLosePos + Vector3.left*MULTI_X_OFFSET;
            var parms = new Dictionary<string, object>();
            // The round number is one-based: index 2 is shown as turn 3.
            parms.Add("reinforce_turn",(mIndex+1).ToString());
            lblRound.text = DI18n.T("report.reinforce.battle.turn",parms);
            lblRound.SetDirty();
            Utils.SetActive(btnStretch.gameObject, !(isStretch));
            Utils.SetActive(btnShrink.gameObject, isStretch);
            // With the defaults, the defender panel moves to x 1042, the power sprite to 709 (half
            // the offset) and the backgrounds to 1390 and 1364 wide.
            defenderSideItem.transform.localPosition = new Vector3(COMMON_DEFENSE_X-MULTI_X_OFFSET, defenderSideItem.transform.localPosition.y, 0);
            spritePower.transform.localPosition = new Vector3(COMMON_SPRITE_POWER_X-MULTI_X_OFFSET/2, spritePower.transform.localPosition.y, 0);
            background.width = COMMON_BG_WIDTH-MULTI_X_OFFSET;
            background1.width = COMMON_BG1_WIDTH-MULTI_X_OFFSET;
            bgAnch.SetDirty();
        }

        // The defense bar is hidden only when current, max and cut are all negative; if any one is
        // zero or more, the bar is shown.
        if (roundInfo.maxDefense<0 && roundInfo.curDefense<0 && roundInfo.cutDefense<0)
        {
            Utils.SetActive(cityDefense.gameObject, false);
        }
        else
        {
            Utils.SetActive(cityDefense.gameObject, true);
            cityDefense.SetData(roundInfo.curDefense,roundInfo.maxDefense,roundInfo.cutDefense);
        }
        
    }
    
    /// <summary>
    /// Restores this item's panel depth and sorting order to `panelDepth`, then lets each team
    /// panel that has been created restore its own.
    /// </summary>
    public void ResetPanelSortOrder() {
        gameObject.GetComponent<UIPanel>().sortingOrder = panelDepth;
        gameObject.GetComponent<UIPanel>().depth = panelDepth;
        if (_attackerTeamItem != null)
            _attackerTeamItem.ResetPanelSortOrder ();
        if (_defenderTeamItem != null)
            _defenderTeamItem.ResetPanelSortOrder ();
    }

    /// <summary>
    /// Linear between 268 and 932: percent 0 gives 268, 0.5 gives 600, 1 gives 932.
    /// </summary>
    public static float GetItemHeight(float percent)
    {
        return BattleReportListItem.shortHeight + (BattleReportListItem.totalWithBtnHeight - BattleReportListItem.shortHeight) * percent;
    }
    
    public void onStretchBtnClicked()
    {
        if (hdlOnStretchBtnClicked != null)
            hdlOnStretchBtnClicked(mIndex);
    }

    public void onShrinkBtnClicked()
    {
        if (hdlOnShrinkBtnClicked != null)
            hdlOnShrinkBtnClicked(mIndex);
    }

    public void OnReplayBtnClicked()
    {
        if (hdlOnReplayBtnClicked != null)
            hdlOnReplayBtnClicked(mIndex);
    }

    public void OnRevengeBtnClicked()
    {
        if (hdlOnRevengeBtnClicked != null)
            hdlOnRevengeBtnClicked(mIndex);
    }

    /// <summary>
    /// Flips the detail mode, relabels the button and redraws both team panels. It then reports the
    /// new state and the index so the list view can remember it when the item is reused.
    /// </summary>
    public void OnDetailClicked()
    {
        isShowDetail = !isShowDetail;
        lblBtnDetail.text = isShowDetail ? DI18n.T("common.common") : DI18n.T("button.detail");
        if (_attackerTeamItem != null && _defenderTeamItem != null)
        {
            _attackerTeamItem.isShowDetail = isShowDetail;
            _attackerTeamItem.RefreshDetailInfo();
            _defenderTeamItem.isShowDetail = isShowDetail;
            _defenderTeamItem.RefreshDetailInfo();
        }

        if (hdlOnDetailBtnClicked != null)
            hdlOnDetailBtnClicked(isShowDetail, mIndex);
    }
}
