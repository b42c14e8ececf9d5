/*
 * Shows the daily login reward: a subtitle, a claim button that reflects whether today was
 * claimed, and a grid with one item per reward. Two prefabs load asynchronously and each callback
 * calls UpdateAllItems, so the grid is built by whichever load finishes second. Items are created
 * lazily and then reused by index on later updates.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivityLoginRewardView : GUIView
{
	public float xMargin;
	public float yMargin;

	public UILabel lblSubTitle;
	public UIScrollView scrollItemList;
	public UIGrid gridItems;
	public UIButton btnGet;
	public UILabel lblButtonGetText;

	private List<ActivityLoginRewardItem> itemList = new List<ActivityLoginRewardItem>();

	private GameObject rewardItemTemplate;
	private GameObject dropItemTemplate;

	public void InitAllItems()
	{
		// Either load may finish first; the grid stays empty until HasLoadFinish sees both
		// templates.
		App.ResMgr.LoadAsync<GameObject>(this, "ActivityLoginRewardItem", obj => {
			rewardItemTemplate = obj;
			UpdateAllItems();
		});

		App.ResMgr.LoadAsync<GameObject>(this, "DropItem", obj => {
			dropItemTemplate = obj;
			UpdateAllItems();
		});
	}


	void OnDestroy()
	{
		// Only templates that actually loaded are unloaded, so a view destroyed mid-load releases
		// only what it got.
		if (rewardItemTemplate != null)
		{
			App.ResMgr.Unload("ActivityLoginRewardItem", typeof(GameObject));
		}

		if (dropItemTemplate != null)
		{
			App.ResMgr.Unload("DropItem", typeof(GameObject));
		}
	}

	bool HasLoadFinish()
	{
		return rewardItemTemplate != null && dropItemTemplate != null;
	}

	public void UpdateAllItems()
	{
		lblSubTitle.text = App.ProxyMgr.ActivityLoginProxy.GetSubTitle();

		if (App.ProxyMgr.ActivityLoginProxy.IsTodayClaimed())
		{
			btnGet.isEnabled = false;
			lblButtonGetText.text = DI18n.T("button.claimed");
		}
		else
		{
			btnGet.isEnabled = true;
			lblButtonGetText.text = DI18n.T("button.claim");
		}

		// Subtitle and button state are refreshed even before the templates load; only the grid
		// waits.
		if (!HasLoadFinish())
			return;

		int count = App.ProxyMgr.ActivityLoginProxy.GetRewardCount();
		for (int i = 0; i < count; i++)
		{
			ActivityLoginRewardItem item = null;
			// A new item is made only when the index passes the existing list, e.g. with 3 items
			// and a count of 5, items 3 and 4 are created and 0 to 2 are reused.
			if (i >= itemList.Count)
			{
				GameObject go = Instantiate(rewardItemTemplate) as GameObject;
				item = go.GetComponent<ActivityLoginRewardItem>();
				itemList.Add(item);
				Utils.AddChildAndReset(gridItems.gameObject, go);
				item.Init(i, dropItemTemplate);
			}
			else
			{
				item = itemList[i];
			}
			item.UpdateInfo();
		}

		gridItems.Reposition();
		scrollItemList.ResetPosition();
	}
}
