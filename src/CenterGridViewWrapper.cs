/*
 * Keeps a grid's child items in step with a parallel data list. AddData adds one data value and
 * instantiates one active item from the template under the grid. Apply later runs the assign
 * callback on each child and data pair by index, then asks UIGrid to reposition. CenterOn scrolls
 * a child to the middle through UICenterOnChild. SetFunc must run before items are updated or
 * centred, because the lambdas installed by SetFunc and AddData call the stored callbacks without
 * null checks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// GridView 的包装类
/// </summary>
public class CenterGridViewWrapper
{
    /// <summary>
    /// 列表项模板
    /// </summary>
    private GameObject mListItemTemplate;
	private Action<GameObject, object> mAssignFunc;
    private Action<Transform, float> mUpdateItemFunc;
    private Action<GameObject> mOnCenter;
	
	private GameObject mGrid;
	/// <summary>
	/// mDataList and mChildList grow together in AddData, so index i in one always matches index i
	/// in the other.
	/// </summary>
	private List<object> mDataList = new List<object>();
	private List<GameObject> mChildList = new List<GameObject>();
	
    /// <summary>
    /// GridView 的包装类
    /// </summary>
    public CenterGridViewWrapper(GameObject grid, GameObject listitem_template)
    {
		mGrid = grid;
        mListItemTemplate = listitem_template;
    }

	public void SetFunc(Action<GameObject, object> assign_func, Action<Transform, float> updateitem_func,
        Action<GameObject> oncenter_func)
	{
		this.mAssignFunc = assign_func;
        this.mUpdateItemFunc = updateitem_func;
        this.mOnCenter = oncenter_func;

        this.mGrid.GetComponent<UICenterOnChild>().onCenter = (GameObject centeredObject) =>
        {
            this.mOnCenter(centeredObject);
        };
	}

	public void Clear()
	{
		// Each child is detached before Destroy because Destroy only takes effect at the end of
		// the frame, so the grid stops listing it as a child straight away.
		for (int i = 0, cnt = mChildList.Count; i < cnt; ++i)
		{
			this.mChildList[i].transform.parent = null;
			GameObject.Destroy(this.mChildList[i].gameObject);
		}
		this.mDataList.Clear();
		this.mChildList.Clear();
	}

	public void AddData(object dat)
    {
		this.mDataList.Add(dat);

        GameObject item = GameObject.Instantiate(this.mListItemTemplate) as GameObject;
		item.SetActive(true);
		// The lambda reads mUpdateItemFunc when it is invoked, not when it is attached, so a later
		// SetFunc also applies to items added earlier.
		item.GetComponent<UIScorllChangingItem>().updateHandler = (trans, factor) => 
        {
            this.mUpdateItemFunc(trans, factor);
        };
        Utils.AddChildAndReset(this.mGrid, item, true, true);
		this.mChildList.Add(item);
    }

	public void Apply()
    {
		for (int i = 0, cnt = mChildList.Count; i < cnt; ++i)
		{
			GameObject child = mChildList[i] as GameObject;
			object data = this.mDataList[i];
			this.mAssignFunc(child, data);
		}
		this.mGrid.GetComponent<UIGrid>().Reposition();
    }

    public void CenterOn(int idx)
    {
        // idx is not range-checked; an index outside mChildList makes the list indexer throw.
        this.mGrid.GetComponent<UICenterOnChild>().CenterOn(this.mChildList[idx].transform);
    }
}
