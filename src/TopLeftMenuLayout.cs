/*
 * Lays out the top-left chrome icon menus in a grid with a background sized to the visible icons.
 * A toggle sprite folds or unfolds that strip with a scale tween. Menus are added with AddSubMenu,
 * Layout recomputes visibility and size, and OnHeartBeat drives a notify dot that appears only
 * while folded.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TopLeftMenuLayout : MonoBehaviour
{

    public UISprite spriteBackground;
    public UISprite spriteNotify;
    public UISprite spriteFold;
    public UIGrid gridItem;

    private bool isFolded;
    private bool isTweening;
    /// <summary>
    /// Every entry must also implement ITopLeftIconMenu. Layout and ForeachShownIcons cast to it,
    /// and the cast throws otherwise.
    /// </summary>
    private List<ChromeIconsMenu> menuList = new List<ChromeIconsMenu>();
    public List<ChromeIconsMenu> TopLeftMenus
    {
        get { return menuList; }
    }


    void Awake()
    {
        UIEventListener.Get(spriteFold.gameObject).onClick = OnClicked;
    }

    void OnDestroy()
    {
        UIEventListener.Get(spriteFold.gameObject).onClick = null;
    }

    public bool IsFolded
    {
        get { return isFolded; }
    }

    public void AddSubMenu(ChromeIconsMenu menu)
    {
        menuList.Add(menu);
        Utils.AddChildAndReset(gridItem.gameObject, menu.gameObject);
    }

    public void Layout()
    {
        int count = 0;
        for (int i = 0; i < menuList.Count; i++)
        {
            ChromeIconsMenu item = menuList[i];
            ITopLeftIconMenu icon = (ITopLeftIconMenu)item;
            icon.go.SetActive(icon.isShown);
            if (icon.isShown)
            {
                count++;
            }
        }
        gridItem.Reposition();
        // Width covers only shown icons: three shown with cellWidth 80 gives 240. The collider
        // matches that width and the cell height, with its center at half of each.
        spriteBackground.width = Mathf.RoundToInt(gridItem.cellWidth * count);
        BoxCollider boxCollider = spriteBackground.GetComponent<BoxCollider>();
        boxCollider.size = new Vector3(spriteBackground.width, gridItem.cellHeight, 0);
        boxCollider.center = new Vector3(spriteBackground.width * 0.5f, gridItem.cellHeight * 0.5f, 0f);
    }

    public void OnHeartBeat()
    {
        //消息提示
        bool hasNotify = false;
        ForeachShownIcons((ITopLeftIconMenu menu) =>
        {
            hasNotify |= menu.hasNotify;
        });

        // While unfolded the icons themselves are visible, so the dot stays hidden. While folded,
        // it shows if any shown icon has a notification.
        if (isFolded)
        {
            spriteNotify.gameObject.SetActive(hasNotify);
        }
        else
        {
            spriteNotify.gameObject.SetActive((false));
        }
    }

    public void OnClicked(GameObject go)
    {
        // Clicks during the 0.2 s tween are ignored.
        if (isTweening)
        {
            return;
        }

        // Icons are hidden before collapsing but shown only after the expand finishes, so they
        // never appear over a half-scaled background.
        if (!isFolded)
        {
            ShowChromeIcons(false);
        }
        TweenScale twees = null;
        if (isFolded)
        {
            twees = TweenScale.Begin(spriteBackground.gameObject, 0.2f, Vector3.one);
            spriteFold.spriteName = "toggle_unfold";
        }
        else
        {
            twees = TweenScale.Begin(spriteBackground.gameObject, 0.2f, new Vector3(0.0f, 1f, 1f));
            spriteFold.spriteName = "toggle_fold";
        }
        // isFolded flips before the tween ends, so the finish callback reads the new state.
        isFolded = !isFolded;
        twees.SetOnFinished(() =>
        {
            if (!isFolded)
            {
                ShowChromeIcons(true);
            }
            isTweening = false;
        });
        isTweening = true;
    }

    private void ShowChromeIcons(bool state)
    {
        gridItem.gameObject.SetActive(state);
        gridItem.Reposition();


    }

    private void ForeachShownIcons(System.Action<ITopLeftIconMenu> menuAction)
    {
        for (int i = 0; i < menuList.Count; i++)
        {
            ChromeIconsMenu item = menuList[i];
            ITopLeftIconMenu icon = (ITopLeftIconMenu)item;
            if (icon.isShown)
            {
                if (menuAction != null)
                {
                    menuAction(icon);
                }
            }
        }
    }
}
