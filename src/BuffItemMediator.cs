/*
 * Mediator for the buff dialog. On register it subscribes to heartbeat, item and buff update
 * events, hooks the catalog switch and initializes the view. On open it selects the catalog passed
 * as the parameter, or the store catalog otherwise. Heartbeats reach a subview only while that
 * subview is active.
 */
using UnityEngine;
using proto_structs;
using ProtoBuf;
using GDSKit;

public class BuffItemMediator : Mediator<BuffItemDialog>
{
	public override void OnRegister()
	{
		base.OnRegister();
		AddListener(EventId.HeartBeat, this.OnHeartBeatAction);
		AddListener(EventId.PlayerItemBuffUpdate, this.OnPlayerItemBuffUpdate);
		AddListener(EventId.PlayerItemsUpdated, this.OnPlayerItemListUpdate);
		AddListener(EventId.OnBuffDialogListUpdate, this.OnPlayerBuffListUpdate);
		View.change_catalog_handler = this.OnCatalogChanged;
		View.Init();
	}

	public override void OnOpen(object param)
	{
		base.OnOpen(param);

		BuffDialogCatalogType type;
		if (param != null && param is BuffDialogCatalogType) {
			type = (BuffDialogCatalogType)param;
		} else {
			type = BuffDialogCatalogType.store;
		}
		OnCatalogChanged ((int)type);
	}

	private void OnCatalogChanged(int index)
	{
		// current_catalog is null on first selection; re-selecting the active catalog is ignored.
		if (View.current_catalog != null && index == View.current_catalog.index) {
			return;
		}
		if(View.current_catalog!= null){
			View.current_catalog.SetStatus (false);
		}

		View.catalog_items [index].SetStatus (true);
		View.current_catalog = View.catalog_items [index];
		View.UpdateShowPage (index);
	}

	private void OnHeartBeatAction(object obj)
	{
		if (View.buff_item_view.heart_beat_handler != null && View.buff_item_view.gameObject.activeSelf) {
			View.buff_item_view.heart_beat_handler.Invoke ();
		}
		if (View.buff_data_view.heart_beat_handler != null && View.buff_data_view.gameObject.activeSelf) {
			View.buff_data_view.heart_beat_handler.Invoke ();
		}
	}

	private void OnPlayerItemBuffUpdate(object obj)
	{
		//buff drugstore refresh
		if (View.buff_item_view.gameObject.activeSelf) {
			View.buff_item_view.item_list_view.ReloadData ();
		} else {
			View.buff_data_view.buff_list_view.ReloadData ();
		}
	}

	private void OnPlayerItemListUpdate(object obj)
	{
		// need_refresh rebuilds the cache from shop and inventory while keeping the scroll
		// position.
		View.buff_item_view.getItemList (View.buff_item_view.current_filter_index + 1, true);
	}

	private void OnPlayerBuffListUpdate(object obj)
	{
		// The buff data view is re-initialized only while it is showing.
		if (View.buff_data_view.gameObject.activeSelf) {
			View.buff_data_view.Init();
		}
	}
}
