/*
 * Shows the player's equipment fragments in a recycling grid and offers a compose-all button. Init
 * loads the cell template and installs the grid handlers: cells come from a pool or are
 * instantiated, go back to the pool when scrolled out, and are filled from fragmentList by grid
 * index. SetData copies the proxy's fragment list, reloads the grid and works out again whether
 * any fragment can compose. PlayComposeEffect keeps IsComposing true for one second, which the
 * dialog reads to block input, and then reloads the list.
 */
using System.Collections;
using System.Collections.Generic;
using proto_structs;
using UnityEngine;

/// <summary>
/// 装备碎片列表界面。
/// </summary>
public class EquipmentFragmentView : MonoBehaviour
{
	public GridView gridEquipments;
	public UILabel labelNoEquipment;
	private EquipmentFragmentItem itemTemplate;
	public UIButton buttonCompose;
	public GameObject effectCompose;
	
	/// <summary>
	/// Cells the grid has handed back, waiting to be reused.
	/// </summary>
	private Queue<EquipmentFragmentItem> fragmentItemPool = new Queue<EquipmentFragmentItem>();
	/// <summary>
	/// Every cell ever instantiated, whether pooled or in use.
	/// </summary>
	private List<EquipmentFragmentItem> fragmentItemList = new List<EquipmentFragmentItem>();
	/// <summary>
	/// A copy of the proxy's list; the grid's count and data handlers read this copy.
	/// </summary>
	private List<EquipmentFragment> fragmentList = new List<EquipmentFragment>();

	private bool canCompose;
	
	private EquipmentProxy proxy;
	
	public void Init()
	{
		proxy = App.ProxyMgr.EquipmentProxy;

		buttonCompose.GetComponentInChildren<UILabel>().text = DI18n.T("button.composite_all");
		
		UIEventListener.Get(buttonCompose.gameObject).onClick = OnButtonComposeClicked;
		

		App.ResMgr.Load<GameObject>("EquipmentFragmentItem", delegate(GameObject prefab) {
			itemTemplate = prefab.GetComponent<EquipmentFragmentItem>();
		}, delegate(string error) {
			throw new UnityException(error);
		});
        // The grid asks this for its size, so fragmentList must be filled before ReloadData.
        gridEquipments.getItemCountHandler = delegate() {
            return fragmentList.Count;
        };
        gridEquipments.getItemHandler = delegate(int row, int col) {
			EquipmentFragmentItem itemFragment;
			if (fragmentItemPool.Count > 0) 
			{
				itemFragment = fragmentItemPool.Dequeue();
			}
			else
			{
				// When the pool is empty, a new cell is built from the loaded template,
				// initialised, and given its click handler once.
				GameObject obj = GameObject.Instantiate(itemTemplate.gameObject) as GameObject;
				itemFragment = obj.GetComponent<EquipmentFragmentItem>();
				itemFragment.Init();
				
				UIEventListener.Get(itemFragment.gameObject).onClick = OnItemClicked;
				
				fragmentItemList.Add(itemFragment);
			}
			itemFragment.gameObject.SetActive(true);
			return itemFragment.gameObject;
        };
		gridEquipments.returnItemHandler = delegate(GameObject go, int row, int col) {
			// The cell is hidden and queued for the next getItemHandler call.
			go.SetActive(false);
			var itemFragment = go.GetComponent<EquipmentFragmentItem>();
			fragmentItemPool.Enqueue(itemFragment);
        };
        gridEquipments.updateItemDataHandler = delegate(GameObject go, int row, int col) {
			// Row and column map back to an index into fragmentList.
			int index = gridEquipments.RowColToIndex(row, col);
			var itemFragment = go.GetComponent<EquipmentFragmentItem>();
			EquipmentFragment data = fragmentList[index];
			itemFragment.SetData(data);
        };

		effectCompose.SetActive(false);
	}

	/// <summary>
	/// 设置数据。
	/// </summary>
	public void SetData()
	{
		fragmentList.Clear();
		fragmentList.AddRange(proxy.EquipmentFragmentList);
		gridEquipments.ReloadData();

		// The empty label shows only when there are no fragments.
		labelNoEquipment.gameObject.SetActive(fragmentList.Count == 0);
		UpdateComposeStatus();
	}
	
	/// <summary>
	/// 释放。
	/// </summary>
	public void Dispose()
	{
		fragmentItemList.Clear();
		fragmentItemPool.Clear();
	}

	public bool IsComposing { get; set; }

	public void PlayComposeEffect()
	{
		IsComposing = true;
		effectCompose.SetActive(true);
		StartCoroutine(StopSmeltEffect());
	}
	
	private IEnumerator StopSmeltEffect()
	{
		// Waits one second of scaled time before ending the effect and reloading.
		yield return new WaitForSeconds(1);
		effectCompose.SetActive(false);
		IsComposing = false;
		SetData();
	}

	void OnButtonComposeClicked(GameObject go)
	{
		if (canCompose)
		{
			proxy.RqCompose();
			App.SoundMgr.Play("se_equipment_compose", -1, 0, false);
			// Cleared after sending so that repeated clicks do nothing until SetData works out the
			// status again.
			canCompose = false;
		}
	}

	void OnItemClicked(GameObject go)
	{
		EquipmentFragmentItem item = go.GetComponent<EquipmentFragmentItem>();

		App.GUIMgr.OpenDialog(GUIDialogId.ItemInfo, item.dropItem);
	}

	/// <summary>
	/// 根据碎片是否可合成显示/隐藏全部合成按钮
	/// </summary>
	void UpdateComposeStatus()
	{
		var couldComposeFragment = false;
		for (var i = 0; i < fragmentList.Count; i ++)
		{
            if (this.CanFragmentCompose(fragmentList[i].name))
			{
				couldComposeFragment = true;
				break;
			}
		}
		buttonCompose.isEnabled = couldComposeFragment;
		this.canCompose = couldComposeFragment;
	}

    /// <summary>
    /// 碎片是否可合成
    /// </summary>
    /// <param name="fragmentName">碎片名称</param>
    /// <returns>是否可合成</returns>
    bool CanFragmentCompose(string fragmentName)
    {
        // Looks the fragment up by name in the proxy again, so the check uses the proxy's current
        // quantity. An unknown name counts as not composable.
        EquipmentFragment fragment = proxy.GetFragment(fragmentName);
        if (fragment != null)
        {
            int CanComposeFragmentCount = proxy.GetFragmentComposeCount(fragment.name);
            // The number of items that can be composed is floor(quantity / compose count): 25
            // pieces with a count of 10 gives 2, and 7 gives 0.
            int couldCompose = Mathf.FloorToInt(fragment.quantity*1.0f/CanComposeFragmentCount);
            return couldCompose > 0;
        }
        return false;
    }
}
