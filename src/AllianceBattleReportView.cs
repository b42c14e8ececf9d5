/*
 * Drives an alliance battle report panel with two virtualized lists, one of raid records and one
 * of raid history records. initList must run first: it wires each ListView's callbacks for
 * pooling, counting, sizing and filling rows, and starts async loads of the two row templates.
 * Data arrives through SetPvpReportList and SetHistroyReportList. A list reloads only once both
 * its template and its data are present, so either may arrive first. Scrolling past the bottom
 * asks the alliance proxy for another page, and OnDestroy releases whichever templates finished
 * loading.
 */
using System.Collections.Generic;
using proto_structs;
using UnityEngine;
using GDSKit;

public class AllianceBattleReportView : GUIView {

	public enum PAGE_TYPE {
		NONE,
		RAID,
		RAID_HISTROY,
	}

	public ListView listPvpReport;
	public ListView listReportHistroy;
	public UILabel lblRaidButtonText;
	public UILabel lblRaidHistroyText;

	public UILabel lblRaidButtonTextUnCheck;		//按钮未选中的时候
	public UILabel lblRaidHistroyTextUnCheck;
	
	public UIToggle togRaidButton;			//selectView的选中状态目标按钮
	public UIToggle togRaidHistroy;

	public UILabel lblTips;

	public PAGE_TYPE pageType { get; set; }

	private GameObject _pvpReportItemTemplate;
	private GameObject _reportHistroyItemTemplate;		//联盟
	/// <summary>
	/// Hidden history rows kept for reuse; the history list's return handler fills it, and its
	/// fetch handler drains it before cloning a new row.
	/// </summary>
	private Queue<GameObject> _itemPool = new Queue<GameObject>();
	/// <summary>
	/// Hidden raid rows kept for reuse, handled the same way by the raid list's handlers.
	/// </summary>
	private Queue<GameObject> _pvpItemPool = new Queue<GameObject>();
	public UIEventListener.VoidDelegate leftPositionClickHandle;
	public UIEventListener.VoidDelegate rightPositionClickHandle;

