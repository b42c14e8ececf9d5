/*
 * Drives a virtualized `ListView` of battle-report rounds. It supplies counts, heights and items
 * and keeps a pool of inactive items for reuse. Which rounds are expanded or in detail mode is
 * kept by index, so reused items are rebuilt correctly. Expanding or collapsing animates one row
 * at a time: a tween changes `mCurPercent` and reloads the list each step so row heights follow,
 * and when expanding it also scrolls the row toward the top. `Init` must run before `SetData`,
 * because reloading relies on the callbacks it installs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public class BattleReportListView : MonoBehaviour 
{
    private List<BattleReportRoundInfo> mBattleRoundList;
    private GameObject mCoordModel;
    /// <summary>
    /// Inactive items returned by the list, reused before any new clone is made.
    /// </summary>
    private Queue<BattleReportListItem> mPool = new Queue<BattleReportListItem>();
    /// <summary>
    /// Indices of fully expanded rows; a row being animated is not in this set until the expansion
    /// finishes.
    /// </summary>
    private HashSet<int> mStretchData = new HashSet<int>();
    /// <summary>
    /// Indices of rows in detail mode, reapplied each time an item is rebuilt.
    /// </summary>
    private HashSet<int> mDetailData = new HashSet<int>();
    /// <summary>
    /// Index of the row being animated, or -1 when idle. While it is 0 or more, stretch and shrink
    /// clicks are ignored.
    /// </summary>
    private int mCurIndex = -1;
    public float animationTime = 0.3f;
    private float mCurPercent;
    /// <summary>
    /// Maps each row index currently shown to its item object, so `ShowDetailInfo` can find it;
    /// entries are removed when the list returns the item.
    /// </summary>
    private Dictionary<int,GameObject> listItemDic = new Dictionary<int, GameObject>();
    
    public ListView listView;
    public BattleReportListItem reportItemTemplate;
    /// <summary>
    /// Panel of every item ever created, pooled ones included; `RefreshPanel` refreshes them all.
    /// </summary>
    public HashSet<UIPanel> testAllPanel = new HashSet<UIPanel>();
    private GoTween m_numScrollTween;
    /// <summary>
    /// Total scroll distance that brings the expanding row to the top, and the part of it already
    /// applied.
    /// </summary>
    private float mNeedScrollViewMove;
    private float mCurMove;

    private bool attackMass = false;
    private bool defenseMass = false;
    public Action<string> hdlOnPlayerClicked;
    public Action<int> hdlOnReplayBtnClicked;
    
    public void Init()
    {
        // 非常重要
        listView.getItemCountHandler = GetItemCount;
        listView.getItemHeightHandler = GetItemHeight;
        listView.getItemHandler = GetItem;
        listView.returnItemHandler = ReturnItem;
        listView.updateItemDataHandler = UpdateItem;

        reportItemTemplate.Init();
    }

    /// <summary>
    /// Clears any running animation and the expanded and detail states, then reloads from the top.
    /// With one round or none, scrolling is disabled. Toggling the list off and on runs its disable
    /// and enable handlers again.
    /// </summary>
    public void SetData(List<BattleReportRoundInfo> roundList,bool attackMass, bool defenseMass,GameObject coordModel)
    {
        this.attackMass = attackMass;
        this.defenseMass = defenseMass;
        ResetCachingData();
        mStretchData.Clear();
        mDetailData.Clear();
        mCoordModel = coordModel;
        mBattleRoundList = roundList;
        listView.ReloadData();
        listView.ResetPosition();
        if (mBattleRoundList.Count <= 1)
        {
            listView.gameObject.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            listView.gameObject.GetComponent<UIScrollView>().enabled = true;
        }
        RefreshPanel();

        listView.gameObject.SetActive(false);
        listView.gameObject.SetActive(true);
    }

    private void ResetCachingData()
    {
        if (m_numScrollTween != null)
        {
            Go.removeTween(m_numScrollTween);
            m_numScrollTween = null;
        }
        mCurPercent = 0f;
        mCurIndex = -1;
        mNeedScrollViewMove = 0f;
        mCurMove = 0f;
    }

    #region ListView callback

    private int GetItemCount()
    {
        return mBattleRoundList.Count;
    }

    /// <summary>
    /// Each height includes the 22-unit gap. A single-round list always uses 932. Otherwise an
    /// expanded row uses 932, the animating row is interpolated (at 0.25 it is 268 + 166 = 434),
    /// and any other row uses 268.
    /// </summary>
    private float GetItemHeight(int index)
    {
        float height = 0f;
        if (mBattleRoundList.Count == 1)
        {
            height = BattleReportListItem.totalNoBtnHeight;
        }
        else if (mStretchData.Contains(index))
        {
            height = BattleReportListItem.totalWithBtnHeight;
        }
        else if (mCurIndex == index)
        {
            height = BattleReportListItem.GetItemHeight(mCurPercent);
        }
        else
        {
            height = BattleReportListItem.shortHeight;
        }
        return height + BattleReportListItem.heightInterval;
    }

    private void UpdateItem(GameObject obj, int index)
    {
        var item = obj.GetComponent<BattleReportListItem>();
        var isShowDetail = mDetailData.Contains(index);
        item.isShowDetail = isShowDetail;
        // With one round the index is passed as -1, so the item takes the lone layout. Otherwise
        // the percent is 1 for expanded rows, the live tween value for the animating row and 0 for
        // the rest.
        item.SetData(mBattleRoundList[index], this.attackMass,this.defenseMass,mCoordModel, (mBattleRoundList.Count > 1) ? index : -1, mStretchData.Contains(index), mStretchData.Contains(index) ? 1f :(mCurIndex == index ? mCurPercent : 0f));
        // Rebuilds draw calls right away, because a reused item's panel may still show the
        // previous round's content.
        item.GetComponent<UIPanel>().RebuildAllDrawCalls();
    }

    private void ReturnItem(GameObject obj, int index)
    {
        if (listItemDic.ContainsKey(index))
        {
            listItemDic.Remove(index);
        }
        Utils.SetActive(obj, false);
        var item = obj.GetComponent<BattleReportListItem>();
        mPool.Enqueue(item);
    }

    /// <summary>
    /// A new clone gets its delegates wired before its first `SetData`, as the item requires. A
    /// pooled item keeps the delegates it was given when it was created.
    /// </summary>
    private GameObject GetItem(int index)
    {
        BattleReportListItem item = null;
        if (mPool.Count > 0)
        {
            item = mPool.Dequeue();
        }
        else
        {
            var obj = UnityEngine.Object.Instantiate(reportItemTemplate.gameObject) as GameObject;
            item = obj.GetComponent<BattleReportListItem>();
            item.hdlOnShrinkBtnClicked = OnBtnShrinkClicked;
            item.hdlOnStretchBtnClicked = OnBtnStretchClicked;
            item.hdlOnPlayerClicked = this.hdlOnPlayerClicked;
            item.hdlOnReplayBtnClicked = this.hdlOnReplayBtnClicked;
            item.hdlOnDetailBtnClicked = OnBtnDetalClciked;
            testAllPanel.Add(item.GetComponent<UIPanel>());
        }
        // An existing mapping for the index is kept rather than replaced.
        if (!listItemDic.ContainsKey(index))
        {
            listItemDic.Add(index,item.gameObject);
        }
        Utils.SetActive(item.gameObject, true);
        return item.gameObject;
    }

    #endregion

    #region Callbacks and animation

    private void OnBtnStretchClicked(int index)
    {
        // Stretch is ignored when the row is already expanded or any animation is running; shrink
        // does the opposite check on the expanded set.
        if (mStretchData.Contains(index))
        {
            return;
        }

        if (mCurIndex >= 0)
        {
            return;
        }
        beginAnimation(true, index);
    }

    private void OnBtnShrinkClicked(int index)
    {
        if (!mStretchData.Contains(index))
        {
            return;
        }

        if (mCurIndex >= 0)
            return;

        beginAnimation(false, index);
    }

    /// <summary>
    /// Records the detail mode reported by an item so it survives that item being pooled and
    /// reused.
    /// </summary>
    private void OnBtnDetalClciked(bool isShowDetail, int index)
    {
        if (isShowDetail)
        {
            if (!mDetailData.Contains(index))
            {
                mDetailData.Add(index);
            }
        }
        else
        {
            if (mDetailData.Contains(index))
            {
                mDetailData.Remove(index);
            }
        }
    }

    private void beginAnimation(bool isStretch, int index)
    {
        mCurIndex = index;
        GoTweenConfig goTweenConfig = new GoTweenConfig();
        if (isStretch)
        {
            this.listView.SetWithPanel(false);
            // Expanding turns off the list's panel mode and measures how far the row must scroll
            // to reach the top. Collapsing removes the row from the expanded set and clears its
            // detail mode before animating.
            this.mNeedScrollViewMove = this.listView.GetItemToTopMove(index);
        }
        else
        {
            mStretchData.Remove(mCurIndex);
            if (mDetailData.Contains(mCurIndex))
            {
                mDetailData.Remove(mCurIndex);
            }
        }
        this.listView.StopMove();
        FloatCallbackTweenProterty stretchProgress = new FloatCallbackTweenProterty(0f, 1f, (float percent)=>{
            bool needSetZero = false;
            // Values of 0.99 and above snap to 1 and finish the animation, so the last step always
            // lands on the exact end height.
            if (percent >= 0.99f)
            {
                percent = 1;
                needSetZero = true;
            }

            // 这里设置高度比率
            if (isStretch)
            {
                mCurPercent = percent;
            }
            else
            {
                // Collapsing runs the same 0→1 tween reversed, so the height percent goes from 1
                // down to 0.
                mCurPercent = 1 - percent;
            }

            if (needSetZero)
            {
                if (isStretch)
                {
                    mStretchData.Add(mCurIndex);
                }
                // On finishing, an expanded row joins `mStretchData` and `mCurIndex` returns to
                // -1. Both are done before the reload below, so the final layout is taken from the
                // saved state, not the tween.
                mCurIndex = -1;
            }

            if (isStretch)
            {
                // Only the difference from the scroll already applied is moved each step: with a
                // total of 400, going from percent 0.375 to 0.5 moves 50 (200 − 150).
                var nowNeedMove = mCurPercent * this.mNeedScrollViewMove;
                var changeNum = nowNeedMove - this.mCurMove;
                this.listView.MoveScrollView(new Vector3(0, changeNum, 0));
                this.mCurMove = nowNeedMove;
            }
            
            // Reloading every step makes the list ask for heights again, so the animating row
            // grows or shrinks smoothly.
            listView.ReloadData();

            if (needSetZero)
            {
                this.listView.SetWithPanel(true);
                RefreshPanel();
                // Finishing restores panel mode, refreshes all panels and clears the tween and
                // scroll bookkeeping.
                ResetCachingData();
            }
        }, false);
        goTweenConfig.addTweenProperty(stretchProgress);
        m_numScrollTween = Go.to(transform, animationTime, goTweenConfig);
    }
    private void RefreshPanel()
    {
        foreach (var item in testAllPanel)
        {
            item.SetDirty();
            item.Refresh();
        }
    }
    #endregion

    /// <summary>
    /// 显示详情界面
    /// </summary>
    public void ShowDetailInfo(int index,bool isShowDetail)
    {
        // Acts only on the row being animated, or on any row when the list has exactly one round,
        // and only while that row has a visible item. It toggles through the item's own
        // `OnDetailClicked`, so `mDetailData` is updated by the usual callback.
        if (this.mCurIndex == index || (this.mBattleRoundList != null && this.mBattleRoundList.Count == 1))
        {
            if (this.listItemDic.ContainsKey(index))
            {
                var itemGameobject = this.listItemDic[index];
                var item = itemGameobject.GetComponent<BattleReportListItem>();
                if (isShowDetail != item.isShowDetail)
                {
                    item.OnDetailClicked();
                }
            }
        }
        
    }
}
