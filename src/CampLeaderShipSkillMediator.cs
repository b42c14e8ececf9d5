/*
 * Keeps the camp skill list in sync with the server. At register it builds one SkillItemInfo per
 * camp_skill config row, ordered by camp_skill_order, and links each one to the leadership rows
 * that grant it. Each open or show marks every item as waiting, starts a one-second timer that
 * drives View.HeartBeat, and requests skill info. The reply fills usage counts, price and active
 * records into the items and redraws. Hiding or removal destroys the timer.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using proto_structs;

public class CampLeaderShipSkillMediator : ShowHideMediator<CampLeaderShipSkillView>
{
    private List<CampLeaderShipSkillItem.SkillItemInfo> mDataList = new List<CampLeaderShipSkillItem.SkillItemInfo>();
    /// <summary>
    /// Holds -1 until the first timer is started.
    /// </summary>
    private int mTimerId = -1;

    public override void OnRegister()
    {
        base.OnRegister();

        AddListener(EventId.OnCampSkillInfoUpdate, (object param) =>
        {
            var response = param as proto_structs.RpCampLeaderSkills;
            int maxTimes = App.ProxyMgr.CampLeadershipProxy.GetMaxSkillTimes();
            // The used count is max minus left; e.g. max 3 and left 1 give 2 used, so the price
            // row for use 3 is looked up.
            int curTimes = (int)((long)maxTimes - response.leftTimes); // used times
            int curConsume = 0;

            // If there is no price row for the next use, the cost stays 0, which the items show as
            // free.
            if (GDSKit.camp_skill_buy_price.HasInstance(curTimes + 1))
            {
                var tmpGds = GDSKit.camp_skill_buy_price.GetInstance(curTimes + 1);
                curConsume = tmpGds.buy_price;
            }

            for (int i = 0; i < mDataList.Count; i++)
            {
                var skillItemInfo = mDataList[i];

                // Count, price and capital flag are the same for every item; only skillData
                // differs.
                skillItemInfo.leftTimes = response.leftTimes;
                skillItemInfo.skillConsume = curConsume;
                skillItemInfo.isWaitServerData = false;
                skillItemInfo.is_capital = response.isCapitalCamp;
                for (int j = 0; j < response.skills.Count; j++)
                {
                    var tmpData = response.skills[j];
                    // Server skill ids are matched against camp_skill_name; an item with no match
                    // keeps the skillData it already had.
                    if ((long)tmpData.id == skillItemInfo.skillGds.camp_skill_name)
                    {
                        skillItemInfo.skillData = tmpData;
                    }
                }
            }

            // leftTimes is passed as the count shown in the view's limit label.
            View.SetData(mDataList, (int)response.leftTimes, maxTimes);
        });

        View.Init((skillId) =>
        {
            App.ProxyMgr.CampLeadershipProxy.RequestUseSkill((uint)skillId);
        });

        InitData();
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        this.beginShow();
    }

    public override void OnShow()
    {
        base.OnShow();
        this.beginShow();
    }

    public override void OnHide()
    {
        base.OnHide();
        this.endShow();
    }

    private void beginShow()
    {
        mTimerId = TimerManager.Instance().RepeatCallFunc((float dt) =>
        {
            View.HeartBeat();
        }, 1f, 0f, null);

        for (int i = 0; i < mDataList.Count;i++)
        {
            mDataList[i].isWaitServerData = true;
        }

        // -1 hides the limit label until the reply arrives.
        View.SetData(mDataList, -1, -1);

        App.ProxyMgr.CampLeadershipProxy.RequestSkillInfo();
    }

    private void endShow()
    {
        TimerManager.Instance().DestroyTimer(mTimerId);
    }

    private void InitData()
    {
        GDSKit.camp_skill.Find((GDSKit.camp_skill obj) =>
        {
            var skillInfo = new CampLeaderShipSkillItem.SkillItemInfo();
            skillInfo.skillGds = obj;
            mDataList.Add(skillInfo);
            // The callback adds each row it is given and returns false.
            return false;
        });

        mDataList.Sort((x, y) =>
        {
            return x.skillGds.camp_skill_order.CompareTo(y.skillGds.camp_skill_order);
        });

        GDSKit.camp_leadership.Find((GDSKit.camp_leadership leadershipGds) =>
        {
            // A skill granted by several positions gets each of their rows.
            for (int i = 0; i < leadershipGds.camp_skill.Count; i++)
            {
                var skillName = leadershipGds.camp_skill[i];
                for (int j = 0; j < mDataList.Count; j++)
                {
                    var item = mDataList[j];
                    if (item.skillGds.camp_skill_name == skillName)
                    {
                        item.leadershipGdsList.Add(leadershipGds);
                    }
                }
            }
            return false;
        });
    }

    public override void OnRemove()
    {
        TimerManager.Instance().DestroyTimer(mTimerId);
        base.OnRemove();
    }
}
