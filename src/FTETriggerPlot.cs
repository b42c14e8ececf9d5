/*
 * Turns the current plot phase into a dialogue sequence. It reads the story id and phase from
 * PlotProxy, then queues a show, speak and hide step for each conversation line, using that line's
 * position and character. A final step posts the Lua event plotConversationEnd with the phase.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FTETriggerPlot : FTETriggerBaseTask
{
	public FTETriggerPlot()
	{
			
	}
	
	public override void LoadFTEGDS()
	{
		base.LoadFTEGDS();

        PlotProxy proxy = App.ProxyMgr.PlotProxy;
        int storyId = proxy.currentPlotStoryID;
        int phase = proxy.currentPlotPhase;

        // With a count of zero, no dialogue steps are queued and only the end event runs.
        int lineCount = proxy.GetPlotConversationLength(storyId, phase);
        for (int i = 0; i < lineCount; ++i)
        {
            string voNpc = proxy.GetPlotConversationNPC(storyId, phase, i);
            FTEStepNPCShow.NPCType npcType = GetNPCType(voNpc);
            int voPs = proxy.GetPlotConversationPosition(storyId, phase, i);
            int voWord = proxy.GetPlotConversationWord(storyId, phase, i);

            // Builds the localization key. For example, story 3, phase 1 and word 7 give
            // story.npc_talk.3_1_7. The speak step receives this key as well as its translated
            // text.
            string key = string.Format("story.npc_talk.{0}_{1}_{2}", storyId, phase, voWord);
            FTEMask.Position showPos = (FTEMask.Position)voPs;

            // 显示角色
            string actorName = "Spine_" + voNpc.ToLower();
            _steps.Add(new FTEStepNPCShow(showPos, npcType, actorName, voNpc));            
            _steps.Add(new FTEStepNPCSpeak(showPos, new List<string> { DI18n.T(key) }, new List<string> { key }));
            _steps.Add(new FTEStepNPCHide(showPos));
        }

        _steps.Add(new FTEStepAction(delegate
        {
            App.EventMgr.PostLuaEvent("plotConversationEnd", new object[] { phase });
        }));
	}

    FTEStepNPCShow.NPCType GetNPCType(string npc)
    {
        // The NPC code strings "0" through "5" map to fixed types, and any other string falls
        // through to General.
        if (npc == "0")
        {
            return FTEStepNPCShow.NPCType.None;
        }
        else if (npc == "1")
        {
            return FTEStepNPCShow.NPCType.Myself;
        }
        else if (npc == "2")
        {
            return FTEStepNPCShow.NPCType.Host;
        }
        else if (npc == "3")
        {
            return FTEStepNPCShow.NPCType.Assistant;
        }
        else if(npc == "4")
        {
            return FTEStepNPCShow.NPCType.Haisenberg;
        }
        else if (npc == "5")
        {
            return FTEStepNPCShow.NPCType.Nina;
        }

        // 目前默认返回常规NPC
        return FTEStepNPCShow.NPCType.General;
    }
}
