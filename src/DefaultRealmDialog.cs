using UnityEngine;
using System;
using proto_structs;

/// <summary>
/// The realm the player starts in, with start, more realms and announcement buttons. The
/// announcement button shows only when there are announcements.
/// </summary>
public class DefaultRealmDialog : GUIDialog
{
    public UILabel lblRealmName;
    public UIButton btnStart;
    public UIButton btnMore;
    public UIButton btnAnnouncement;

    public Action showMoreHandler;
    public Action startGameHandler;
    public Action showAnnouncement;

    public void SetData(Realm realm)
    {
        lblRealmName.text = realm.name;
        UIEventListener.Get(btnStart.gameObject).onClick = go => startGameHandler();
        UIEventListener.Get(btnMore.gameObject).onClick = go => showMoreHandler();
        UIEventListener.Get(btnAnnouncement.gameObject).onClick = go => showAnnouncement();
    }

    public void SetAnnouncementList(RpAnnouncementList list)
    {
        btnAnnouncement.gameObject.SetActive(list != null && list.announcementList.Count > 0);
    }
}
