// Stand-in for NGUI's UIToggle: a checkbox or radio button. Setting its value runs onChange with
// UIToggle.current set; turning one on in a group turns the others of that group off; a click flips it.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
    static List<UIToggle> list = new List<UIToggle>();

    public static UIToggle current;

    public int group = 0;
    public bool startsActive = false;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mIsActive = true;
    bool mStarted;

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted) startsActive = value;
            else if (group == 0 || value) Set(value);
        }
    }

    // The toggle of the group that is on, or null.
    public static UIToggle GetActiveToggle(int group)
    {
        for (int i = 0; i < list.Count; ++i)
        {
            UIToggle toggle = list[i];
            if (toggle != null && toggle.group == group && toggle.mIsActive) return toggle;
        }
        return null;
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }

    void OnDisable() { list.Remove(this); }

    void Start()
    {
        if (mStarted) return;
        mIsActive = !startsActive;
        mStarted = true;
        Set(startsActive);
    }

    void OnClick()
    {
        if (enabled) value = !value;
    }

    void Set(bool state)
    {
        if (!mStarted)
        {
            mIsActive = state;
            startsActive = state;
            return;
        }
        if (mIsActive == state) return;
        if (group != 0 && state)
        {
            foreach (UIToggle other in list.ToArray())
                if (other != this && other != null && other.group == group) other.Set(false);
        }
        mIsActive = state;
        if (current == null)
        {
            UIToggle previous = current;
            current = this;
            try { EventDelegate.Execute(onChange); }
            finally { current = previous; }
        }
    }
}
