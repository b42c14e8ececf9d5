// Stand-in for NGUI's buttons: UIWidgetContainer (base of the input widgets), UIButtonColor (the
// state colours, applied at once to the target widget) and UIButton (isEnabled, which turns its
// collider on and off, and the onClick delegates, run when the OnClick message arrives).
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
    public GameObject tweenTarget;
    public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    public Color disabledColor = Color.grey;

    bool mInit;
    Color mDefaultColor = Color.white;
    protected bool mDisabled;

    UIWidget targetWidget
    {
        get
        {
            GameObject go = tweenTarget != null ? tweenTarget : gameObject;
            return go.GetComponent<UIWidget>();
        }
    }

    void Init()
    {
        if (mInit) return;
        mInit = true;
        UIWidget w = targetWidget;
        if (w != null) mDefaultColor = w.color;
    }

    public Color defaultColor
    {
        get { Init(); return mDefaultColor; }
        set
        {
            Init();
            mDefaultColor = value;
            if (!mDisabled) ShowColor(value);
        }
    }

    protected void ShowColor(Color c)
    {
        UIWidget w = targetWidget;
        if (w != null) w.color = c;
    }

    protected void SetDisabled(bool disabled)
    {
        Init();
        mDisabled = disabled;
        ShowColor(disabled ? disabledColor : mDefaultColor);
    }
}

public class UIButton : UIButtonColor
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    // The label showing the button's caption.
    public UILabel title;

    // As in NGUI, a disabled button's collider is off, so no touch lands on it.
    public bool isEnabled
    {
        get
        {
            Collider c = GetComponent<Collider>();
            return enabled && !mDisabled && (c == null || c.enabled);
        }
        set
        {
            Collider c = GetComponent<Collider>();
            if (c != null) c.enabled = value;
            if (value == mDisabled) SetDisabled(!value);
        }
    }

    public void SetAllStateColor(Color c)
    {
        hover = c;
        pressed = c;
        disabledColor = c;
        defaultColor = c;
    }

    void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = null; }
    }
}
