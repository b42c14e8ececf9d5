using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One button of a march team's fan of sub-menus; a tap hands its type to the team item. The fan
/// shows and hides over the durations the template gives.
/// </summary>
public class ConsoleNavigationSubMenu : MonoBehaviour
{
    public UISprite sprMenu;
    public UISprite sprFrame;
    public ConsoleNavigationTeamMenuItem.SubMenuItemType itemType;
    public Action<ConsoleNavigationTeamMenuItem.SubMenuItemType> onClickHandler;
    public float showAnimDuration = 0.2f;
    public float hideAnimDuration = 0.1f;

    /// <summary>
    /// Fades the button in over showAnimDuration; the fade joins the animation task when given.
    /// </summary>
    public IEnumerator Show(UIAnimTask animTask)
    {
        UIPanelAlphaAnimation fade = new UIPanelAlphaAnimation(GetComponent<UIPanel>(), 0, 1, showAnimDuration);
        if (animTask != null)
        {
            animTask.anims.Add(fade);
        }
        return fade.DoAnimation();
    }

    void OnClick()
    {
        if (onClickHandler != null)
        {
            onClickHandler(itemType);
        }
    }
}
