/// <summary>
/// 一些跟NPC相关的动作
/// </summary>
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Shows an NPC portrait at a mask position and finishes on NPCActionFinish. The resource and
/// display names are chosen by npcType, and for Host also by camp.
/// </summary>
public class FTEStepNPCShow : FTEStepBase
{
    public enum NPCType
    {
       None = 0,
       Myself,
       Host,
       Assistant,
       Haisenberg,
       Nina,
       General,
    }
    FTEMask.Position position;
    NPCType npcType;
    string spineName;

    /// <summary>
    /// spineName is used as the resource only for General, and show_name only builds the General's
    /// display-name key.
    /// </summary>
    public FTEStepNPCShow(FTEMask.Position position, NPCType npcType, string spineName = "", string show_name = "")
    {
        this.npcType = npcType;
        this.position = position;
        this.spineName = spineName;
        show_name_ = show_name;
    }
    public override IEnumerator Exec()
    {
        //增加等待事件
        SetWaitEventId(EventId.NPCActionFinish);

        SingleInstanceComponent<FTEMask>.Get().NPCShow(position, npcType, GetNpcResName(), GetNpcShowName());

        yield return WaitEventId();
    }

    string GetNpcResName()
    {
        // The tutorial camp is used while AppEnv.IsFTE is set or when no player is loaded;
        // otherwise the player's campType replaces it.
        int camp = FTEUtils.campInt;
        if (!AppEnv.IsFTE && App.ProxyMgr.PlayerProxy != null && App.ProxyMgr.PlayerProxy.player != null)
        {
            camp = (int)App.ProxyMgr.PlayerProxy.player.campType;
        }
        //general
        if (npcType == NPCType.General)
        {
            return spineName;
        }
        //host
        if (npcType == NPCType.Host)
        {
            // For example, camp 2 gives the resource name fte_0_2.
            return "fte_0_" + camp;
        }
        //none
        if (npcType == NPCType.None)
        {
            // None, Myself and Haisenberg have no resource and return an empty string.
            return string.Empty;
        }
        //myself
        if (npcType == NPCType.Myself)
        {
            return string.Empty;
        }
        //haisenberg
        if (npcType == NPCType.Haisenberg)
        {
            return string.Empty;
        }
        // Nina maps to nina. Assistant, and any value not tested above, falls through to
        // npc_assistant.
        if(npcType == NPCType.Nina)
        {
            return "nina";
        }
        //助手
        return "npc_assistant";
    }

    string GetNpcShowName()
    {
        int camp = FTEUtils.campInt;
        if (!AppEnv.IsFTE && App.ProxyMgr.PlayerProxy != null && App.ProxyMgr.PlayerProxy.player != null)
        {
            camp = (int)App.ProxyMgr.PlayerProxy.player.campType;
        }

        if (npcType == NPCType.General)
        {
            // For example, show_name abc gives the key general.abc.name. Host is keyed by camp in
            // the same way as GetNpcResName, and Myself and Haisenberg use fixed general ids.
            return DI18n.T("general." + show_name_ + ".name");
        }
        else if (npcType == NPCType.Host)
        {
            return DI18n.T("general.campleader_" + camp + ".name");
        }
        //none
        if (npcType == NPCType.None)
        {
            return string.Empty;
        }
        //myself
        if (npcType == NPCType.Myself)
        {
            return DI18n.T("general.1.name");
        }
        //haisenberg
        if (npcType == NPCType.Haisenberg)
        {
            return DI18n.T("general.4.name");
        }
        if (npcType == NPCType.Nina)
        {
            return DI18n.T("general.nina.name");
        }
        //助手
        return DI18n.T("common.assistant_name");
    }

    string show_name_;
}
/// <summary>
/// 一些跟NPC相关的动作
/// </summary>
public class FTEStepNPCHide : FTEStepBase
{
    FTEMask.Position position;
    
