using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The tutorial overlay (GUIMgr.CreateFTE builds it from the "FTEMask" prefab): a mask over the
/// screen whose taps post FTEClick with the point tapped (as do taps on the narration, the NPC's
/// speech and the hollow), a hollow and an arrow that point at one place, the NPC with its
/// speech, the narration, the comics pictures and the dragging hand. Interface objects are named
/// triggers by the FTETrigger they carry, from their prefab or given through AddTrigger, so the
/// tutorial steps can find them.
/// Animated actions post NPCActionFinish or ComicsPictureActionFinish when they are done.
/// </summary>
public class FTEMask : MonoBehaviour
{
    public enum Position
    {
        Left,
        Right,
        Middle,
        LeftBottom,
        RightBottom,
    }

    /// <summary>
    /// Seconds the NPC, the comics mask and the chapter picture take to fade in or out.
    /// </summary>
    private const float FADE_TIME = 0.3f;

    /// <summary>
    /// Seconds the dragging hand takes from the source trigger to the destination.
    /// </summary>
    private const float DRAG_TIME = 1f;

    public GameObject mask;
    public Transform hollow;
    public Transform arrow;
    public Transform texDragHand;

    public UIWidget npc;
    public UITexture npcPicture;
    public UILabel npcName;
    public TypewriterEffect typing;
    public UIWidget npcMask;

    public UIWidget narration;
    public TypewriterEffect narrationTyping;

    public UIWidget comicsMask;
    public Transform comicsRoot;
    public UIWidget charpterPicture;

    /// <summary>
    /// Set when the connection is lost, so a step waiting on an interface trigger gives up.
    /// </summary>
    public bool interruptUIEvent;

    private Position mNpcPosition;
    private string mVoice;
    private List<string> mResponsbleUINames = new List<string>();

    /// <summary>
    /// Marks an interface object as the named trigger; a later call for the same object renames it.
    /// </summary>
    public static void AddTrigger(string name, GameObject go, int effectIndex = -1, Vector3 ef_offset = default(Vector3), Vector3 arrow_offset = default(Vector3))
    {
        FTETrigger trigger = go.GetComponent<FTETrigger>();
        if (trigger == null)
        {
            trigger = go.AddComponent<FTETrigger>();
        }
        trigger.triggerName = name;
        trigger.effectIndex = effectIndex;
        trigger.ef_offset = ef_offset;
        trigger.arrow_offset = arrow_offset;
    }

    void Awake()
    {
        // The narration, the NPC's speech and the hollow take a tap as the mask does, since steps
        // wait for it while the mask is off.
        UIEventListener.Get(mask).onClick = OnMaskClick;
        UIEventListener.Get(narration.gameObject).onClick = OnMaskClick;
        UIEventListener.Get(npc.gameObject).onClick = OnMaskClick;
        UIEventListener.Get(hollow.gameObject).onClick = OnMaskClick;
        HideAll();
    }

    /// <summary>
    /// Posts FTEClick with the screen point tapped, which the slot, tile and book steps test
    /// against the point they highlight.
    /// </summary>
    private void OnMaskClick(GameObject go)
    {
        Vector3 screenPos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(go.transform.position);
        App.EventMgr.Post(EventId.FTEClick, new Vector2(screenPos.x, screenPos.y));
    }

    /// <summary>
    /// The trigger of that name that is shown now, or null.
    /// </summary>
    public FTETrigger GetTrigger(string name)
    {
        FTETrigger[] triggers = FindObjectsOfType<FTETrigger>();
        for (int i = 0; i < triggers.Length; i++)
        {
            FTETrigger trigger = triggers[i];
            if (trigger.triggerName == name)
            {
                return trigger;
            }
        }
        return null;
    }

    public void SetMask(bool show)
    {
        mask.SetActive(show);
    }

    /// <summary>
    /// Nothing answers a tap: the mask covers the screen with no hollow and no arrow.
    /// </summary>
    public void BlockAll()
    {
        SetMask(true);
        HideHollow();
        HideArrow();
    }

