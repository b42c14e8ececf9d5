/*
 * Shows a mail attachment reward popup. Init fills the resource reward rows from a
 * MailAttachmentToasterInfo, hides the rows whose amount is zero, and starts an async load of the
 * DropItem prefab. StartAnim waits until that prefab has arrived, then lays out the dropped items.
 * Up to 16 items are instantiated straight into itemGrid and revealed one at a time. More than 16
 * are fed step by step into the scrolling itemGridView. The grid view callbacks set up in
 * InitGridView take the item count from created_items and the item data from dropItems, and
 * recycle cells through a queue pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MailRewardToaster : Toaster
{
	#region properties

	#region UI components

	public UILabel lblTitle;
	public GameObject mask;

	/// <summary>
	/// Init hides this, and SetRewardLabel turns it back on for any non-zero amount, so it shows
	/// only when at least one resource row is visible.
	/// </summary>
	public GameObject resourceBg;
	public UIGrid rewardsGrid;
	public UILabel lblGold;				
	public UILabel lblSilver;
	public UILabel lblFood;
	public UILabel lblWood;
	public UILabel lblPlayerExp;
	public UILabel lblGeneralExp;
	public UILabel lblAllianceContribution;
	public UILabel lblArenaSorce;
	public UILabel lblAllianceGold;

	public UIGrid itemGrid;
	public GridView itemGridView;
	public GameObject items;
	public GameObject itemTemplate;

	#endregion

	bool isShowingEffect = false;

	/// <summary>
	/// The full drop list from the info. created_items is the leading part of it that the grid view
	/// has been given so far, in the same order.
	/// </summary>
	List<DropItemVO> dropItems;
	GameObject dropItemTemplate;

	List<DropItemVO> created_items = new List<DropItemVO>();

	/// <summary>
	/// Cells handed back by the grid view wait here and are reused before any new cell is
	/// instantiated.
	/// </summary>
	Queue<GameObject> mItemPool = new Queue<GameObject>();

	Dictionary<int, Tupple<BaseAnimation, BaseAnimation>> animationDic = new Dictionary<int, Tupple<BaseAnimation, BaseAnimation>>();

	// reward Constants
	const int colLimit = 8;
	/// <summary>
	/// With eight columns, the coroutine path first scrolls when it starts row 2, which is item
	/// index 16.
	/// </summary>
	const int rowLimit = 2;
	const float iconShowDur = 0.2f;
	const float iconShowDelay = 0.1f;

	const float gridMoveDelay = 0.3f;

	// scale for effect
	Vector3 smallScale = Vector3.one * 0.9f;
	Vector3 bigScale = Vector3.one * 1f;
	

	#endregion

	#region methods

	#region init

	public override void Init (Toaster.ToasterInfo toasterInfo)
	{
		// Puts the item panel one sorting step above the panel this toaster sits in.
		items.GetComponent<UIPanel>().sortingOrder = GetComponentInParent<UIPanel>().sortingOrder + 1;
		// The prefab is loaded only once per component. StartAnim and the grid view cell factory
		// both need it, and StartAnim waits for it.
		if (dropItemTemplate == null)
		{
			App.ResMgr.LoadAsync<GameObject> (this, 
			                                  "DropItem", 
			                                  (GameObject obj) =>
			{
				dropItemTemplate = obj;
				dropItemTemplate.SetActive(true);
			});
		}

		base.Init (toasterInfo);
		// Starts hidden and is turned back on by the first SetRewardLabel call with a non-zero
		// reward.
		resourceBg.SetActive(false);
		MailAttachmentToasterInfo info = _toasterInfo as MailAttachmentToasterInfo;
		lblTitle.text = info.title;
		lblPlayerExp.text = string.Empty;
		// Alliance contribution, arena score and gold show their exact digits. The rows after
		// these use the short number format.
		SetRewardLabel (lblAllianceContribution, info.allianceContributionReward,false);
		SetRewardLabel (lblArenaSorce,info.arenaSorceReward,false);
		SetRewardLabel (lblGold, info.goldReward, false);
		SetRewardLabel (lblSilver, info.silverReward);
		SetRewardLabel (lblFood, info.foodReward);
		SetRewardLabel (lblWood, info.woodReward);
		SetRewardLabel (lblPlayerExp, info.expReward);
        SetRewardLabel (lblGeneralExp, info.generalExpReward);
		SetRewardLabel (lblAllianceGold, info.allianceGoldReward);
		// Rows were switched on and off above, so the grid is asked to lay out its children again.
		rewardsGrid.repositionNow = true;
		
		// StartAnim reads this count to choose between direct creation and the coroutine path.
		info.count = info.dropVOs.Count;
		dropItems = info.dropVOs;
		InitGridView();
	}
	
	/// <summary>
	/// A reward of 0 hides the label's parent row. Any other value shows that row and resourceBg
	/// and writes the amount with a leading plus. For example, 1500 with formate false becomes
	/// "+1500".
	/// </summary>
	void SetRewardLabel(UILabel lbl, int reward, bool formate = true)
	{
		if (reward == 0)
		{
			lbl.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			resourceBg.SetActive(true);
			lbl.transform.parent.gameObject.SetActive(true);
			if (formate)
			{
				lbl.text = '+' + UILabel.FormateNumberText(reward.ToString(), UILabel.NumShowType.Short);
			}
			else
			{
				lbl.text = '+' + reward.ToString();
			}
		}
	}
	
	#endregion
	
	public override IEnumerator StartAnim ()
	{
		// Waits one frame at a time until the async load in Init has stored the prefab.
		while(dropItemTemplate == null)
		{
			yield return null;
		}
		
		isShowingEffect = true;
		mask.SetActive(true);

		// Destroys the items from an earlier run so that a second StartAnim does not stack copies
		// in itemGrid.
		foreach (GameObject oldItem in reward_item_list)
		{
			Object.Destroy(oldItem);
		}
		reward_item_list.Clear();
		created_items.Clear();

		MailAttachmentToasterInfo info = _toasterInfo as MailAttachmentToasterInfo;

		// for performance
		// create items with coroutine when count > 16
		if ( info.count > 16 )
		{
			// Started by method name, so renaming CreateRewardItems breaks this call without a
			// compile error.
			StartCoroutine( "CreateRewardItems" );
		}
		else
		{
			// For 16 items or fewer, every item is built up front and left inactive, and
			// ShowCreatedRewardItems reveals them one by one.
			for (int i = 0; i < info.count; ++i)	
			{
				GameObject dropItemGo = Object.Instantiate(dropItemTemplate) as GameObject;
				Utils.AddChildAndReset(itemGrid.gameObject, dropItemGo);
				DropItem item = dropItemGo.GetComponentInChildren<DropItem>();
				item.SetData( info.dropVOs[i] );
				Utils.SetActive( dropItemGo, false );
				reward_item_list.Add( dropItemGo );
			}

			itemGrid.repositionNow = true;
			StartCoroutine( "ShowCreatedRewardItems" );
		}

		// The coroutines started above keep running after this point, so the items can still be
		// appearing when base.StartAnim is entered.
		_isAnimating = false;
		mask.SetActive(false);

		yield return base.StartAnim();
	}

	#region grid view

	void InitGridView()
	{
		// The grid only sees as many cells as CreateRewardItems has added so far, which lets it
		// grow one item per step.
		itemGridView.getItemCountHandler = ()=>{
			return created_items.Count;
		};
		
		// Each new cell is an itemTemplate instance with a DropItem copy nested at (70, -70).
		// Pooled cells already carry that child.
		itemGridView.getItemHandler = (int row, int col)=>{
			GameObject itemGo;
			if(mItemPool.Count>0)
			{
				itemGo = mItemPool.Dequeue();
			}
			else
			{
				itemGo = Object.Instantiate(itemTemplate) as GameObject;
				GameObject tmp = Object.Instantiate(dropItemTemplate) as GameObject;
				Utils.AddChildAndReset(itemGo, tmp);
				tmp.transform.localPosition = new Vector3(70f, -70f, 0);
			}
			
			itemGo.SetActive(true);
			return itemGo;
		};
		// Hidden cells go back to the pool. Any animation pair stored for that index is dropped.
		itemGridView.returnItemHandler = (GameObject go, int row, int col)=>{
			int index = itemGridView.RowColToIndex(row, col);
			go.SetActive(false);
			mItemPool.Enqueue(go);
			if (animationDic.ContainsKey(index))
			{
				animationDic.Remove( index );
			}
		};
		// The index is taken from dropItems rather than created_items. This works because
		// created_items is always a prefix of dropItems, so every visible index exists in both
		// lists.
		itemGridView.updateItemDataHandler = (GameObject go, int row, int col)=>{
			int index = itemGridView.RowColToIndex(row, col);
			DropItem dropItem = go.GetComponentInChildren<DropItem>();
			dropItem.SetData(dropItems[index]);
			dropItem.showItemToaster = false;
		};
	}

	IEnumerator MoveGeridView( int index )
	{
		int row = index / colLimit;
		
		if (row - rowLimit >= 0)
		{
			float offsetY = 95f * 2;
			itemGridView.GetComponent<ScrollView>().MoveRelative(new Vector3(0, offsetY, 0));
		}

		yield break;
	}
	
	IEnumerator ShowItemEffectAlpha( int index ) 
	{
		if ( animationDic.ContainsKey( index ) )
		{
			Tupple<BaseAnimation, BaseAnimation> t = animationDic[ index ];
			yield return t.Item1.DoAnimation();
		}
	}
	
	IEnumerator ShowItemEffectScale( int index )
	{
		if ( animationDic.ContainsKey( index ) )
		{
			Tupple<BaseAnimation, BaseAnimation> t = animationDic[ index ];
			yield return t.Item2.DoAnimation();
		}
	}

	#region for performance
	/// <summary>
	/// Adds one drop to created_items every iconShowDelay seconds and reloads the grid. At each row
	/// start from row 2 on, the scroll view is moved by 190 units. With 20 items, the only move
	/// happens at index 16.
	/// </summary>
	IEnumerator CreateRewardItems()
	{
		for ( int i = 0; i < dropItems.Count; ++i )
		{
			if( i % colLimit == 0 )
			{
				int row = i / colLimit;
				if ( row - rowLimit >= 0 )
				{
					float offsetY = 95f * 2;
					
					itemGridView.GetComponent<ScrollView>().MoveRelative(new Vector3(0, offsetY, 0));
				}
			}
			
			created_items.Add( dropItems[i] );
			yield return new WaitForSeconds( iconShowDelay );
			itemGridView.ReloadData();
		}
	}

	List<GameObject> reward_item_list = new List<GameObject>();
	/// <summary>
	/// Activates the items built up front one at a time, with iconShowDelay seconds before each.
	/// </summary>
	IEnumerator ShowCreatedRewardItems()
	{
		for ( int i = 0; i < reward_item_list.Count; ++i )
		{
			yield return new WaitForSeconds( iconShowDelay );
			Utils.SetActive( reward_item_list[i], true );
		}
	}
	#endregion

	#endregion
	
	#endregion

	/// <summary>
	/// Carries the reward amounts, title and drops for a mail attachment toaster.
	/// </summary>
	public class MailAttachmentToasterInfo : Toaster.ToasterInfo
	{
		public int from;
		public int goldReward;
		public int silverReward;
		public int foodReward;
		public int woodReward;
		public int expReward;
        public int generalExpReward;
		public int allianceContributionReward;
		public int arenaSorceReward;
		public int allianceGoldReward;
		public string title = string.Empty;
		public List<DropItemVO> dropVOs = new List<DropItemVO>();
		
		/// <summary>
		/// Stays at -1 until Init copies dropVOs.Count into it.
		/// </summary>
		public int count = -1;
		
		public MailAttachmentToasterInfo()
		{
			blocked = true;
			toasterType = ToasterType.MailAttachment;
		}
	}
}
