/*
 * Shows either a login error or a server announcement in the announcement dialog and reports when
 * the player dismisses it. OnOpen picks the mode from the runtime type of its parameter and stores
 * it in mCurType. The confirm button closes the dialog, and OnBeforeRemove then posts
 * OnAnnounceOkClick with a flag telling listeners which mode was shown.
 */
using UnityEngine;
using System;
using proto_structs;

public class AnnouncementMediator : Mediator<AnnouncementDialog> {
    /// <summary>
    /// OnOpen overwrites this on each open, before confirm or removal read it.
    /// </summary>
    private AnnouncementShowType mCurType = AnnouncementShowType.Announcement;

    public AnnouncementMediator() { }

    public override void OnRegister()
    {
        base.OnRegister();
        View.hdlBtnConfirmClicked = OnBtnConfirmClicked;
        View.Init();
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        App.ProxyMgr.LoadingLogProxy.PostLoginLog(
            LoadingLogProxy.LoginLogStep.AnnounceShow, true, null);

        // Exact type comparison, so a subclass of RpRealmValidateFailed falls to the announcement
        // branch.
        if (param.GetType() == typeof(RpRealmValidateFailed))
        {
            mCurType = AnnouncementShowType.LoginError;
            RpRealmValidateFailed cfg = param as RpRealmValidateFailed;
            View.SetData(cfg);
        }
        else
        {
            mCurType = AnnouncementShowType.Announcement;
            Announcement ann = param as Announcement;
            View.SetData(ann);

			GameUtils.WriteDeviceConfig("LastAnnouncementTitle", ann.title);
			// DateTime.ToString uses the current culture, so the stored date text follows that
			// format.
			GameUtils.WriteDeviceConfig("LastAnnouncementOpenedDate", DateTime.Today.ToString());
        }
    }

    public override void OnBeforeRemove()
    {
        switch (mCurType)
        {
            case AnnouncementShowType.Announcement:
            case AnnouncementShowType.LoginError:
                // Both modes post the same event; the flag is true only for LoginError, so a realm
                // validation failure posts true and an announcement posts false.
                bool isLogin = (mCurType == AnnouncementShowType.LoginError);
                App.EventMgr.Post(EventId.OnAnnounceOkClick, isLogin);
                break;
        }
    }

    public void OnBtnConfirmClicked()
    {
        switch (mCurType)
        {
            case AnnouncementShowType.Announcement:
            case AnnouncementShowType.LoginError:
                App.GUIMgr.CloseDialog(GUIDialogId.Announcement);
                break;
        }
    }

    public enum AnnouncementShowType
    {
        Announcement = 0,             // 公告信息
        LoginError                    // 登录错误消息
    }
}
