using UnityEngine;
using System;
using proto_structs;

/// <summary>
/// Shows an announcement, or the notice that the chosen realm refused the login, with one
/// confirm button.
/// </summary>
public class AnnouncementDialog : GUIDialog
{
    public UILabel lblTitle;
    public UILabel lblContent;
    public UIButton btnConfirm;

    public Action hdlBtnConfirmClicked;

    public void Init()
    {
        UIEventListener.Get(btnConfirm.gameObject).onClick = (GameObject go) =>
        {
            if (hdlBtnConfirmClicked != null)
            {
                hdlBtnConfirmClicked();
            }
        };
    }

    public void SetData(Announcement announcement)
    {
        lblTitle.text = DI18n.T("dialog.announcement.title");
        lblContent.text = announcement.title;
    }

    public void SetData(RpRealmValidateFailed failed)
    {
        lblTitle.text = DI18n.T("dialog.notice.title");
        lblContent.text = DI18n.T("dialog.notice.realm_validate_failed");
    }
}
