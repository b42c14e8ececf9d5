/*
 * Drives QuestMenu from quest and connection events. Each QuestsReceived event fetches the menu
 * quest into mQ and refreshes the view, and heartbeats decide whether the guide arrow shows.
 * Clicks open the full quest view, claim rewards, start a guide task or reveal the story. Claiming
 * records the player's exp and level first, so the reward toaster can show the change, whether it
 * comes from a single claim or from the auto-claim event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PCustomDataType = System.UInt64;
using proto_structs;
using GDSKit;

public class QuestMenuMediator : Mediator<QuestMenu>
{
    private Quest mQ;
    private int mClaiming = 0;
    private ulong old_exp;
    private uint old_level;

    private bool _guidingQuest = false;

    /// <summary>
    /// Read once when the mediator is created. Players above this level get no guide arrow.
    /// </summary>
    private int guidePlayerLevelLimit = Convert.ToInt32(GDSKit.parameter.GetInstance("guide_quest_depend_player_level").parameter_value);

    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.QuestsReceived, OnQuestsReceived);
        AddListener(EventId.QuestGuideDone, OnQuestGuideDone);
        AddListener(EventId.QuestsDataUpdated, OnQuestsDataUpdated);
        AddListener(EventId.QuestAutoClaimedReceived, OnAutoClaimedQuestReceive);
        AddListener(EventId.ConnectionLost,
            delegate (object param)
            {
                // Clears the claim counter so that GuideQuest, which refuses while the counter is
                // nonzero, works again after a reconnect.
                mClaiming = 0;
            });
        AddListener(EventId.HeartBeat, OnHeartBeat);

        AddListeners();
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        // Calls the received handler directly so the menu shows current quest data on opening
        // instead of waiting for the next event.
        OnQuestsReceived(null);

        FTEMask.AddTrigger("QuestMenuClaimButton", View.btnClaim.gameObject);
    }

    public override void OnRemove()
    {
        View.SetArrow(false);

        base.OnRemove();
    }

    void AddListeners()
    {
        UIEventListener.Get(View.showQuestLookObj).onClick += OpenQuestView;
        UIEventListener.Get(View.btnClaim.gameObject).onClick += ClaimReward;
        UIEventListener.Get(View.btnGuide.gameObject).onClick += GuideQuest;
        UIEventListener.Get(View.buttonPlotLocked.gameObject).onClick += this.OnPlotLockedClicked;
    }

    void OnQuestsReceived(object param)
    {
        mQ = App.ProxyMgr.QuestProxy.GetQuestInMenu();

        if (AppEnv.IsFTE)
        {
            View.SetArrow(false);
        }
        else if (App.ProxyMgr.PlayerProxy.player.level > guidePlayerLevelLimit)
        {
            // Above the level limit, the arrow is hidden and the heartbeat listener removed, so
            // OnHeartBeat stops polling. The HasListener check keeps this from running twice.
            if (HasListener(EventId.HeartBeat))
            {
                View.SetArrow(false);
                RmListener(EventId.HeartBeat);
            }
        }

        //刷新界面
        View.SetQuestLookData(mQ);
        View.UpdateFinishedCount();
    }

    void OnQuestGuideDone(object param)
    {
        ResetGuidingQuest();
    }

    void OnQuestsDataUpdated(object param)
    {
        //刷新Lable进度条界面
        //只刷新进度条界面
        View.SetQuestLookData(mQ);
    }

    void OnAutoClaimedQuestReceive(object param)
    {
        proto_structs.RpClaimedQuests pcq = param as proto_structs.RpClaimedQuests;

        // Sums rewards across all auto-claimed quests into one toaster. Drops with the same type
        // and name share a key, so two quests giving type 2, name "a", in quantities 5 and 3 merge
        // into one entry of 8.
        Dictionary<string, GDSKit.quest.composed_drop_content> all_drop_contents = new Dictionary<string, GDSKit.quest.composed_drop_content>();
        int all_exp_drop = 0;
        for (int i = 0; i < pcq.list.Count; ++i)
        {
            GDSKit.quest quest = GDSKit.quest.GetInstance((int)pcq.list[i]);

            for (int j = 0; j < quest.drop_content.Length; ++j)
            {
                GDSKit.quest.composed_drop_content drop_content = quest.drop_content[j];

                string key = drop_content.drop_type.ToString() + drop_content.drop_name;
                if (all_drop_contents.ContainsKey(key) == true)
                {
                    all_drop_contents[key].drop_quantity += drop_content.drop_quantity;
                }
                else
                {
                    // A new instance is stored so that later additions never change the quest
                    // table's own drop_content entries.
                    all_drop_contents.Add(key, new GDSKit.quest.composed_drop_content { drop_type = drop_content.drop_type, drop_name = drop_content.drop_name, drop_quantity = drop_content.drop_quantity });
                }
            }

            all_exp_drop += quest.quest_reward_exp;
        }
        GDSKit.quest.composed_drop_content[] drop_contents = new GDSKit.quest.composed_drop_content[all_drop_contents.Count];
        all_drop_contents.Values.CopyTo(drop_contents, 0);

        // old_exp and old_level hold the values recorded by the last ClaimReward click.
        QuestHelper.ShowToaster(old_exp, old_level, drop_contents, all_exp_drop);
    }

    void ClaimReward(GameObject go)
    {
        old_exp = App.ProxyMgr.PlayerProxy.player.exp;
        old_level = App.ProxyMgr.PlayerProxy.player.level;

        // At 3 or more completed quests, one request claims them all. Otherwise only mQ is
        // claimed, and its own rewards are toasted on success.
        if (App.ProxyMgr.QuestProxy.GetCompletedQuestsCount() >= 3)
        {
            App.ProxyMgr.QuestProxy.OneKeyClaimReward();
        }
        else
        {
            // claimedQ is fetched before the request and read by the success callback.
            Quest claimedQ = App.ProxyMgr.QuestProxy.GetQuest(mQ.questId);
            App.ProxyMgr.QuestProxy.ClaimReward(mQ.questId, delegate ()
            {
                QuestHelper.ShowToaster(old_exp, old_level, claimedQ.questGDS.drop_content, claimedQ.questGDS.quest_reward_exp);
            }, delegate ()
                {
                }
            );
        }
    }

    void ResetGuidingQuest()
    {
        _guidingQuest = false;
    }

    void GuideQuest(GameObject go)
    {
        // A running guide, until QuestGuideDone resets _guidingQuest, or a nonzero mClaiming stops
        // another guide task from starting.
        if (_guidingQuest == true || mClaiming != 0)
        {
            return;
        }

        _guidingQuest = true;

        App.TaskMgr.Exec(new QuestGuideTask(mQ).Exec());
    }

    void OnPlotLockedClicked(GameObject go)
    {
        View.ShowPlotLockedButton(false);

        App.EventMgr.PostLuaEvent("plotShow", true);
    }

    void OpenQuestView(GameObject go)
    {
        App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.QuestView, mQ, false);
    }

    public void OnHeartBeat(object param)
    {
        bool canShow = true;

        // During FTE the arrow is hidden and nothing else is checked.
        if (AppEnv.IsFTE)
        {
            canShow = false;
            View.SetArrow(canShow);
            return;
        }

        // Otherwise the arrow shows only at or below the level limit, while the main chrome exists
        // with the console folded, no event menu active, city info closed and no dialog showing.
        if (App.ProxyMgr.PlayerProxy.player.level > guidePlayerLevelLimit)
        {
            canShow = false;
        }
        else if (App.GUIMgr.MainChrome == null || App.GUIMgr.MainChrome.consoleMenu.Folded == false || App.GUIMgr.MainChrome.eventMenu.Activated == true || App.GUIMgr.MainChrome.cityInfoMenu.Opened == true || App.GUIMgr.IsAnyDialogShowing() == true)
        {
            canShow = false;
        }

        View.SetArrow(canShow);
    }

    public static bool ShowQuestMenu()
    {
        return App.GUIMgr.MainChrome.GetSideMenuType() == typeof(QuestMenu);
    }
}
