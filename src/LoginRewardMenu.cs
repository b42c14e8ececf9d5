/*
 * Top-left activity icon that always reports itself as shown and takes its notify state from
 * ActivityDataManager. InitMenu hooks the hint flag's callback, which swaps between an effect icon
 * and a normal icon according to that state, and sets the localized label. A click opens the
 * activity dialog.
 */
using UnityEngine;

public class LoginRewardMenu : ChromeIconsMenu, ITopLeftIconMenu
{
    #region menu implemented interface

    public  GameObject go { get { return gameObject; } }

    public bool isShown
    {
        get { return true; }
    }

    public bool hasNotify
    {
        get { return ActivityDataManager.GetInstance().HasNotifyHint(); }
    }

    #endregion

    public GameObject rewardEffectObj;
    public GameObject rewardNormalObj;
    public UILabel nameLb;

    /// <summary>
    /// Optional; when it is unassigned, no hint callback is installed.
    /// </summary>
    public UpgradeHintFlag updategradeHintFlag;
    public Vector2 hidePosition;
    public Vector2 appearPosition;

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);

        if (updategradeHintFlag)
        {
            // With a notification the effect icon shows and the callback returns true. Without
            // one, the effect icon is hidden, the normal icon shows and it returns false.
            updategradeHintFlag.hdlActive = () =>
            {
                if (hasNotify)
                {
                    ShowEffect(true);
                    return true;
                }
                else
                {
                    rewardEffectObj.SetActive(false);
                    rewardNormalObj.SetActive(true);
                    return false;
                }
            };
        }

        // The label is optional and is left untouched when it is not assigned.
        if (nameLb != null)
        {
            nameLb.text = DI18n.T("button.event");
        }
    }

    public void OnLoginRewardClick()
    {
		App.GUIMgr.OpenDialog( GUIDialogId.ActivityDialog );
    }

    /// <summary>
    /// The effect icon and the normal icon are always toggled opposite to each other, so exactly
    /// one of them is active.
    /// </summary>
    public void ShowEffect(bool isShow)
    {
        rewardEffectObj.SetActive(isShow);
        rewardNormalObj.SetActive(!isShow);
    }
}
