/*
 * Shows the trigger-tips entries as a grid of TriggerTipsUnfoldItem, filling each column top to
 * bottom up to verticalMaxCount before starting the next. The background sprite is sized around
 * them. SetData reuses live items, takes extra ones from a pool or instantiates the template, and
 * returns surplus ones to the pool under poolObjParent. Item clicks funnel through OnClicked to
 * hdlOnClicked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TriggerTipsUnfoldView : MonoBehaviour
{
    public UISprite sprBg;

    // parent transform of the pooled item.
    public GameObject poolObjParent;

    // cn: 垂直方向最大数量
    // eg: 10 means 显示10项才换列
    public int verticalMaxCount;

    // information about positioning or layouting.
    // -----------------------------------
    public float itemHeight;
    public float heightInterval;

    public float itemWidth;
    public float widthInterval;

    // distance between view and the background edge
    public float bgEdgeHorizontal;
    public float bgEdgeVertical;
    //-----------------------------------

    public TriggerTipsUnfoldItem itemTemplate;

    // 点击项
    public Action<TriggerTipsMenuControl.UnfoldViewType> hdlOnClicked;
    //-------------------------------------------------
    readonly List<TriggerTipsUnfoldItem> mViewList = new List<TriggerTipsUnfoldItem>();

    /// <summary>
    /// Inactive items parked under poolObjParent. CreateItem takes from here before instantiating
    /// the template.
    /// </summary>
    readonly Queue<TriggerTipsUnfoldItem> mItemPool = new Queue<TriggerTipsUnfoldItem>();

    //-------------------------------------------------
    public void Init()
    {
        // Hides the template so it never shows as an entry itself.
        Utils.SetActive(itemTemplate.gameObject, false);
    }

    // heartbeat
    public void HeartBeat()
    {
        for (int i = 0; i < mViewList.Count; i++)
        {
            TriggerTipsUnfoldItem item = mViewList[i];
            item.HeartBeat();
        }
    }

    // set data
    public void SetData(List<TriggerTipsMenuControl.UnfoldViewInfo> unfoldInfos)
    {
        if (mViewList.Count > unfoldInfos.Count)
        {
            int min = unfoldInfos.Count;
            // Surplus items are recycled from the end, so the first unfoldInfos.Count items keep
            // their places.
            for (int i = mViewList.Count - 1; i >= min; i--)
            {
                RecoverItem(mViewList[i]);
            }
            mViewList.RemoveRange(min, mViewList.Count - min);
        }
        else
        {
            for (int i = unfoldInfos.Count - mViewList.Count; i > 0; i--)
            {
                TriggerTipsUnfoldItem item = CreateItem();
                Utils.AddChildAndReset(gameObject, item.gameObject, false);
                mViewList.Add(item);
            }
        }

        // Layout
        // [1 2] ...
        Utils.Assert(verticalMaxCount >= 1);
        Utils.Assert(mViewList.Count == unfoldInfos.Count);
        // vertItemNum is the row count and horiItemNum the column count. With verticalMaxCount 3
        // and 5 items, that is 3 rows and (5-1)/3+1 = 2 columns. Item 4 lands in column 4/3 = 1,
        // row 4%3 = 1.
        int vertItemNum = verticalMaxCount > mViewList.Count ? mViewList.Count : verticalMaxCount;
        int horiItemNum = (mViewList.Count - 1) / verticalMaxCount + 1;

        // 布局：以左上角为起点
        // NOTICE：因为使用了 Localposition， 所以布局是以 GameObject 为原点
        float bgEdgeY = -bgEdgeVertical;
        float bgEdgeX = bgEdgeHorizontal;

        // bgWidth holds the vertical extent built from item heights, and bgHeight the horizontal
        // one; the sprite assignment below uses them crosswise to match. With no items, C# integer
        // division still yields one column.
        float bgWidth = vertItemNum * itemHeight + (vertItemNum - 1) * heightInterval;
        float bgHeight = (horiItemNum - 1) * widthInterval + horiItemNum * itemWidth;
        for (int i = 0; i < mViewList.Count; i++)
        {
            TriggerTipsUnfoldItem item = mViewList[i];
            TriggerTipsMenuControl.UnfoldViewInfo info = unfoldInfos[i];

            item.SetData(info);

            float posX = (i / verticalMaxCount) * (itemWidth + widthInterval) + bgEdgeX;
            float posY = bgEdgeY - (i % verticalMaxCount) * (itemHeight + heightInterval);
            item.transform.localPosition = new Vector3(posX, posY, 0);
        }

        // 调整背景大小
        sprBg.width = (int)(bgHeight + 2 * bgEdgeHorizontal);
        sprBg.height = (int)(bgWidth + 2 * bgEdgeVertical);
    }

    TriggerTipsUnfoldItem CreateItem()
    {
        TriggerTipsUnfoldItem item = null;
        if (mItemPool.Count > 0)
        {
            item = mItemPool.Dequeue();
        }
        else
        {
            // Only newly instantiated items get Init, which adds the click subscription; parenting
            // happens in SetData.
            item = GameObject.Instantiate(itemTemplate) as TriggerTipsUnfoldItem;
            item.Init(OnClicked);
        }
        Utils.SetActive(item.gameObject, true);
        return item;
    }

    void RecoverItem(TriggerTipsUnfoldItem item)
    {
        Utils.SetActive(item.gameObject, false);
        // Reparented to poolObjParent so recycled items leave this view's hierarchy until reused.
        Utils.AddChild(poolObjParent, item.gameObject, false);

        mItemPool.Enqueue(item);
    }
    //------------------------------------------------
    // Events
    protected void OnClicked(TriggerTipsMenuControl.UnfoldViewType type)
    {
        if (hdlOnClicked != null)
        { 
            hdlOnClicked(type);
        }
    }
}
