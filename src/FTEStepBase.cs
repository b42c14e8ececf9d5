/*
 * Defines the base tutorial step and a set of simple steps built on it. Exec supplies the step's
 * coroutine, and OnEvent receives game events. A step that needs an event calls SetWaitEventId
 * before starting the action, then yields WaitEventId, which polls each frame until OnEvent has
 * consumed every registered id or StopSelf is called. Most concrete steps call the FTEMask
 * singleton to show comics, narration, chapter pictures or dialogs, and wait on
 * ComicsPictureActionFinish or FTEClick.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;

public class FTEStepBase
{
    /// <summary>
    /// Pending event ids. OnEvent removes one entry per matching event, so an id added twice needs
    /// two events.
    /// </summary>
    List<EventId> waitedEventIds = new List<EventId>();
    bool gotWaitedEventId;
    bool isStoped;

    /// <summary>
    /// The default filter accepts any event parameter. SetWaitEventId replaces it only when given a
    /// non-null predicate, so a filter set once stays in force for later waits on the same step.
    /// </summary>
    Predicate<object> predicator = (obj) => { return true; };

    public FTEStepBase()
    {
    }

    public virtual IEnumerator Exec()
    {
        yield break;
    }

    public virtual void OnEvent(EventId eventId, object param)
    {
        // An event counts only if its id is pending and the current predicate accepts its
        // parameter. The flag is raised only when the last pending id is removed; for example,
        // with ids A and B registered, both must arrive.
        if (waitedEventIds.Contains(eventId) && predicator(param))
        {
            waitedEventIds.Remove(eventId);
            if (waitedEventIds.Count == 0)
            {
                gotWaitedEventId = true;
            }
        }
    }

    /// <summary>
    /// Call this before starting the action whose event is awaited, so an event raised
    /// synchronously by that action is not missed. It clears the completion flag even if an earlier
    /// wait had finished.
    /// </summary>
    protected void SetWaitEventId(EventId waitedEventId, Predicate<object> predicator = null)
    {
        waitedEventIds.Add(waitedEventId);
        if (predicator != null)
        {
            this.predicator = predicator;
        }
        gotWaitedEventId = false;
    }

    protected IEnumerator WaitEventId()
    {
        // Checks once per frame. StopSelf ends the wait without the event, and the id stays
        // pending.
        while (!gotWaitedEventId && !isStoped)
        {
            yield return null;
        }
    }

    public void StopSelf()
    {
        isStoped = true;
    }
}

public class FTEStepWait : FTEStepBase
{
    float duration;

    public FTEStepWait(float duration)
    {
        this.duration = duration;
    }

    public override IEnumerator Exec()
    {
        yield return Task.Wait(duration);
    }
}

public class FTEStepCor : FTEStepBase
{
    IEnumerator cor;

    public FTEStepCor(IEnumerator cor)
    {
        this.cor = cor;
    }

    public override IEnumerator Exec()
    {
        // The stored enumerator is yielded as a nested coroutine, so this step finishes when that
        // coroutine does.
        yield return cor;
    }
}

public class FTEStepBattle : FTEStepBase
{
    public FTEStepBattle()
    {
    }

    public override IEnumerator Exec()
    {
        // Starts the scripted battle, waits 30 frames, then posts ClickBattleUI. After 20 s the
        // battle is ended with its own data, but only if the player still reports it as playing.
        var battleView = BattleV3.BattleViewNew.Instance;
        battleView.StartFTEBattle();
        yield return Task.WaitForFrames(30);
        App.EventMgr.Post(EventId.ClickBattleUI);
        yield return Task.Wait(20f);
        if (BattleV3.BattlePlayer.Instance.IsPlaying)
        {
            battleView.EndBattle(battleView.BattleData);
        }
    }
}
public class FTEStepChooseCamp : FTEStepBase
{
    public FTEStepChooseCamp()
    {
    }

    public override IEnumerator Exec()
    {
        // The wait is registered before the dialog opens. The mask is turned off while the dialog
        // is up and switched back on once FteChooseCampFinish arrives.
        SetWaitEventId(EventId.FteChooseCampFinish);
        SingleInstanceComponent<FTEMask>.Get().SetMask(false);
		App.GUIMgr.OpenDialog(GUIDialogId.ChooseCamp, App.ProxyMgr.LoginProxy.CurrentCreatingRealmId,null,null,GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);	   
        yield return WaitEventId();
        SingleInstanceComponent<FTEMask>.Get().SetMask(true);
    }
}
public class FTEStepComicsPictureShow : FTEStepBase
{
    int index;
    string pictureName;
    public FTEStepComicsPictureShow(int index, string pictureName)
    {
        this.index = index;
        this.pictureName = pictureName;
    }

    public override IEnumerator Exec()
    {
        // Only picture 0 waits for ComicsPictureActionFinish; for any other index the picture is
        // shown and the step ends at once.
        if (index == 0)
        {
            SetWaitEventId(EventId.ComicsPictureActionFinish);
            SingleInstanceComponent<FTEMask>.Get().SetComicsPictureShow(index, true, pictureName);
            yield return WaitEventId();
        }
        else
        {
            SingleInstanceComponent<FTEMask>.Get().SetComicsPictureShow(index, true, pictureName);
        }
    }
}

public class FTEStepComicsPictureHide : FTEStepBase
{
    int index;

    public FTEStepComicsPictureHide(int index)
    {
        this.index = index;
    }

    public override IEnumerator Exec()
    {
        // Mirrors the show step: only index 0 blocks until the hide action reports finished.
        if (index == 0)
        {
            SetWaitEventId(EventId.ComicsPictureActionFinish);
            SingleInstanceComponent<FTEMask>.Get().SetComicsPictureShow(index, false, string.Empty);
            yield return WaitEventId();
        }
        else
        {
            SingleInstanceComponent<FTEMask>.Get().SetComicsPictureShow(index, false, string.Empty);
        }
    }
}

public class FTEStepNarrationSpeak : FTEStepBase
{
    List<string> words;

    bool blockAction = true;

    public FTEStepNarrationSpeak(string word, bool blockAction = true)
    {
        this.words = new List<string>() { word };
        this.blockAction = blockAction;
    }

	public FTEStepNarrationSpeak(List<string> words, bool blockAction = true, int wordIndex = 0)
    {
        this.words = words;
        this.blockAction = blockAction;
    }

    public override IEnumerator Exec()
    {
        // For each word the step speaks it and polls until the mask stops speaking. In blocking
        // mode it then waits for an FTEClick; if the typing effect is still active after that
        // click, the typing is finished and a second click is awaited.
        if (words != null && words.Count > 0)
        {
            foreach (var word in words)
            {
                SingleInstanceComponent<FTEMask>.Get().NarrationSpeak(word);

                while (SingleInstanceComponent<FTEMask>.Get().IsNarrationSpeaking)
                {
                    yield return null;
                }

                if (blockAction)
                {
                    SetWaitEventId(EventId.FTEClick);
                    yield return WaitEventId();
                    if (SingleInstanceComponent<FTEMask>.Get().narrationTyping != null && SingleInstanceComponent<FTEMask>.Get().narrationTyping.isActive)
                    {
                        SingleInstanceComponent<FTEMask>.Get().narrationTyping.Finish();
                        SetWaitEventId(EventId.FTEClick);
                        yield return WaitEventId();
                    }
                } else {
                    // no block action, end step here
                    yield break;
                }
            }
            // Reached only in blocking mode, after every word. In non-blocking mode the step
            // returns after the first word, and the narration stays shown.
            SingleInstanceComponent<FTEMask>.Get().HideNarrationSpeak();
        }
    }
}


public class FTEStepNarrationTellSelectCamp : FTEStepBase
{
    bool blockAction = true;

    public FTEStepNarrationTellSelectCamp(bool blockAction = true)
    {
        this.blockAction = blockAction;
    }

    public override IEnumerator Exec()
    {
        var dic = new Dictionary<string, object>();
        // The camp name key is built from the integer value of the camp type, so a value of 2
        // gives "common.camp2". The translated name is passed as camp_name into the event11 dialog
        // text.
        dic.Add("camp_name", DI18n.T("common.camp" + ((int)App.ProxyMgr.LoginProxy.CurrentCampType)));

        SingleInstanceComponent<FTEMask>.Get().NarrationSpeak(DI18n.T("fte.dialog.event11", dic));

        while (SingleInstanceComponent<FTEMask>.Get().IsNarrationSpeaking)
        {
            yield return null;
        }

        if (blockAction)
        {
            SetWaitEventId(EventId.FTEClick);
            yield return WaitEventId();
            if (SingleInstanceComponent<FTEMask>.Get().narrationTyping != null && SingleInstanceComponent<FTEMask>.Get().narrationTyping.isActive)
            {
                SingleInstanceComponent<FTEMask>.Get().narrationTyping.Finish();
                SetWaitEventId(EventId.FTEClick);
                yield return WaitEventId();
            }
        } else {
            // no block action, end step here
            yield break;
        }

        SingleInstanceComponent<FTEMask>.Get().HideNarrationSpeak();
    }
}

public class FTEStepComicsMaskShow : FTEStepBase
{
    public FTEStepComicsMaskShow()
    {
    }

    public override IEnumerator Exec()
    {
        SetWaitEventId(EventId.ComicsPictureActionFinish);
        // The wait is registered before ShowComicsMask is called, so its finish event is caught
        // even if it is raised during the call.
        SingleInstanceComponent<FTEMask>.Get().ShowComicsMask(0.3f);
        yield return WaitEventId();
    }
}

public class FTEStepComicsMaskHide : FTEStepBase
{
    public FTEStepComicsMaskHide()
    {
    }

    public override IEnumerator Exec()
    {
        SetWaitEventId(EventId.ComicsPictureActionFinish);
        SingleInstanceComponent<FTEMask>.Get().HideComicsMask(0.3f);
        yield return WaitEventId();
    }
}

public class FTEStepChapterPictureShow : FTEStepBase
{
    public FTEStepChapterPictureShow()
    {
    }

    public override IEnumerator Exec()
    {
        SetWaitEventId(EventId.ComicsPictureActionFinish);
        SingleInstanceComponent<FTEMask>.Get().SetCharpterPictureShow(true);
        yield return WaitEventId();

        // After the finish event the picture stays up for a further 2 s before the step ends.
        yield return new WaitForSeconds(2.0f);
    }
}

public class FTEStepChapterPictureHide : FTEStepBase
{
    public FTEStepChapterPictureHide()
    {
    }

    public override IEnumerator Exec()
    {
        SetWaitEventId(EventId.ComicsPictureActionFinish);
        SingleInstanceComponent<FTEMask>.Get().SetCharpterPictureShow(false);
        yield return WaitEventId();
    }
}
