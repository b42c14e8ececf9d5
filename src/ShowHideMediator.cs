using UnityEngine;

/// <summary>
/// A mediator of a tab-like subview that its parent shows and hides instead of removing.
/// </summary>
public class ShowHideMediator<T> : Mediator<T>, IShowHideMediator where T : Component
{
    public void Show()
    {
        gameObject.SetActive(true);
        OnShow();
    }

    public void Hide()
    {
        OnHide();
        gameObject.SetActive(false);
    }

    public virtual void OnShow()
    {
    }

    public virtual void OnHide()
    {
    }
}