    public FTEStepNPCHide(FTEMask.Position position)
    {
        this.position = position;
    }
    /// <summary>
    /// The wait is set before NPCHide is called, so the NPCActionFinish it leads to is caught.
    /// </summary>
    public override IEnumerator Exec()
    {
        //增加等待事件
        SetWaitEventId(EventId.NPCActionFinish);

        SingleInstanceComponent<FTEMask>.Get().NPCHide(position);

        yield return WaitEventId();
    }
}
/// <summary>
/// 一些跟NPC相关的动作
/// </summary>
public class FTEStepNPCSpeak : FTEStepBase
{
    FTEMask.Position position;
    List<string> words;
    List<string> voices;
    /// <summary>
    /// Passed unchanged to every NPCSpeak call, for every line.
    /// </summary>
    int wordIndex;
    bool blockAction = true;
    /// <summary>
    /// The single word is wrapped in a one-item list, so both constructors feed the same Exec loop.
    /// </summary>
    public FTEStepNPCSpeak(FTEMask.Position position, string word, List<string> voices = null, bool blockAction = true, int wordIndex = 0, string name = null)
    {
        this.position = position;
        this.words = new List<string>(){word};
        this.voices = voices;
        this.blockAction = blockAction;
        this.wordIndex = wordIndex;
    }
    
	public FTEStepNPCSpeak(FTEMask.Position position, List<string> words, List<string> voices = null, bool blockAction = true, int wordIndex = 0)
    {
        this.position = position;
        this.words = words;
        this.voices = voices;
        this.blockAction = blockAction;
        this.wordIndex = wordIndex;
    }
    /// <summary>
    /// Lines are shown in order. Each line has [boss] replaced with the localized camp-leader name
    /// and takes the voice at the same index, or none when voices is null or shorter. The step then
    /// polls IsSpeaking once per frame until the mask stops speaking.
    /// </summary>
    public override IEnumerator Exec()
    {
        if (words != null && words.Count > 0)
        {
            for (int i = 0; i < words.Count; i++)
            {
                string word = words[i];
                string new_word = word.Replace("[boss]", DI18n.T("general.campleader_" + FTEUtils.campInt + ".name"));
                var voice = voices != null && i < voices.Count ? voices[i] : null;
                SingleInstanceComponent<FTEMask>.Get().NPCSpeak(position, new_word, voice, wordIndex);
                while (SingleInstanceComponent<FTEMask>.Get().IsSpeaking)
                {
                    yield return null;
                }
               
                // With blockAction set, one click is awaited per line. If the typing effect is
                // still active after that click, the click only completes the typing, and a second
                // click is needed before the next line. Without blockAction, each line follows as
                // soon as speaking stops.
                if (blockAction)
                {
                    SetWaitEventId(EventId.FTEClick);
                    yield return WaitEventId();
                  
                    if (SingleInstanceComponent<FTEMask>.Get().typing != null && SingleInstanceComponent<FTEMask>.Get().typing.isActive)
                    {
                        SingleInstanceComponent<FTEMask>.Get().typing.Finish();
                        SetWaitEventId(EventId.FTEClick);
                        yield return WaitEventId();
                    }
                }
                else
                    continue;
            }
            
        }
    }
}
/// <summary>
/// Shows the NPC backdrop mask. As in the other NPC steps, the wait is set first and the step ends
/// on NPCActionFinish.
/// </summary>
public class FTEStepNPCMaskShow : FTEStepBase
{
    public override IEnumerator Exec()
    {
        //增加等待事件
        SetWaitEventId(EventId.NPCActionFinish);

        SingleInstanceComponent<FTEMask>.Get().NPCMaskShow();

        yield return WaitEventId();
    }
}
/// <summary>
/// The hiding counterpart of FTEStepNPCMaskShow, also ending on NPCActionFinish.
/// </summary>
public class FTEStepNPCMaskHide : FTEStepBase
{
    public override IEnumerator Exec()
    {
        //增加等待事件
        SetWaitEventId(EventId.NPCActionFinish);

        SingleInstanceComponent<FTEMask>.Get().NPCMaskHide();

        yield return WaitEventId();
    }
}
