/*
 * Feeds QuestView. Opening picks the initial quest and tab, then OnQuestsReceived loads up to 10
 * quests of the current type, keeps or picks curQuest and redraws the list and detail panel. Tab
 * changes, row clicks and the claim and guide buttons are all handled here. Each QuestsReceived
 * event refreshes the view the same way.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PCustomDataType = System.UInt64;

public class QuestViewMediator : Mediator<QuestView>
{
    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.QuestsReceived, OnQuestsReceived);
        AddListeners();
    }

    public override void OnOpen(object param)
    {
        // param must be an object array whose second element is the quest to open on; its type
        // selects the initial tab. With no quest (the list is empty) the tab stays as it was and
        // the list shows empty.
        View.curQuest = (param as object[])[1] as Quest;
        if (View.curQuest != null)
            View.curType = View.curQuest.type;
        // curType must be set before Init, because Init selects the tab that matches it.
        View.Init();
        OnQuestsReceived(null);
    }

    void AddListeners()
    {
        View.changeQuestTypeHandler = ChangeQuestType;
        View.openQuestDetailHandler = OpenQuestDetail;
        UIEventListener.Get(View.btnClaim.gameObject).onClick += ClaimReword;
        UIEventListener.Get(View.btnGuide.gameObject).onClick += GuideQuest;
    }

    void ChangeQuestType(object param)
    {
        // The tab's type name is parsed back to the enum. curQuest is cleared so the refresh picks
        // the first quest of the new type.
        View.curType = (Quest.QuestType)(int)System.Enum.Parse(typeof(Quest.QuestType), param.ToString());
        View.curQuest = null;
        OnQuestsReceived(null);
    }

    void OpenQuestDetail(GameObject go)
    {
        QuestItem qi = go.GetComponent<QuestItem>();
        // Clicking the row already shown does nothing. Otherwise the detail panel is redrawn and
        // the list reloaded to move the highlight.
        if (View.curQuest != null && View.curQuest.questId == qi.vo.questId)
            return;

        View.curQuest = qi.vo;
        View.OpenQuestDetail();
        View.questList.ReloadData();
    }

    void ClaimReword(GameObject go)
    {
        if (AppEnv.IsFTE)
        {
            return;
        }

        Quest quest = View.curQuest;
        // curQuest is cleared before the claim, so the next refresh selects the first remaining
        // quest.
        View.curQuest = null;

        // Exp and level are read before the request so the toaster can show the change from these
        // values.
        ulong exp = App.ProxyMgr.PlayerProxy.player.exp;
        uint lvl = App.ProxyMgr.PlayerProxy.player.level;


        if (quest == null)
        {
            return;
        }

        App.ProxyMgr.QuestProxy.ClaimReward(quest.questId,
            delegate ()
            {
                RewardToaster.QuestRewardToasterInfo toasterInfo = new RewardToaster.QuestRewardToasterInfo();

                toasterInfo.currentExp = exp;
                toasterInfo.currentLevel = lvl;

                toasterInfo.title = DI18n.T("toaster.claim_quest_reward");

                List<string> generalList = new List<string>();

                foreach (GDSKit.quest.composed_drop_content drop in quest.questGDS.drop_content)
                {
                    // Only drops with one of these five type values become toaster icons. Each
                    // general also gets its own toaster after the main one.
                    if (drop.drop_type == 1 || drop.drop_type == 3 || drop.drop_type == 2 || drop.drop_type == 15 || drop.drop_type == 16)
                    {
                        proto_structs.Reward reward = new proto_structs.Reward();
                        reward.type = (proto_structs.ItemType)drop.drop_type;
                        reward.name = drop.drop_name;
                        reward.num = (uint)drop.drop_quantity;

                        toasterInfo.dropVOs.Add(DropItemVO.CreatDropItemVO(reward, DropItemVO.DropStyle.CountBelowIcon));

                        if (reward.type == proto_structs.ItemType.ITEM_GENERAL)
                        {
                            generalList.Add(reward.name);
                        }
                    }
                }

                // Gold, silver, food and wood amounts are looked up from the quest table
                // separately from the icon list.
                toasterInfo.goldReward = QuestProxy.GetResRewardByQuestGDS(quest.questGDS, proto_structs.ItemType.ITEM_GOLD);
                toasterInfo.silverReward = QuestProxy.GetResRewardByQuestGDS(quest.questGDS, proto_structs.ItemType.ITEM_SILVER);
                toasterInfo.foodReward = QuestProxy.GetResRewardByQuestGDS(quest.questGDS, proto_structs.ItemType.ITEM_FOOD);
                toasterInfo.woodReward = QuestProxy.GetResRewardByQuestGDS(quest.questGDS, proto_structs.ItemType.ITEM_WOOD);
                toasterInfo.expReward = quest.questGDS.quest_reward_exp;

                App.GUIMgr.ShowToaster(toasterInfo);

                foreach (string generalName in generalList)
                {
                    App.GUIMgr.ShowToaster(new GainGeneralToaster.GainGeneralToasterInfo(generalName));
                }
            }, delegate ()
                {
                }
            );
    }

    void GuideQuest(GameObject go)
    {
        // Starts a guide task for the quest shown in the detail panel.
        App.TaskMgr.Exec(new QuestGuideTask(View.curQuest).Exec());
    }

    void OnQuestsReceived(System.Object param)
    {
        List<Quest> quests = App.ProxyMgr.QuestProxy.GetAllQuestsByType(View.curType);
        // A type with 14 quests lists only indices 0 to 9.
        if (quests.Count > 10)
            quests = quests.GetRange(0, 10);

        if (quests.Count > 0)
        {
            // An existing curQuest is kept; only an empty selection falls back to the first quest.
            if (View.curQuest == null)
                View.curQuest = quests[0];
            View.SetData(quests);
            View.OpenQuestDetail();
        }
        else
        {
            View.curQuest = null;
            View.SetData(new List<Quest>());
            // With no quests of this type, the list is emptied and the main chrome's event menu is
            // closed.
            App.GUIMgr.MainChrome.CloseEventMenu();
        }
        View.questList.ResetPosition();
    }
}
