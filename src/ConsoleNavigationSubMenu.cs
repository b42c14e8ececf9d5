using System;
using UnityEngine;

/// <summary>
/// One button of a march team's fan of sub-menus; a tap hands its type to the team item.
/// </summary>
public class ConsoleNavigationSubMenu : MonoBehaviour
{
    public UISprite sprMenu;
    public UISprite sprFrame;
    public ConsoleNavigationTeamMenuItem.SubMenuItemType itemType;
    public Action<ConsoleNavigationTeamMenuItem.SubMenuItemType> onClickHandler;

    void OnClick()
    {
        if (onClickHandler != null)
        {
            onClickHandler(itemType);
        }
    }
}
