/*
 * Top-left icon for a turntable activity whose visibility, title and free flag are set from
 * outside through SetShowState; a click posts a Lua event. The free flag follows hasNotify. The
 * top-left layout is redone only on the first call or when visibility changes.
 */
using UnityEngine;

public class LuckyTurnTableMenu : ChromeIconsMenu, ITopLeftIconMenu
{
	public UILabel nameLb;
    public GameObject freeFlag;

    /// <summary>
    /// False until the first SetShowState, which forces the first layout pass.
    /// </summary>
    private bool mHasSetShowState;
    private bool  mIsCanFree;

    #region menu implemented interface

    public GameObject go
    {
        get { return gameObject; }
    }

    public bool isShown { get; set; }

    public bool hasNotify
    {
        get { return mIsCanFree; }
        // The setter keeps freeFlag's active state equal to the stored value.
        set
        {
            mIsCanFree = value;
            freeFlag.SetActive(mIsCanFree);
        }
    }

    #endregion

    #region Inherit from ChromeIconsMenu

    public override void InitMenu( Chrome chrome )
	{
		base.InitMenu( chrome );

        freeFlag.SetActive(mIsCanFree);
	}

	#endregion

	#region Public function

	public void OnClickMenu()
	{
        App.EventMgr.PostLuaEvent("gotoLuckyTurnTable", null);
	}

    public void SetShowState(bool isShow, string activityName = null, bool isCanFree = false)
    {
        hasNotify = isCanFree;
        // Later calls with unchanged visibility skip both the title and the layout. Calling (true,
        // "A") and then (true, "B") keeps the title for "A".
        if (!mHasSetShowState || isShown != isShow)
        {
            mHasSetShowState = true;
            isShown = isShow;

            if (isShow)
            {
                // The localization key is built from the activity name as "Turntable.<name>.name".
                nameLb.text = DI18n.T("Turntable." + activityName + ".name");
            }
            App.GUIMgr.MainChrome.LayoutTopLeftIconMenus();
        }
    }

    #endregion
}
