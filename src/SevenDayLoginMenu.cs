/*
 * Top-left chrome icon for the seven-day login activity. It always reports itself as shown and
 * takes its label from a localization key on init. A click opens the activity dialog with the
 * seven-day type, and SetNotifyStatus toggles the notification marker.
 */
using UnityEngine;

public class SevenDayLoginMenu : ChromeIconsMenu, ITopLeftIconMenu
{
    public UILabel nameLb;
    public GameObject menuRoot;
    public GameObject obj_notify;
    public GameObject go { get { return gameObject; } }

    public bool isShown
    {
        get { return true; }
    }

    public bool hasNotify
    {
        get;
        set;
    }


    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);

       

        nameLb.text = DI18n.T("button.sevendaylogin");
      
    }

    public void OnClickGuideMenu()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.ActivityDialog, ActivityType.SevenDay);
    }


    public void SetNotifyStatus(bool status)
    {
        // hasNotify is kept in step with the marker's visibility, so readers of the icon interface
        // see the same state.
        hasNotify = status;
        Utils.SetActive(obj_notify, status);
    }
}
