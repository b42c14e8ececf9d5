/*
 * Drives the default-realm screen shown at login. It copies the login proxy's realm list and
 * announcement list, shows the first realm and binds three view callbacks. Start closes the dialog
 * and posts OnDefaultRealmClickPlay if the first realm allows creating a player. More closes the
 * dialog and posts OnDefaultRealmClickMore once it has closed, and the announcement button posts
 * the first announcement. With AppEnv.LoginBot set, StartGame runs by itself after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;
using GDSKit;

public class DefaultRealmMediator : Mediator<DefaultRealmDialog>
{
    List<Realm> _realms = new List<Realm>();

    RpAnnouncementList announcement_list_ = new RpAnnouncementList();

    public DefaultRealmMediator()
    {
    }

    public override void OnRegister()
    {
        base.OnRegister();
    }

    public override void OnOpen
        (object param)
    {
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.DefaultRealmShow, true, null);

        RpRealmList rpRealmList = param as RpRealmList;
        this._realms.Clear();
        _realms.AddRange(App.ProxyMgr.LoginProxy.realmList);

        announcement_list_ = App.ProxyMgr.LoginProxy.announcement_list_;

        View.showMoreHandler = ShowMore;
        View.startGameHandler = StartGame;
        View.showAnnouncement = ShowAnnouncement;

        // Only the first realm is shown, so the proxy's realm list must hold at least one entry
        // here.
        View.SetData(_realms[0]);
        View.SetAnnouncementList(announcement_list_);

        if (AppEnv.LoginBot)
        {
            App.TaskMgr.Exec(StartGameBot());
        }
    }

    IEnumerator StartGameBot()
    {
        yield return new WaitForSeconds(1.0f);
        StartGame();
    }

    public void ShowMore()
    {
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.DefaultRealmClickMore, true, null);
        GUIMgr.GUIDialogCloseRequest req = new GUIMgr.GUIDialogCloseRequest();
        req.dialogId = GUIDialogId.DefaultRealm;
        // Posting from afterClosed makes listeners run once the dialog is gone, not while it is
        // still closing.
        req.afterClosed = () =>
        {
            App.EventMgr.Post(EventId.OnDefaultRealmClickMore, null);
        };

        App.GUIMgr.CloseDialog(req);
    }

    public void StartGame()
    {
        App.ProxyMgr.LoadingLogProxy.PostLoginLog(LoadingLogProxy.LoginLogStep.DefaultRealmClickLogin, true, null);

        // Reads realmList[0] from the proxy rather than the _realms copy, so the check uses the
        // list as it stands at the click.
        if (GStatusLogin.CanCreatePlayerInRealm(App.ProxyMgr.LoginProxy.realmList[0]))
        {
            App.GUIMgr.CloseDialog(GUIDialogId.DefaultRealm);
            App.EventMgr.Post(EventId.OnDefaultRealmClickPlay, null);
        }
    }

    public void ShowAnnouncement()
    {
        App.EventMgr.Post(EventId.OnAnnouncementBtnClick, announcement_list_.announcementList[0]);
    }
}
