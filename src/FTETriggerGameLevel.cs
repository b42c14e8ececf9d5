/*
 * Plays the NPC talk for the current mission level. After a half-second wait, each entry of that
 * level's game_level_fte adds a show, speak and hide round for its NPC at its position.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GDSKit;

public class FTETriggerGameLevel : FTETriggerBaseTask
{
    public FTETriggerGameLevel()
        : base()
    {

    }

    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        _steps.Add(new FTEStepWait(0.5f));

        var gameLevel = App.ProxyMgr.GameLevelProxy.GetCurrectMissionLevel();
        var fteInfos = game_level.GetInstance(gameLevel).game_level_fte;
        for (var i = 0; i < fteInfos.Length; i++)//播放、隱藏角色
        {
            var fteInfo = fteInfos[i];
            // For mission level 3 and word "a", the key is game_level.npc_talk.3_a; an NPC named
            // "Hero" uses Spine_hero.
            var talkKey = string.Format("game_level.npc_talk.{0}_{1}", gameLevel, fteInfo.word);
            var npcPos = (FTEMask.Position)fteInfo.position;
            var spineName = "Spine_" + fteInfo.npc.ToLower();
            //角色動畫
            _steps.Add(new FTEStepNPCShow(npcPos, FTEStepNPCShow.NPCType.General, spineName, fteInfo.npc));
            //說話
            _steps.Add(new FTEStepNPCSpeak(npcPos, new List<string> { 
                DI18n.T(talkKey) 
            }));
            //站立
            _steps.Add(new FTEStepNPCHide(npcPos));
        }

        
    }


}
