/*
 * Vertical filter list backed by a ListView. SetData installs the row callbacks, stores the
 * filters and reloads from the top. Rows come from a queue of returned rows or are copied from the
 * hidden template, and UpdateItemData paints each one by whether its index matches mSelectIndex. A
 * row click, or SetSelectIndex, records the new selection and reloads so every visible row
 * repaints its focus, then forwards the filter to hdlFilterClicked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ItemFilterView : MonoBehaviour
{
	public UILabel lblInventory;
	public UISprite sprInventoryFocus;
	public UILabel lblStore;
	public UISprite sprStoreFocus;
	public ListView filterList;
	public float filterItemHeight;
	public ItemFilterItem filterItemTmp;

	public Action<ItemFilterVO> hdlFilterClicked;

	private Queue<ItemFilterItem> mPool = new Queue<ItemFilterItem>();
	private List<ItemFilterVO> mFilters;
	/// <summary>
	/// Starts at 0, so the first filter shows as focused before any click.
	/// </summary>
	private int mSelectIndex = 0;

	public void SetData(List<ItemFilterVO> filters)
	{
		filterItemTmp.gameObject.SetActive (false);
		filterList.getItemHandler = GetItem;
		filterList.returnItemHandler = ReturnItem;
		filterList.updateItemDataHandler = UpdateItemData;
		filterList.getItemCountHandler = GetItemCount;
		filterList.getItemHeightHandler = GetItemHeight;
		filterList.Clear ();

		ClearPool ();

		mFilters = filters;
		filterList.ReloadData ();
		filterList.ResetPosition ();
	}

	void ClearPool()
	{
		filterList.Clear ();
	}

	public void SetSelectIndex(int index)
	{
		// The index must fall within mFilters. This takes the same path as a real click, so
		// hdlFilterClicked fires too.
		OnFilterClicked (mFilters [index], index);
	}

	GameObject GetItem(int index)
	{
		GameObject resGo = null;
		if (mPool.Count > 0)
		{
			resGo = mPool.Dequeue ().gameObject;
		}
		else
		{
			ItemFilterItem item = (UnityEngine.Object.Instantiate (filterItemTmp.gameObject) as GameObject).GetComponent<ItemFilterItem> ();
			resGo = item.gameObject;
			resGo.transform.parent = filterList.transform;
			// The handler is set only when a row is created; rows taken from the queue keep the
			// one they were given then.
			item.hdlFilterClicked = OnFilterClicked;
			item.SetData (mFilters [index], index == mSelectIndex, index);
		}

		resGo.SetActive (true);

		return resGo;
	}

	void ReturnItem(GameObject itemGo, int index)
	{
		itemGo.SetActive (false);
		mPool.Enqueue (itemGo.GetComponent<ItemFilterItem> ());
	}

	void UpdateItemData(GameObject itemGo, int index)
	{
		ItemFilterItem itemCtrl = itemGo.GetComponent<ItemFilterItem> ();
		itemCtrl.SetData (mFilters [index], index == mSelectIndex, index);

        //新手关背包按钮定位
        if (mFilters[index].item_sort.Equals(ItemSort.general))
        FTEMask.AddTrigger("eventMenuIncentoryCommon", itemGo);
    }

	int GetItemCount()
	{
		// Returns 0 before SetData so the list shows nothing.
		return mFilters != null ? mFilters.Count : 0;
	}

	float GetItemHeight(int index)
	{
		return filterItemHeight;
	}

	public void OnFilterClicked(ItemFilterVO filter, int index)
	{
		mSelectIndex = index;
		filterList.ReloadData ();
		hdlFilterClicked(filter);
	}
}
