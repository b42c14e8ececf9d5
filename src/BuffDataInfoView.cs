/*
 * Lists the player's buffs in force in a ListView, with one fresh BuffDataItem per row that is
 * destroyed when the view returns it. The handlers are wired once. Every Init call takes a new
 * snapshot of the proxy's buffs and reloads.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The buffs in force (BuffDataProxy.item_buff_dic), with their time left counting down.
/// </summary>
public class BuffDataInfoView : MonoBehaviour
{
    public ListView buff_list_view;
    public float itemHeight = 120f;
    public BuffItemInfoView.HeartBeatDelegate heart_beat_handler;

    private List<proto_structs.PlayerItemBuffInfo> _buffs = new List<proto_structs.PlayerItemBuffInfo>();
    private bool _inited;

    public void Init()
    {
        if (!_inited)
        {
            _inited = true;
            GameObject template = App.ResMgr.LoadSync<GameObject>("BuffDataItem");
            // The handlers read the _buffs field, not a captured list, so they see the snapshot
            // taken below on each Init.
            buff_list_view.getItemCountHandler = () => _buffs.Count;
            buff_list_view.getItemHeightHandler = index => itemHeight;
            buff_list_view.getItemHandler = index => Instantiate(template) as GameObject;
            buff_list_view.returnItemHandler = (go, index) => Destroy(go);
            buff_list_view.updateItemDataHandler = (go, index) => go.GetComponent<BuffDataItem>().SetData(_buffs[index]);
            // Each heartbeat reloads the rows so their time left is redrawn.
            heart_beat_handler = () => buff_list_view.ReloadData();
        }
        _buffs = new List<proto_structs.PlayerItemBuffInfo>(App.ProxyMgr.BuffDataProxy.item_buff_dic.Values);
        buff_list_view.ReloadData();
    }
}
