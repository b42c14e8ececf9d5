using System.Collections.Generic;
using proto_structs;

/// <summary>
/// The realm list of the login: a realm the player has a character in logs in, any other one
/// creates a character there when it is not full. The dialog closes first.
/// </summary>
public class RealmListMediator : Mediator<RealmListDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.realmClickedHandler = OnRealmClicked;
        View.SetData(param as List<Realm>);
    }

    void OnRealmClicked(Realm realm)
    {
        if (realm.hasPlayer)
        {
            App.GUIMgr.CloseDialog(GUIDialogId.RealmList);
            App.EventMgr.Post(EventId.OnRealmListClickLogin, realm);
        }
        else if (GStatusLogin.CanCreatePlayerInRealm(realm))
        {
            App.GUIMgr.CloseDialog(GUIDialogId.RealmList);
            App.EventMgr.Post(EventId.OnRealmListClickCreate, realm);
        }
    }
}
