using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Base of the toasters GUIMgr shows: Init takes the info, Show runs StartAnim and then the hide
/// and destroy routines it is given. StartAnim lasts while the toaster is displaying; a click, a
/// HideToaster event or the toaster's own animation ends it.
/// </summary>
public class Toaster : MonoBehaviour
{
    public enum ToasterType
    {
        Text = 0,
        QuestReward,
        MailAttachment,
        GainGeneral,
        OnlineGift,
        Effect,
    }

    public class ToasterInfo
    {
        public ToasterType toasterType;
        /// <summary>
        /// A blocked toaster waits for the blocked ones before it and holds the later ones back.
        /// </summary>
        public bool blocked = false;
        /// <summary>
        /// Shown above the dialogs.
        /// </summary>
        public bool upper = false;
    }

    /// <summary>
    /// Prefabs carry the toaster class of their name.
    /// </summary>
    public static string GetPrefabName(ToasterType type)
    {
        switch (type)
        {
            case ToasterType.Text:
                return "TextToaster";
            case ToasterType.QuestReward:
                return "RewardToaster";
            case ToasterType.MailAttachment:
                return "MailRewardToaster";
            case ToasterType.GainGeneral:
                return "GainGeneralToaster";
            case ToasterType.OnlineGift:
                return "OnlineGiftToaster";
            case ToasterType.Effect:
                return "EffectToaster";
        }
        return null;
    }

    protected ToasterInfo _toasterInfo;
    protected bool _displaying = false;
    /// <summary>
    /// Set by a toaster while an animation the player must see runs: a click does not end it.
    /// </summary>
    protected bool _isAnimating = false;
    /// <summary>
    /// The toaster's running animations, stopped when it is hidden.
    /// </summary>
    protected List<BaseAnimation> animationList = new List<BaseAnimation>();

    public ToasterInfo Info
    {
        get { return _toasterInfo; }
    }

    public virtual void Init(ToasterInfo toasterInfo)
    {
        _toasterInfo = toasterInfo;
        _displaying = true;
    }

    public virtual IEnumerator Show(IEnumerator hideHdl, IEnumerator destroyHdl)
    {
        yield return StartAnim();
        if (hideHdl != null)
        {
            yield return hideHdl;
        }
        if (destroyHdl != null)
        {
            yield return destroyHdl;
        }
    }

    public virtual IEnumerator StartAnim()
    {
        while (_displaying)
        {
            yield return null;
        }
    }

    public void Hide()
    {
        foreach (BaseAnimation anim in animationList)
        {
            anim.Interrupt();
        }
        _displaying = false;
    }

    public virtual void OnToaskerClick()
    {
        if (_isAnimating)
        {
            return;
        }
        _displaying = false;
    }

    void OnClick()
    {
        OnToaskerClick();
    }
}
