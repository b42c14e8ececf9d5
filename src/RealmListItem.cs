using UnityEngine;
using System;
using proto_structs;

/// <summary>
/// One realm row: its name, whether the player already has a character there, and whether it is
/// full.
/// </summary>
public class RealmListItem : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblStatus;

    Realm mRealm;
    Action<Realm> mOnClicked;

    public void SetData(Realm realm, Action<Realm> onClicked)
    {
        mRealm = realm;
        mOnClicked = onClicked;
        lblName.text = realm.name;
        if (realm.hasPlayer)
        {
            lblStatus.text = DI18n.T("dialog.realm_list.has_player");
        }
        else if (realm.status == RealmStatus.REALM_STATUS_FULL)
        {
            lblStatus.text = DI18n.T("dialog.realm_list.full");
        }
        else
        {
            lblStatus.text = string.Empty;
        }
    }

    void OnClick()
    {
        mOnClicked(mRealm);
    }
}