	public void initList()
	{
		pageType = PAGE_TYPE.NONE;
		listPvpReport.getItemHandler = delegate(int index)
	    {
	        GameObject obj = null;
	        // Reuses a pooled row when one exists, otherwise clones the template. The template is
	        // set only in the async load callback, and the list is first reloaded only after that,
	        // so rows are not requested before it exists.
	        if (_pvpItemPool.Count > 0) {
	            obj = _pvpItemPool.Dequeue();
	        } else {
	            obj = (GameObject)GameObject.Instantiate(_pvpReportItemTemplate);
	        }
	        obj.SetActive(true);
	        AllianceBattleReportPvpItem item = obj.GetComponent<AllianceBattleReportPvpItem>();
			// Handlers are assigned rather than added, so a row taken from the pool is rewired
			// without stacking duplicate click handlers.
			UIEventListener.Get(item.btnLeftPosition.gameObject).onClick = item.onClickLeftPosition;
			UIEventListener.Get(item.btnRightPosition.gameObject).onClick = item.onClickRightPosition;
			UIEventListener.Get(item.texLeftHeadIcon.gameObject).onClick = item.onClickLeftPlayer;
			UIEventListener.Get(item.texRightHeadIcon.gameObject).onClick = item.onClickRightPlayer;
	        return obj;
	    };

		listPvpReport.dragEndFromBottom = delegate() {
			uint page = 0;
			// Requests the page after the current one while more exist; for example page 2 of 5
			// requests 3, while page 5 of 5 requests 5 again.
			page =  App.ProxyMgr.AllianceProxy.nowRaidPage;
			if(page<App.ProxyMgr.AllianceProxy.totalRaidPage)
			{
				page = page+1;
			}
			App.ProxyMgr.AllianceProxy.GetRaidList(page);

		};
		
	    listPvpReport.returnItemHandler = delegate(GameObject item, int index)
	    {
	        // Hidden rows go back to the pool instead of being destroyed.
	        item.SetActive(false);
	        _pvpItemPool.Enqueue(item);
	    };
	    listPvpReport.getItemCountHandler = delegate() {
	        return raidDataList.Count;
	    };
	    listPvpReport.getItemHeightHandler = (index) =>
	    {
			// Every raid row has the same fixed height, whatever its index.
			return 174f;
	    };
	    listPvpReport.updateItemDataHandler = delegate(GameObject item, int index) {
	        AllianceBattleReportPvpItem pvpItem = item.GetComponent<AllianceBattleReportPvpItem>();
	        AllianceRaid dataInfo = raidDataList[index];
	        pvpItem.SetData(dataInfo);
	    };
	    // The callback stores the template and then tries a reload, which covers data that arrived
	    // before the template.
	    App.ResMgr.LoadAsync<GameObject>(this, "AllianceBattleReportPvpItem", delegate(GameObject obj) {
	        _pvpReportItemTemplate = obj;
	        UpdatePvpReportList();
	    },delegate(string err) {
	        Debug.LogError("###Load AllianceBattleReportPvpItem failed: " + err);
	    });
		//联盟战报
		listReportHistroy.getItemHandler = delegate(int index)
	    {
	        GameObject obj = null;
	        if (_itemPool.Count > 0) {
	            obj = _itemPool.Dequeue();
	        } else {
	            obj = (GameObject)GameObject.Instantiate(_reportHistroyItemTemplate);
	        }
	        obj.SetActive(true);
	        return obj;
	    };
		
		// Same paging rule as the raid list, using the history page counters.
		listReportHistroy.dragEndFromBottom = delegate() {
			uint page = 0;
			page =  App.ProxyMgr.AllianceProxy.nowRaidHistroyPage;
			if(page<App.ProxyMgr.AllianceProxy.totalRaidHistroyPage)
			{
				page = page + 1 ;
			}
			App.ProxyMgr.AllianceProxy.GetRaidHistroy(page);
		};
		
	    listReportHistroy.returnItemHandler = delegate(GameObject item, int index)
	    {
	        item.SetActive(false);
	        _itemPool.Enqueue(item);
	    };
	    listReportHistroy.getItemCountHandler = delegate() {
	        return raidHistroyDataList.Count;
	    };
	    listReportHistroy.getItemHeightHandler = (index) =>
	    {
	        return 113f;
	    };
	    listReportHistroy.updateItemDataHandler = delegate(GameObject item, int index) {
	        AllianceBattleReportItem bitem = item.GetComponent<AllianceBattleReportItem>();
	        AllianceRaidHistory dataInfo = raidHistroyDataList[index];
	        bitem.SetData(dataInfo);
	    };
	    // As with the raid template, the load callback retries the reload once the template is
	    // stored.
	    App.ResMgr.LoadAsync<GameObject>(this, "AllianceBattleReportItem", delegate(GameObject obj) {
	        _reportHistroyItemTemplate = obj;
	        UpdateHistroyReportList();
	    },delegate(string err) {
	        Debug.LogError("###Load AllianceBattleReportItem failed: " + err);
	    });
	}
	//设置PVP战报列表
	private List<AllianceRaid> raidDataList;
	private List<AllianceRaidHistory> raidHistroyDataList;
	public void SetPvpReportList(List<AllianceRaid> raidList)
	{
		raidDataList = raidList;
		UpdatePvpReportList();
	}
	/// <summary>
	/// Skips the reload until both the template and the data are set; whichever arrives second
	/// triggers it.
	/// </summary>
	private void UpdatePvpReportList()
	{
		if (_pvpReportItemTemplate == null ||
		    raidDataList == null) {
			return;
		}
		listPvpReport.ReloadData();
	}
	//设置联盟战报列表
	public void SetHistroyReportList(List<AllianceRaidHistory> histroyList)
	{
		raidHistroyDataList = histroyList;
		UpdateHistroyReportList();
	}
	private void UpdateHistroyReportList()
	{
		if (_reportHistroyItemTemplate == null ||
		    raidHistroyDataList == null) {
			return;
		}
		listReportHistroy.ReloadData();
	}
	
	/// <summary>
	/// Unloads only the templates whose load completed, since each field is set only in its success
	/// callback.
	/// </summary>
	private void OnDestroy()
	{
		if (_pvpReportItemTemplate != null) {
	        App.ResMgr.Unload("AllianceBattleReportPvpItem", typeof(GameObject));
	    }
	    if (_reportHistroyItemTemplate != null) {
	        App.ResMgr.Unload("AllianceBattleReportItem", typeof(GameObject));
		}
	}
}
