/*
 * Walks the player through a free lucky draw started from a city slot. Exec queues sub-steps and
 * runs them in order, with OnEvent forwarding events to the running one in _curStep. The steps
 * focus and click the slot, then drive the Lua draw UI through the luckyDrawFTE, luckyDrawFTEDraw
 * and luckyDrawFTENPC events. Two NPC dialogs follow, and hollows are placed over the free-draw
 * and back buttons. Fixed waits of 1.2 s and 3 s separate the Lua-driven phases.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class FTEStepLuckyDraw : FTEStepBase
{
    public int slotId;
    public string generalName = null;

    private FTEStepBase _curStep;
    private List<FTEStepBase> _steps = new List<FTEStepBase>();
    /// <summary>
    /// When above zero, progress logs go out at step_logId through step_logId + 5. For example, 40
    /// gives 40 after the focus, 41 after the slot click, 42 after the first dialog and 43 after
    /// the free-draw click. It then gives 44 after the second dialog and 45 from the back-button
    /// callback. A value of zero or less sends none.
    /// </summary>
    public int step_logId = -1;

    public override IEnumerator Exec()
    {
        _steps.Add(new FTEStepCitySlotFocus(slotId));
        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() =>
            {
                FTEModule.SendFteEventLog(step_logId);
            }));
        }
        _steps.Add(new FTEStepCitySlotClick(slotId));
        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() =>
            {
                FTEModule.SendFteEventLog(step_logId + 1);
            }));
        }
        _steps.Add(new FTEStepWait(1.2f));
        _steps.Add(new FTEStepAction(() =>
        {
            SingleInstanceComponent<FTEMask>.Get().SetMask(true);
            // The mask is switched on and its UI response check cleared before the Lua side is
            // told to open the draw view.
            SingleInstanceComponent<FTEMask>.Get().ClearUIResponsbleCheck();
        }));
        _steps.Add(new FTEStepAction(() =>
        {
            // The button's GameObject is handed to Lua inside an object array, so the
            // LuckyDraw_OpenSuperDraw trigger must already be registered with the mask here.
            var openButton = SingleInstanceComponent<FTEMask>.Get().GetTrigger("LuckyDraw_OpenSuperDraw").gameObject;
            App.EventMgr.PostLuaEvent("luckyDrawFTE", new object[] { openButton });
        }));
        _steps.Add(new FTEStepWait(1.2f));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Right, DI18n.T("fte.dialog.event22")));
        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() =>
            {
                FTEModule.SendFteEventLog(step_logId + 2);
            }));
        }
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.RightBottom));
        _steps.Add(new FTEStepAction(() =>
        {
            var trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("LuckyDraw_DrawFree");
            // Each hollow sits at its trigger's screen position plus a fixed pixel offset. Here
            // the offset is 120 to the right; for the back button it is (10, -40).
            Vector3 pos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(trigger.transform.position) + new Vector3(120, 0.0f);
            SingleInstanceComponent<FTEMask>.Get().SetHollowPos(pos, 0.2f);
        }));
        _steps.Add(new FTEStepUIClick_Trigger("LuckyDraw_DrawFree"));
        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() =>
            {
                FTEModule.SendFteEventLog(step_logId + 3);
            }));
        }
        _steps.Add(new FTEStepAction(() =>
            {
                SingleInstanceComponent<FTEMask>.Get().HideHollow();
            }));
        _steps.Add(new FTEStepAction(() =>
        {
            App.EventMgr.PostLuaEvent("luckyDrawFTEDraw", null);
            // FakeReceivedAllRCs runs right after the Lua draw event, and the following 3 s wait
            // precedes the NPC event.
            App.SocketMgr.FakeReceivedAllRCs();
        }));
        _steps.Add(new FTEStepWait(3.0f));
        _steps.Add(new FTEStepAction(() =>
        {
            App.EventMgr.PostLuaEvent("luckyDrawFTENPC", null);
        }));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.Right, DI18n.T("fte.dialog.event23")));
        if (step_logId > 0)
        {
            _steps.Add(new FTEStepAction(() =>
            {
                FTEModule.SendFteEventLog(step_logId + 4);
            }));
        }
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.RightBottom));
        _steps.Add(new FTEStepAction(() =>
        {
            var trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("LuckyDraw_Back");
            Vector3 pos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(trigger.transform.position) + new Vector3(10, -40.0f);
            SingleInstanceComponent<FTEMask>.Get().SetHollowPos(pos, 0.2f);
        }));
        // The block callback closes the lucky draw view through ShowLuckDraw(false) and sends the
        // last progress log when logging is on.
        _steps.Add(new FTEStepUIClick_Trigger("LuckyDraw_Back", blockcallback : (obj) =>
        {
            GameUtils.ShowLuckDraw(false);
            if (step_logId > 0)
            {
                FTEModule.SendFteEventLog(step_logId + 5);
            }
        }));
        _steps.Add(new FTEStepAction(() =>
        {
            SingleInstanceComponent<FTEMask>.Get().HideHollow();
        }));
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
