/*
 * Dialog that lists selectable locales in a pooled grid and forwards the one the player picks.
 * InitGridView has to run before SetData, because SetData reloads the grid and the grid then calls
 * the count, fetch and fill handlers bound there. Each cell's change button is routed to
 * OnBtnChangeLanguageClick, which passes the locale on to the ChangeLanguage callback set by the
 * caller. Confirming only closes the dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using proto_structs;

public class AllianceChangeLanguageDialog : GUIDialog {

	public delegate void OnChangeLanguage(Locale local);

	public UILabel title_label;
	public UILabel btn_confirm_label;
	public GridView grid_view;
	public GameObject item_prefab;
	public ScrollView scroll_view;

	private List<Locale> local_list = null;
	private Queue<GameObject> _pool = new Queue<GameObject>();

	/// <summary>
	/// Set by the opener; left null, a locale click does nothing.
	/// </summary>
	public OnChangeLanguage ChangeLanguage;

	public void SetData( List<Locale> lsit )
	{
		this.local_list = lsit;
		title_label.text = DI18n.T( "dialog.change_alliance_language.title" );
		btn_confirm_label.text = DI18n.T ( "button.confirm" );
		// Reloads the grid with the new locales and scrolls back to the start.
		grid_view.ReloadData();
		scroll_view.ResetPosition();
	}

	public void InitGridView()
	{
		grid_view.getItemHandler = new GridView.GetItem(GetItem);
		grid_view.getItemCountHandler = new GridView.GetItemCount(GetItemCount);
		grid_view.returnItemHandler = new GridView.ReturnItem(ReturnItem);
		grid_view.updateItemDataHandler = new GridView.UpdateItemData(UpdateItemData);
		grid_view.afterAddItemHandler = new GridView.AfterAddItem(AfterAddItem);
	}

	#region gridview method
	private int GetItemCount()
	{
		return this.local_list.Count;
	}
	private GameObject GetItem(int row ,int col)
	{
		GameObject item ;
		if( _pool.Count > 0 )
		{
			item = _pool.Dequeue();
		}else{
			item = (GameObject) GameObject.Instantiate( this.item_prefab );
		}
		Utils.SetActive( item , true );
		return item;
	}
	private void ReturnItem(GameObject item ,int row ,int col)
	{
		Utils.SetActive( item , false );
		_pool.Enqueue( item );
	}
	private void UpdateItemData(GameObject item , int row ,int col)
	{
		// Converts the grid cell into a position in local_list.
		int index = grid_view.RowColToIndex( row , col );
		AllianceLanguageItem item_ui = item.GetComponent<AllianceLanguageItem>();
		item_ui.SetData( this.local_list[index] );
		// Reassigned on every fill, so a pooled cell always reports to this dialog.
		item_ui.BtnChangeClick = new AllianceLanguageItem.OnBtnChangeClick(OnBtnChangeLanguageClick);
	}
	private void AfterAddItem(GameObject item , int row ,int col)
	{
	}
	#endregion

	#region event handle
	public void OnBtnChangeLanguageClick( Locale local )
	{
		if( ChangeLanguage != null)
		{
			ChangeLanguage( local );
		}
	}
	
	public void OnBtnComfirmClick()
	{
		CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore, null);
	}
	#endregion
}
