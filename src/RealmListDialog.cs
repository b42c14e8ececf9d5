/*
 * Feeds the realms to a recycling ListView through handlers, with a fixed row height of 100. Rows
 * are taken from a pool of inactive template copies, and a new copy is instantiated only when the
 * pool is empty; returned rows are deactivated and go back into the pool. Clear followed by
 * ReloadData rebuilds the rows for the new list, and each bound row reports taps through
 * OnRealmClicked.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Every realm in a list, one row each; a tap on a row picks that realm.
/// </summary>
public class RealmListDialog : GUIDialog
{
    public ListView realmList;
    public RealmListItem itemTemplate;

    public Action<Realm> realmClickedHandler;

    List<Realm> mRealms = new List<Realm>();
    Queue<GameObject> mPool = new Queue<GameObject>();

    public void SetData(List<Realm> realms)
    {
        mRealms = realms;
        itemTemplate.gameObject.SetActive(false);
        realmList.getItemCountHandler = () => mRealms.Count;
        realmList.getItemHeightHandler = index => 100f;
        realmList.getItemHandler = index =>
        {
            GameObject go = mPool.Count > 0 ? mPool.Dequeue() : Instantiate(itemTemplate.gameObject) as GameObject;
            go.SetActive(true);
            return go;
        };
        realmList.returnItemHandler = (go, index) =>
        {
            go.SetActive(false);
            mPool.Enqueue(go);
        };
        realmList.updateItemDataHandler = (go, index) =>
        {
            go.GetComponent<RealmListItem>().SetData(mRealms[index], OnRealmClicked);
        };
        realmList.Clear();
        realmList.ReloadData();
    }

    void OnRealmClicked(Realm realm)
    {
        // Taps are dropped while no handler is set.
        if (realmClickedHandler != null)
        {
            realmClickedHandler(realm);
        }
    }
}