    public void HideAll()
    {
        SetMask(false);
        HideHollow();
        HideArrow();
        HideDragAnimation();
        npc.gameObject.SetActive(false);
        npcMask.gameObject.SetActive(false);
        narration.gameObject.SetActive(false);
        comicsMask.gameObject.SetActive(false);
        charpterPicture.gameObject.SetActive(false);
    }

    /// <summary>
    /// Points the arrow at the trigger, and with block the hollow too, the one place of the mask a
    /// tap goes through. No trigger takes both away.
    /// </summary>
    public void FocusTrigger(FTETrigger trigger = null, bool block = true)
    {
        if (trigger == null)
        {
            HideHollow();
            HideArrow();
            return;
        }
        if (block)
        {
            SetHollowPos(trigger.GetScreenRect().center);
        }
        else
        {
            HideHollow();
        }
        Vector3 arrowPos = App.GUIMgr.currentCamera.cachedCamera.WorldToScreenPoint(trigger.transform.position) + trigger.arrow_offset;
        SetArrowScreenPosition(new Vector2(arrowPos.x, arrowPos.y), ShowFTEArrow.Direction.ToDown);
    }

    public void SetHollowPos(Vector3 screenPos, float scale = 0.2f)
    {
        hollow.gameObject.SetActive(true);
        hollow.position = App.GUIMgr.currentCamera.cachedCamera.ScreenToWorldPoint(screenPos);
        hollow.localScale = Vector3.one * scale;
    }

    public void HideHollow()
    {
        hollow.gameObject.SetActive(false);
    }

    /// <summary>
    /// The arrow's tip is at the screen point, the arrow turned to point the given way.
    /// </summary>
    public void SetArrowScreenPosition(Vector2 screenPos, ShowFTEArrow.Direction direction)
    {
        arrow.gameObject.SetActive(true);
        arrow.position = App.GUIMgr.currentCamera.cachedCamera.ScreenToWorldPoint(screenPos);
        float angle = 0f;
        switch (direction)
        {
            case ShowFTEArrow.Direction.ToUp:
                angle = 180f;
                break;
            case ShowFTEArrow.Direction.ToLeft:
                angle = -90f;
                break;
            case ShowFTEArrow.Direction.ToRight:
                angle = 90f;
                break;
        }
        arrow.localEulerAngles = new Vector3(0f, 0f, angle);
    }

    public void HideArrow()
    {
        arrow.gameObject.SetActive(false);
    }

    /// <summary>
    /// The hand moves from the source trigger to the destination again and again.
    /// </summary>
    public void SetDragAnimation(FTETrigger src, FTETrigger dst)
    {
        Go.killAllTweensWithTarget(texDragHand);
        texDragHand.gameObject.SetActive(true);
        texDragHand.position = src.transform.position;
        Vector3 to = transform.InverseTransformPoint(dst.transform.position);
        Go.to(texDragHand, DRAG_TIME, new GoTweenConfig().localPosition(to, false).setIterations(-1));
    }

