/*
 * Shows the host NPC speaking one line under the mask. It then polls once per frame until OnEvent
 * sees FteJobLocalEnd or SocketRequest, and finally hides the NPC.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class FTEStepTrainFinish : FTEStepBase
{
    bool _eventRecved = false;
    public override IEnumerator Exec()
    {
        bool npcHide = false;

        //create npc
        SingleInstanceComponent<FTEMask>.Get().SetMask(true);
        // The resource name is fte_1_ plus campInt, for example fte_1_2 for camp 2.
        SingleInstanceComponent<FTEMask>.Get().NPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Host, "fte_1_" + FTEUtils.campInt, null);
        SingleInstanceComponent<FTEMask>.Get().NPCSpeak(FTEMask.Position.Left, DI18n.T("fte.dialog.event25_1"), null, 2);
        while (!_eventRecved)
        {
            yield return null;
        }
        if (!npcHide)
        {
            SingleInstanceComponent<FTEMask>.Get().NPCHide(FTEMask.Position.LeftBottom);
        }
    }

    public override void OnEvent(EventId eventId, object param)
    {
        if (eventId == EventId.FteJobLocalEnd || eventId == EventId.SocketRequest)
            _eventRecved = true;
    }
}
