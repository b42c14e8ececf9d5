/*
 * Feeds a GridView with fragment items taken from the shared object pool: Init installs the count,
 * spawn, recycle and data-update handlers, and SetData replaces the fragment list and reloads the
 * grid. activeItems tracks the item objects currently handed out so SetSelection can change their
 * highlight, while selectedFrag lets items bound later restore it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DataUtils = Utils;

public class FragmentGrid : MonoBehaviour 
{
	public GridView gridView;
	public FragmentGridItem itemTemplate;
	public Action<string> hdlGridItemClick;
	
	private List<GameObject>                    activeItems = new List<GameObject>();
	private List<FragmentGridItem.FragmentVO>   _fragmentList = new List<FragmentGridItem.FragmentVO>();            //碎片数据列表

	private string selectedFrag = string.Empty;
	
	public bool needUpgradeFlag {get; set;}
	
	public void Init()
	{
		gridView.getItemCountHandler = delegate() {
			return _fragmentList.Count;
		};
		
		gridView.getItemHandler = delegate(int row, int col) {
			FragmentGridItem item = null;
			// This handler sets only the upgrade flag and click handler; fragment data and
			// highlight are applied in updateItemDataHandler.
			item = App.GameObjectPool.SpawnGo(itemTemplate.gameObject).GetComponent<FragmentGridItem>();
			item.gameObject.SetActive(true);
			item.needUpgradeFlag = this.needUpgradeFlag;
			item.hdlClick = hdlGridItemClick;
			
			string selectFragName = _fragmentList[gridView.RowColToIndex(row,col)].fragmentGDS.general_fragment_name;
			
			activeItems.Add(item.gameObject);
			
			return item.gameObject;
		};
		
		gridView.returnItemHandler = delegate(GameObject go, int row, int col) {
			FragmentGridItem item = go.GetComponent<FragmentGridItem>();
			// Clearing the handler and highlight before recycling keeps a pooled item from
			// carrying this grid's state into its next use.
			item.hdlClick = null;
			item.SetSelected(false);
			activeItems.Remove(go);
			go.SetActive(false);
			App.GameObjectPool.RecycleGo(itemTemplate.name, go);
		};
		
		gridView.updateItemDataHandler = delegate(GameObject go, int row, int col) {
			FragmentGridItem item = go.GetComponent<FragmentGridItem>();
			item.needUpgradeFlag = this.needUpgradeFlag;
			
			FragmentGridItem.FragmentVO vo = _fragmentList[gridView.RowColToIndex(row, col)];
			if (!activeItems.Contains(go)) {
				activeItems.Add(go);			}
			
			item.SetData(vo);
			item.SetSelected(vo.fragmentGDS.general_fragment_name == selectedFrag);
		};
	}
	
	public void SetData(List<FragmentGridItem.FragmentVO> vos) {
		_fragmentList.Clear();
		_fragmentList.AddRange(vos);
		// activeItems is emptied before reloading; the spawn and update handlers add items back as
		// they are bound.
		activeItems.Clear();
		gridView.ReloadData();
	}
	
	public void SetSelection(String selectedFragmentName)
	{
        
		// Only items in activeItems are checked, and selectedFrag changes only when one of them
		// matches, so a name with no bound item leaves the previous selection stored.
		foreach (GameObject item in activeItems)
		{
			if (item.GetComponent<FragmentGridItem>().vo.fragmentGDS.general_fragment_name == selectedFragmentName) {  
				selectedFrag = selectedFragmentName;
				item.GetComponent<FragmentGridItem>().SetSelected(true);
			}
			else {
				item.GetComponent<FragmentGridItem>().SetSelected(false);
			}
		}
	}
}