    public void HideDragAnimation()
    {
        Go.killAllTweensWithTarget(texDragHand);
        texDragHand.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only the interface objects of these names answer a tap while the mask is on.
    /// </summary>
    public void SetResponsbleUIName(List<string> names)
    {
        mResponsbleUINames = names;
    }

    public void ClearUIResponsbleCheck()
    {
        mResponsbleUINames = new List<string>();
    }

    public void NPCShow(Position position, FTEStepNPCShow.NPCType npcType, string resName, string showName)
    {
        mNpcPosition = position;
        npc.gameObject.SetActive(true);
        npcPicture.gameObject.SetActive(!string.IsNullOrEmpty(resName));
        if (!string.IsNullOrEmpty(resName))
        {
            npcPicture.mainTexture = App.ResMgr.LoadSync<Texture>(resName);
        }
        npcName.text = showName;
        typing.GetComponent<UILabel>().text = string.Empty;
        StartCoroutine(Fade(npc, 0f, 1f, EventId.NPCActionFinish));
    }

    /// <summary>
    /// Hides the NPC if it stands at that position; the action finishes either way.
    /// </summary>
    public void NPCHide(Position position)
    {
        if (position != mNpcPosition)
        {
            App.EventMgr.Post(EventId.NPCActionFinish);
            return;
        }
        StartCoroutine(FadeOut(npc, EventId.NPCActionFinish));
    }

    /// <summary>
    /// The NPC says the word, typed out, and the voice plays; speaking lasts while the voice does.
    /// </summary>
    public void NPCSpeak(Position position, string word, string voice, int wordIndex)
    {
        mNpcPosition = position;
        npc.gameObject.SetActive(true);
        typing.GetComponent<UILabel>().text = word;
        typing.ResetToBeginning();
        mVoice = voice;
        if (!string.IsNullOrEmpty(voice))
        {
            App.SoundMgr.Play(voice);
        }
    }

    public bool IsSpeaking
    {
        get
        {
            return !string.IsNullOrEmpty(mVoice) && App.SoundMgr.IsSoundPlaying(mVoice);
        }
    }

    public void NPCMaskShow()
    {
        StartCoroutine(Fade(npcMask, 0f, 1f, EventId.NPCActionFinish));
    }

    public void NPCMaskHide()
    {
        StartCoroutine(FadeOut(npcMask, EventId.NPCActionFinish));
    }

    public void NarrationSpeak(string word)
    {
        narration.gameObject.SetActive(true);
        narrationTyping.GetComponent<UILabel>().text = word;
        narrationTyping.ResetToBeginning();
    }

    public bool IsNarrationSpeaking
    {
        get
        {
            return narrationTyping.isActive;
        }
    }

    public void HideNarrationSpeak()
    {
        narration.gameObject.SetActive(false);
    }

    public void ShowComicsMask(float duration)
    {
        StartCoroutine(Fade(comicsMask, 0f, 1f, EventId.ComicsPictureActionFinish, duration));
    }

    public void HideComicsMask(float duration)
    {
        StartCoroutine(FadeOut(comicsMask, EventId.ComicsPictureActionFinish, duration));
    }

    /// <summary>
    /// The picture at that index of the comics page shows the named texture, or hides.
    /// </summary>
    public void SetComicsPictureShow(int index, bool show, string pictureName)
    {
        UITexture picture = ComicsPicture(index);
        if (show)
        {
            picture.mainTexture = App.ResMgr.LoadSync<Texture>(pictureName);
            StartCoroutine(Fade(picture, 0f, 1f, EventId.ComicsPictureActionFinish));
        }
        else
        {
            StartCoroutine(FadeOut(picture, EventId.ComicsPictureActionFinish));
        }
    }

    public void SetCharpterPictureShow(bool show)
    {
        if (show)
        {
            StartCoroutine(Fade(charpterPicture, 0f, 1f, EventId.ComicsPictureActionFinish));
        }
        else
        {
            StartCoroutine(FadeOut(charpterPicture, EventId.ComicsPictureActionFinish));
        }
    }

    private UITexture ComicsPicture(int index)
    {
        string name = "picture" + index;
        Transform child = comicsRoot.Find(name);
        if (child == null)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = comicsRoot;
            go.AddComponent<UITexture>();
            child = go.transform;
        }
        return child.GetComponent<UITexture>();
    }

    private IEnumerator FadeOut(UIWidget widget, EventId finish, float duration = FADE_TIME)
    {
        yield return Fade(widget, 1f, 0f, finish, duration);
        widget.gameObject.SetActive(false);
    }

    private IEnumerator Fade(UIWidget widget, float from, float to, EventId finish, float duration = FADE_TIME)
    {
        widget.gameObject.SetActive(true);
        float time = 0f;
        while (time < duration)
        {
            widget.alpha = Mathf.Lerp(from, to, time / duration);
            time += Time.deltaTime;
            yield return null;
        }
        widget.alpha = to;
        App.EventMgr.Post(finish);
    }
}
