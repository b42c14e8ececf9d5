/*
 * Shows a reward popup with resource rows, a list of dropped items and, for quest rewards, an
 * experience bar that animates the gained experience and any level-ups. Init fills the labels from
 * a RewardToasterInfo subtype and starts the async load of the DropItem prefab. StartAnim waits
 * for that prefab and lays out the drops, directly into itemGrid for five or fewer items and step
 * by step through the scrolling itemGridView for more. For a QuestRewardToasterInfo, it then runs
 * a GainedExp animation. The GainedExp setter recomputes the level and the bar on each change and
 * records the reached level in levelUpTo. SetLevelUpUnlock then uses that level to show newly
 * unlocked functions and raised general level limits.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public class RewardToaster : Toaster
{
	#region properties
	#region UI components
	public GameObject items;
	public GameObject itemBack;
	public GUIAnchor rewardsArea;
	public UIGrid rewardsGrid;
	public UILabel lblTitle;
	public GameObject itemTemplate;
	public UILabel lblGold;				
	public UILabel lblSilver;
	public UILabel lblFood;
	public UILabel lblWood;
	public UILabel lblPlayerExp;
	public UILabel lblAllianceContribution;

	public UILabel lblCurLevel;
	public UILabel lblCurExp;
	public UILabel lblActive;
	public UIProgressBar pbCurExp;

	public GameObject[] levelUpEffects;
	public LoadTexture texPlayerIcon;

	public GameObject levelUpHintGroup;

	public GameObject generalLevelGroup;
	public UILabel lblGeneralLevelLimit;
	public UILabel lblGeneralLevelUpTo;

	public GameObject functionUnlockGroup;
	public UILabel lblFunctionUnlock;

	GameObject dropItemTemplate;

	public UIGrid itemGrid;
	public GridView itemGridView;

	List<DropItemVO> dropItems;
	List<DropItemVO> created_items = new List<DropItemVO>();
	Queue<GameObject> mItemPool = new Queue<GameObject>();

	#endregion

	/// <summary>
	/// Set on the first level-up seen by GainedExp. Nothing in this class clears it, so the
	/// level-up effects play at most once per component.
	/// </summary>
	bool _levelUpEffectPlayed = false;
    /// <summary>
    /// Written by the GainedExp setter and passed to SetLevelUpUnlock. It stays 0 if GainedExp is
    /// never set.
    /// </summary>
    int levelUpTo = 0;

	// reward Constants

	public int iconInterval = 20;
	/// <summary>
	/// Used as the wait before each item in both CreateRewardItems and ShowCreatedRewardItems.
	/// </summary>
	public float iconShowDelay = 5f;
	public float iconShowDur = 0.2f;
	public float toasterShowDur = 0.8f;
	public float expEatenDur = 0.8f;
	public int iconMaxCount = 5;
	public float horizontalInterval = 85f;
	public float verticalInterval = 50f;

	/// <summary>
	/// The local x given to whichever unlock group is shown alone.
	/// </summary>
	public float leveluptipsCenterOffset = 300f;

	const int colLimit = 5;
	/// <summary>
	/// With five columns, the coroutine path first scrolls at item index 5.
	/// </summary>
	const int rowLimit = 1;

	const float gridMoveDelay = 0.3f;

	// scale for effect
	Vector3 smallScale = Vector3.one * 0.9f;
	Vector3 bigScale = Vector3.one * 1f;

	#endregion

	#region methods

	#region init

	public override void Init (Toaster.ToasterInfo toasterInfo)
	{
		// The prefab is loaded once per component. StartAnim waits for it, and OnDestroy unloads
		// it.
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
		RewardToasterInfo info = _toasterInfo as RewardToasterInfo;
		lblTitle.text = info.title;
		lblPlayerExp.text = string.Empty;

		// The alliance contribution row is filled only when the toaster type is MailAttachment.
		// Otherwise that row keeps whatever state it had.
		if (toasterInfo.toasterType == ToasterType.MailAttachment)
		{
			SetRewardLabel (lblAllianceContribution, info.allianceContributionReward,false);
		}
		SetRewardLabel (lblGold, info.goldReward, false);
		SetRewardLabel (lblSilver, info.silverReward);
		SetRewardLabel (lblFood, info.foodReward);
		SetRewardLabel (lblWood, info.woodReward);
		SetRewardLabel (lblActive, info.activeReward);
		rewardsGrid.repositionNow = true;

		if (texPlayerIcon != null)
		{
			texPlayerIcon.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Middle, App.ProxyMgr.PlayerProxy.player.icon);
		}

		// Quest rewards show progress within the current level. Suppose level 3 starts at 200 and
		// level 4 at 300, with a total of 280. Then the label reads "80 / 100".
		if (info is QuestRewardToasterInfo)
		{
			QuestRewardToasterInfo info1 = info as QuestRewardToasterInfo;

			ulong curLevelExp = (ulong)GDSKit.player_level.GetInstance((int)info1.currentLevel).player_exp;
			ulong expForLevelUp = (ulong)GDSKit.player_level.GetInstance((int)(info1.currentLevel + 1)).player_exp - curLevelExp;
			ulong currentExp = info1.currentExp - curLevelExp;
			lblCurExp.text = currentExp.ToString() + " / " + expForLevelUp;
			
			lblCurLevel.text = info1.currentLevel.ToString();
			
			// The bar holds one minus the progress fraction. For 80 of 100, that is 0.2.
			pbCurExp.value = 1f - ((float) currentExp / (float) expForLevelUp);
			
			// player exp is invisible while there is no levelup.
			// Show player exp while play levelup animation.
		}
		else
		{
			// Without level data, the experience reward is shown as a plain row like the other
			// resources.
			SetRewardLabel(lblPlayerExp, info.expReward);
		}

		
		if (itemBack != null)
		{
			itemBack.SetActive((info.dropVOs.Count > 0));
		}
		if (info.dropVOs.Count > 0) 
		{
			items.SetActive(true);
			// Needs a child named DisplayRegion with a GUIAnchor. The region is made 885 high
			// whenever there are drops.
			transform.FindChild("DisplayRegion").GetComponent<GUIAnchor>().Height = 885f;		
		}

		info.count = info.dropVOs.Count;

		if ( levelUpHintGroup != null )
		{
			levelUpHintGroup.SetActive(false);
		}

		dropItems = info.dropVOs;
		InitGridView();
	}
	
	/// <summary>
	/// A reward of 0 hides the label's parent row. Any other value shows the row and writes a
	/// leading plus, with exact digits when formate is false and the short number format otherwise.
	/// </summary>
	void SetRewardLabel(UILabel lbl, int reward, bool formate = true)
	{
		if (reward == 0)
		{
			lbl.transform.parent.gameObject.SetActive (false);
		}
		else
		{
			lbl.transform.parent.gameObject.SetActive (true);
			if(formate)
			{
				lbl.text = '+' + UILabel.FormateNumberText(reward.ToString(),UILabel.NumShowType.Short);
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
		
		if(_toasterInfo is QuestRewardToasterInfo)
		{
			QuestRewardToasterInfo questRewardInfo = _toasterInfo as QuestRewardToasterInfo;
			uint preLevel = questRewardInfo.currentLevel;
			// The experience still missing for the next level. For example, a next level at 300
			// and a total of 280 leaves 20, so a reward of 60 marks the toaster as animating.
			ulong levelupExp = (ulong)GDSKit.player_level.GetInstance((int)preLevel + 1).player_exp - questRewardInfo.currentExp;
			
			if (questRewardInfo.expReward >= (int)levelupExp)
			{
				_isAnimating = true;
			}
		}

        RewardToasterInfo info = _toasterInfo as RewardToasterInfo;
		// for performance
		// create items with coroutine when count > 5
		if ( info.count > 5 )
		{
			// Started by method name, so renaming CreateRewardItems breaks this call without a
			// compile error.
			StartCoroutine( "CreateRewardItems" );
		}
		else
		{
			// For five items or fewer, every item is built up front and left inactive, and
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

		animationList.Clear();
		if ( _toasterInfo is QuestRewardToasterInfo )
		{
			lblPlayerExp.gameObject.SetActive(true);
			// Created with start 1, end 0 and the property name GainedExp over expEatenDur. The
			// label and bar follow the setter of that property.
			FloatPropertyUpdateAnimation gainedExpAnim = new FloatPropertyUpdateAnimation(this, 
			                        														1f, 
			                        														0f, 
			                        														"GainedExp", 
			                        														expEatenDur);
			gainedExpAnim.easeType = GoEaseType.Linear;
			App.SoundMgr.Play("se_other_gainedexpanim", true, true);
			animationList.Add(gainedExpAnim);
			// The gained-experience sound runs until this animation completes and is then faded
			// out.
			yield return gainedExpAnim.DoAnimation();
			App.SoundMgr.FadeOut("se_other_gainedexpanim");
			lblPlayerExp.gameObject.SetActive(false);	
			if (_toasterInfo is QuestRewardToasterInfo )
			{
				// Compares the level before the reward with levelUpTo, which the GainedExp setter
				// wrote during the animation.
				SetLevelUpUnlock((int)(_toasterInfo as QuestRewardToasterInfo).currentLevel, levelUpTo);
			}
		}

		animationList.Clear();
		_isAnimating = false;
		yield return base.StartAnim();
	}


	#region for performance
	/// <summary>
	/// Adds one drop to created_items every iconShowDelay seconds and reloads the grid. At each row
	/// start from row 1 on, the scroll view is moved by 190 units. With 12 items, moves happen at
	/// indexes 5 and 10.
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

	#region grid view

	void InitGridView()
	{
		// The grid only sees as many cells as CreateRewardItems has added so far.
		itemGridView.getItemCountHandler = ()=>{
			return created_items.Count;
		};
		
		// A pooled cell is reused when one exists. Otherwise an itemTemplate instance is made with
		// a DropItem copy nested at (70, -70).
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
		itemGridView.returnItemHandler = (GameObject go, int row, int col)=>{
			int index = itemGridView.RowColToIndex(row, col);
			go.SetActive(false);
			mItemPool.Enqueue(go);
		};
		// The index looks up dropItems. This is valid because created_items is filled in the same
		// order as a prefix of it.
		itemGridView.updateItemDataHandler = (GameObject go, int row, int col)=>{
			int index = itemGridView.RowColToIndex(row, col);
			DropItem dropItem = go.GetComponentInChildren<DropItem>();
			dropItem.SetData(dropItems[index]);
			dropItem.showItemToaster = false;
		};
	}
	#endregion

	/// <summary>
	/// Shows the level-up hint group, then fills and shows or hides the function-unlock and
	/// general-level-limit groups by comparing the table rows for the two levels.
	/// </summary>
	void SetLevelUpUnlock(int preLevel, int curLevel)
	{
		if (levelUpHintGroup != null)
		{
			levelUpHintGroup.SetActive(true);
		}

		// Picks the unlocks whose level lies in (preLevel, curLevel]. From level 3 to 5, rows at
		// levels 4 and 5 match and rows at level 3 do not.
		List<GDSKit.function_unlock> unlocks = GDSKit.function_unlock.Find(obj =>
        {
			return (preLevel < obj.player_level) && (curLevel >= obj.player_level);
        });
        bool functionUnlockExsist = false;
        bool generalLevelUnlockExsist = false;
        if (unlocks.Count > 0)
        {
            functionUnlockGroup.SetActive(true);
            // Only the first matching unlock is described, even when several match.
            lblFunctionUnlock.text = DI18n.T("unlock_function." + unlocks[0].unlock_function + ".desc");
            functionUnlockExsist = true;

        }
        else
        {
            functionUnlockGroup.SetActive(false);
        }

        // The general level limit group shows only when the new level's limit is higher. The old
        // limit goes in the text and the new limit in its own label.
        int preGeneraLimitLevel = GDSKit.player_level.GetInstance((int)preLevel).generallevel_limit;
        int curGeneralLimitLevel = GDSKit.player_level.GetInstance((int)curLevel).generallevel_limit;

        if (curGeneralLimitLevel > preGeneraLimitLevel)
        {
            generalLevelGroup.SetActive(true);
            lblGeneralLevelLimit.text = DI18n.T("unlock_function.general_level_limit.desc") + ' ' + preGeneraLimitLevel;
            lblGeneralLevelUpTo.text = curGeneralLimitLevel.ToString();
            generalLevelUnlockExsist = true;
        }
        else
        {
            generalLevelGroup.SetActive(false);
        }

        // 处理文本框在父节点中的位置偏移
        if (functionUnlockExsist && !generalLevelUnlockExsist)
        {
            functionUnlockGroup.transform.SetLocalX(leveluptipsCenterOffset);
        }
        else if (!functionUnlockExsist && generalLevelUnlockExsist)
        {
            generalLevelGroup.transform.SetLocalX(leveluptipsCenterOffset);
        }
	}

	float _gainedExp = 1f;
	/// <summary>
	/// Each set converts the fraction still to be eaten into the experience already added. It
	/// rebuilds the level, the "current / needed" text and the bar, and on the first level-up it
	/// fires the level-up effects and flags.
	/// </summary>
	public float GainedExp
	{
		get
		{
			return _gainedExp;
		}
		set
		{
			_gainedExp = value;

			QuestRewardToasterInfo info = _toasterInfo as RewardToaster.QuestRewardToasterInfo;
			// The label counts down as value falls. For a reward of 60, value 0.5 shows 30 and
			// adds the other 30 to the bar.
			float gainedExp = info.expReward * value;

			lblPlayerExp.text = DI18n.T("common.exp") + ": " + ((int)gainedExp).ToString();

			int expRemain = info.expReward - (int)gainedExp;
			
			ulong curLevelExp = (ulong)GDSKit.player_level.GetInstance((int)info.currentLevel).player_exp;//calc leves and the remain quest exp
			// Experience within the current level, counting the part of the reward already added.
			ulong currentExp = info.currentExp + (ulong)expRemain - curLevelExp;

			uint currentLevel = info.currentLevel;
			ulong curLevelnextExp = (ulong)GDSKit.player_level.GetInstance((int)currentLevel + 1).player_exp;
			ulong expForLevelUp = curLevelnextExp - curLevelExp;

			// Example: the levels start at 200, 300 and 450, with level 3, a total of 280 and 60
			// added. That gives 140, which is at least 100. The loop moves to level 4 with 40 of
			// 150, so the text reads "40 / 150" and the bar is about 0.73.
			while ( currentExp >= expForLevelUp )
			{
				currentExp += curLevelExp;
				currentLevel++;//update level and exp
				curLevelExp = (ulong)GDSKit.player_level.GetInstance((int)currentLevel).player_exp;

				if(!GDSKit.player_level.HasInstance((int)currentLevel + 1))
				{
					// At the last level in the table, the loop stops and the bar shows as full.
					currentExp -= curLevelExp;
					expForLevelUp = currentExp;
					break;
				}
                 
				expForLevelUp = (ulong)GDSKit.player_level.GetInstance((int)currentLevel + 1).player_exp - curLevelExp;
				currentExp -= curLevelExp;

			}

            levelUpTo = (int)currentLevel;

			lblCurLevel.text = currentLevel.ToString();
			lblCurExp.text = currentExp.ToString() + " / " + expForLevelUp;
			
			// At the last level, expForLevelUp can be 0, and then the progress is taken as full.
			float v = expForLevelUp > 0 ? (float) currentExp / (float) expForLevelUp : 1f;
			pbCurExp.value = 1f - v;

			// Fires only for a level above the starting one, and only once per component.
			if (currentLevel > info.currentLevel && !_levelUpEffectPlayed)
			{
				_levelUpEffectPlayed = true;
				
				foreach (GameObject itr in levelUpEffects)
				{
					itr.SetActive(true);
				}
				
				App.SoundMgr.Play("se_other_playerlevelup");
				// Set true only when the reached level equals the alliance's limited level.
				App.ProxyMgr.AllianceProxy.isShouldLevelupCheck = (long)currentLevel == App.ProxyMgr.AllianceProxy.alliancePlayerLimitedLevel;
				FTETriggerCondition.isLevelUp = true;
				App.GUIMgr.SetPlayerLevelup(true);
			}
		}
	}

	#endregion

	/// <summary>
	/// Releases the DropItem resource only if the async load completed.
	/// </summary>
	void OnDestroy()
	{
		if (dropItemTemplate != null)
		{
			App.ResMgr.Unload("DropItem", typeof(GameObject));
		}
	}

	/// <summary>
	/// The shared reward data for reward toasters. Subclasses set toasterType.
	/// </summary>
	public abstract class RewardToasterInfo : Toaster.ToasterInfo
	{
		public int from;
		public int activeReward;
		public int goldReward;
		public int silverReward;
		public int foodReward;
		public int woodReward;
		public int expReward;
		public int allianceContributionReward;
		public string title = string.Empty;
		public List<DropItemVO> dropVOs = new List<DropItemVO>();
		
		/// <summary>
		/// Stays at -1 until Init copies dropVOs.Count into it.
		/// </summary>
		public int count = -1;
		
		public RewardToasterInfo()
		{
			blocked = true;
		}
	}

	public class QuestRewardToasterInfo : RewardToasterInfo
	{
		/// <summary>
		/// The level and total experience before the reward. currentExp is compared against the
		/// table's cumulative player_exp values.
		/// </summary>
		public uint currentLevel;
		public ulong currentExp;

		public QuestRewardToasterInfo()
		{
			toasterType = ToasterType.QuestReward;
		}
	}
}
