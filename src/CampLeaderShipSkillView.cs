/*
 * Shows the camp skill rows in a ListView with fixed-height rows pooled from a hidden template,
 * plus a label with the activation count. Init must run before SetData, since it stores the
 * use-skill handler that each new row receives. HeartBeat refreshes only the rows currently
 * visible, so off-screen rows update when they are next bound.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using proto_structs;

public class CampLeaderShipSkillView : GUIView
{
    #region kRALeaderSkillList
    public ListView listView;

    public CampLeaderShipSkillItem template;
    #endregion

    #region kRASkillBuffTimeLimit
    public UILabel lblCanUseTime;

    public TooltipBtn tipBtn;
    #endregion

    [SerializeField]
    public int itemHeight = 250;
    /// <summary>
    /// Recycled rows are reused before any new clone is made, and they keep the handler they were
    /// given at creation.
    /// </summary>
    private Queue<GameObject> mItemCached = new Queue<GameObject>();
    private List<CampLeaderShipSkillItem.SkillItemInfo> mSkillDataList;
    private Action<int> mHdlOnUseSkill;

    public void Init(Action<int> hdlOnUseSkill)
    {
        mHdlOnUseSkill = hdlOnUseSkill;
        tipBtn.msg = DI18n.T("hints.camp_skill");
        template.gameObject.SetActive(false);
        listView.getItemCountHandler = () =>
        {
            // mSkillDataList is set only by SetData, so the list has to be reloaded after that.
            return mSkillDataList.Count;
        };

        listView.getItemHeightHandler = (index) =>
        {
            return itemHeight;
        };
        listView.getItemHandler = (index) =>
        {
            GameObject go = null;
            if (mItemCached.Count > 0)
            {
                go = mItemCached.Dequeue();
            }
            else
            {
                var newItem = UnityEngine.Object.Instantiate(template) as CampLeaderShipSkillItem;
                newItem.Init(mHdlOnUseSkill);
                go = newItem.gameObject;
            }

            go.SetActive(true);
            return go;
        };
        listView.returnItemHandler = (go, index) =>
        {
            go.SetActive(false);
            mItemCached.Enqueue(go);
        };

        listView.updateItemDataHandler = (go, index) =>
        {
            var item = go.GetComponent<CampLeaderShipSkillItem>();
            item.SetData(mSkillDataList[index]);
        };
    }

    public void HeartBeat()
    {
        listView.ForeachVisible((GameObject obj) =>
        {
            var item = obj.GetComponent<CampLeaderShipSkillItem>();
            item.HeartBeat();
        });
    }

    public void SetData(List<CampLeaderShipSkillItem.SkillItemInfo> data, int curCount, int maxCount)
    {
        this.mSkillDataList = data;

        listView.ReloadData();

        // A negative count hides the label; -1 is passed while server data is awaited.
        if (curCount < 0)
        {
            lblCanUseTime.gameObject.SetActive(false);
        }
        else
        {
            lblCanUseTime.gameObject.SetActive(true);
            // Shown as count/max after the limit text, e.g. 1 of 3 reads 1/3.
            lblCanUseTime.text = DI18n.T("dialog.camp_skill.time_limit") + " " + curCount + "/" + maxCount;               
        }
    }
}
