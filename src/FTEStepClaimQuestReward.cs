/*
 * Guides the player through claiming a quest reward. Exec builds a list of sub-steps and runs them
 * one after another, keeping the running one in _curStep so that OnEvent can forward events to it.
 * The list points a hollow at the claim button, waits for its click, logs and saves progress, and
 * then feeds faked quest, city and player responses into the socket manager so the reward toaster
 * appears without a server. It then waits for clicks that dismiss the toaster. questId and
 * nextQuestId are read only when those actions run, so they must be set before Exec.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using common;
public class FTEStepClaimQuestReward : FTEStepBase
{
    public uint questId;
    public uint nextQuestId;
    public bool isGainGeneral = false;

    private FTEStepBase _curStep;
    private List<FTEStepBase> _steps = new List<FTEStepBase>();

    public override IEnumerator Exec()
    {
        _steps.Add(new FTEStepAction(() =>
        {
            var trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("QuestMenuClaimButton");
            // The hollow is centred 150 screen pixels left of the button's projected position. The
            // Vector3 sum narrows to a Vector2, dropping depth.
            Vector2 pos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(trigger.transform.position) + new Vector3(-150, 0.0f);
            SingleInstanceComponent<FTEMask>.Get().SetHollowPos(pos, 0.2f);
        }));
        _steps.Add(new FTEStepUIClick_Trigger("QuestMenuClaimButton"));
        _steps.Add(new FTEStepAction(() =>
        {
            FTEModule.SendFteEventLog(30);
        }));
        _steps.Add(new FTEStepAction(() =>
        {
            FTEModule.SavePlayerFTEInfo(FTEStepSavePoint.GETGENERALQUEST);//通过任务获取武将
        }));
        _steps.Add(new FTEStepAction(() =>
            {
                SingleInstanceComponent<FTEMask>.Get().HideHollow();
            }));
        _steps.Add(new FTEStepWait(0.5f));
        _steps.Add(new FTEStepAction(() =>
        {
            // nextQuestId feeds the faked quest list, while questId builds the faked city and
            // player data. FakeReceivedAllRCs runs after all three dispatches, and the mask is
            // switched on last.
            App.SocketMgr.FakeDispatch(ResponseId.QUESTS, OfflineDataHooker.FakeQuests(nextQuestId, true));
            App.SocketMgr.FakeDispatch(ResponseId.CITY, OfflineDataHooker.FakeCityWithQuest(questId));
            App.SocketMgr.FakeDispatch(ResponseId.PLAYER, OfflineDataHooker.FakePlayerWithQuest(questId));
            App.SocketMgr.FakeReceivedAllRCs();
            SingleInstanceComponent<FTEMask>.Get().SetMask(true);
        }));
        _steps.Add(new FTEStepWaitEvent(EventId.ToasterShown));
        _steps.Add(new FTEStepWaitEvent(EventId.FTEClick, () =>
        {
            App.EventMgr.Post(EventId.HideToaster, Toaster.ToasterType.QuestReward);
            FTEModule.SendFteEventLog(31);
        }));
        // A second toaster-and-click pair is queued only when a general is also gained, and it
        // hides the GainGeneral toaster instead.
        if (isGainGeneral)
        {
            _steps.Add(new FTEStepWaitEvent(EventId.ToasterShown));
            _steps.Add(new FTEStepWaitEvent(EventId.FTEClick, () =>
            {
                App.EventMgr.Post(EventId.HideToaster, Toaster.ToasterType.GainGeneral);
                FTEModule.SendFteEventLog(32);
            }));
        }
        foreach (var step in _steps)
        {
            _curStep = step;
            yield return _curStep.Exec();
        }
        
    }
    public override void OnEvent(EventId eventId, object param)
    {
        if (_curStep != null)
            _curStep.OnEvent(eventId, param);
    }
}
