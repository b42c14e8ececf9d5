/*
 * Builds the arena shop list from the arena_shop table and works out how many of each ware the
 * player may still buy, using the purchase records the arena proxy holds, with prices in arena
 * score. ArenaShopMediator creates one ArenaShopItemVo per table row at registration. While its
 * object is active, it recomputes the remaining counts on each relevant event and passes the list
 * and score to the view. ArenaShopListItem draws one entry and sends button clicks back through
 * hdlOnClickBuyItem. The mediator then either sends a buy request straight away or opens a
 * quantity dialog.
 */
using System;
using System.Collections.Generic;
using GDSKit;
using UnityEngine;

/// <summary>
/// Per-ware state shared between the mediator, which writes canBuyCount and shopItemVo, and the
/// list rows, which only read them.
/// </summary>
public class ArenaShopItemVo
{	
	public arena_shop 		gdsItem;
	public ShopItemVO      	shopItemVo;
	public string          	desc;
	/// <summary>
	/// Remaining purchases for this ware. It stays 0 until OnDataChange has run, so a fresh entry
	/// reads as not buyable.
	/// </summary>
	public int				canBuyCount  = 0;

	public ArenaShopItemVo()
	{
	}

	public bool CanBuy()
	{
		return canBuyCount > 0;
	}

	public bool CanIntegralBuyOne() 
	{
		// Checks the price of a single unit only; the quantity dialog in ArenaShopMediator caps
		// larger amounts by score separately.
		return (App.ProxyMgr.ArenaProxy.ArenaInfo.Score >= gdsItem.ware_price);
	}
}
public class ArenaShopListItem : MonoBehaviour {

	public 	UIButton 	btnBuy;
	public 	UILabel	 	lblBuy;
	public 	UILabel	 	lblPrice;
	public 	GameObject 	shopItemTmp;
	public 	GameObject 	parentShopItem;
	public 	Color 	   	colIntegralEnough;
	public 	Color 	   	colIntegralNotEnough;

	private ShopItem 	shopItem;
	private ArenaShopItemVo mItemInfo;
	public Action<ArenaShopItemVo> hdlOnClickBuyItem;

	public void Init()
	{
		// Must run before clicks are expected, since it is the only place the button is wired to
		// OnBuyClick.
		UIEventListener.Get(btnBuy.gameObject).onClick = OnBuyClick;
	}

	public void SetData(ArenaShopItemVo itemInfo)
	{
		mItemInfo = itemInfo;
		// The ShopItem widget is cloned from the template only on the first SetData and reused
		// afterwards, so repeated refreshes do not add more children under parentShopItem.
		if (shopItem == null)
		{
			GameObject tmp = (GameObject)GameObject.Instantiate(shopItemTmp);
			tmp.SetActive(true);
			Utils.AddChildAndReset(parentShopItem, tmp);
			shopItem = tmp.GetComponent<ShopItem>();
		}
		shopItem.SetData(mItemInfo.shopItemVo);
		shopItem.SetCanBuyText(mItemInfo.canBuyCount);

		if (mItemInfo.CanBuy())
		{
			btnBuy.isEnabled = true;
			lblBuy.text = DI18n.T("button.buy");
		}
		else
		{
			btnBuy.isEnabled = false;
			lblBuy.text = DI18n.T("button.bought");
		}

		// Runs after the CanBuy branch so a lack of score disables the button even when purchases
		// remain; in that case the label still reads as buyable.
		if (mItemInfo.CanIntegralBuyOne())
		{
			lblPrice.color = colIntegralEnough;
		}
		else
		{
			lblPrice.color = colIntegralNotEnough;
			btnBuy.isEnabled = false;
		}
		lblPrice.text = mItemInfo.gdsItem.ware_price.ToString();
	}

	private void OnBuyClick(GameObject obj )
	{
		// Clicks before SetData, or with no handler assigned, are ignored.
		if (hdlOnClickBuyItem != null && mItemInfo != null)
		{
			hdlOnClickBuyItem(mItemInfo);
		}
	}
}

public class ArenaShopMediator : Mediator<ArenaShopView> 
{
	/// <summary>
	/// Built once in Init; later refreshes update the entries in place rather than recreating them.
	/// </summary>
	private List<ArenaShopItemVo> mItemList = null;
	private bool mHasInit = false;

	public ArenaShopMediator()
	{}

	public override void OnRegister()
	{
		base.OnRegister();

		AddListener(EventId.OnEnterNewDay, this.OnEnterNewDay);
		AddListener(EventId.ArenaShopInfo, this.OnReceiveShopInfo);
		AddListener(EventId.PlayerItemsUpdated, this.OnPlayerItemsUpdate);
		AddListener(EventId.ArenaShopOnFinishBuy, this.OnFinishBuyShopItem);
		AddListener(EventId.GeneralsReceived, this.OnPlayerGeneralChange);
		AddListener(EventId.GeneralFragmentUpdated, this.OnPlayerGeneralFragmentChange);
		AddListener(EventId.ArenaInfoUpdated, this.OnArenaIntegralChange);
        AddListener(EventId.EquipmentFragmentListUpdated, this.OnFragmentListUpdated);
		// The click handler is assigned before View.Init runs and before Init builds the list.
		View.hdlOnClickBuyItem = this.OnClickBuyItem;
		View.Init();
		Init();
	}

	public override void OnOpen(object param)
	{
		base.OnOpen(param);
		OnShowView();
	}

	private void Init()
	{
		mItemList = new List<ArenaShopItemVo>();
		// The callback returns false for every row, and each visited row becomes an entry whose
		// canBuyCount stays 0 until OnDataChange runs.
		arena_shop.Find(shopItem => {
			ArenaShopItemVo itemVo = new ArenaShopItemVo();
			itemVo.gdsItem = shopItem;
			itemVo.shopItemVo = ShopItemGenerate.CreateShopItemVo(shopItem.ware_content.ware_type, shopItem.ware_content.ware_name);
			itemVo.desc = ShopItemGenerate.GetDesc(shopItem.ware_content.ware_type, shopItem.ware_content.ware_name);
			mItemList.Add(itemVo);
			return false;
		});
		mHasInit = true;
	}

	private void OnShowView()
	{
		View.Clear();
		OnDataChange();
	}

	private void OnDataChange()
	{
		// Skips work while the object is inactive; OnEnable calls OnShowView to catch up when it
		// is shown again.
		if (!NeedRefresh())
		{
			return;
		}

		if (App.ProxyMgr.ArenaProxy.ArenaInfo == null)
		{
			return;
		}

		List<proto_structs.ArenaShopRecord> ownItemList = App.ProxyMgr.ArenaProxy.ArenaShopTimes;
		if (ownItemList == null)
		{
			return;
		}
		for (int i = 0; i < mItemList.Count; i++)
		{
			ArenaShopItemVo vo = mItemList[i];
			// Starts from the full quantity and then subtracts the recorded times for a matching
			// ware_id. For example, quantity 5 with a record of 2 times gives 3; with no record it
			// stays 5.
			vo.canBuyCount = vo.gdsItem.ware_content.ware_quantity;
			// The shop item data is recreated on each refresh instead of being kept from Init.
			vo.shopItemVo = ShopItemGenerate.CreateShopItemVo(vo.gdsItem.ware_content.ware_type, vo.gdsItem.ware_content.ware_name);

			for (int j = 0; j < ownItemList.Count; j++)
			{
				proto_structs.ArenaShopRecord ownItemVo = ownItemList[j];
				if (ownItemVo.id == vo.gdsItem.ware_id)
				{
					vo.canBuyCount = vo.gdsItem.ware_content.ware_quantity - ownItemVo.times;
				}
			}
		}

		View.SetData(mItemList, App.ProxyMgr.ArenaProxy.ArenaInfo.Score);
	}

	private void OnEnterNewDay(object param)
	{
		int dayOfWeek = (int)param;
		// A new shop info request is sent only when the day-of-week parameter equals Thursday; the
		// reply then arrives through EventId.ArenaShopInfo and OnReceiveShopInfo.
		if (dayOfWeek == (int)System.DayOfWeek.Thursday)
		{
			App.ProxyMgr.ArenaProxy.RqArenaShopInfo();
		}
	}

	private void OnReceiveShopInfo(object param)
	{
		OnDataChange();
	}

	private void OnPlayerItemsUpdate(object param)
	{
		OnDataChange();
	}

	private void OnPlayerGeneralFragmentChange(object param)
	{
		OnDataChange();
	}

	private void OnPlayerGeneralChange(object param)
	{
		OnDataChange();

	}

	private void OnFinishBuyShopItem(object param)
	{
		
		// Item1 is matched against ware_id and Item2 is the quantity shown in the toaster. This
		// handler does not recompute counts itself.
		Tupple<int,int> info = param as Tupple<int,int>;
		if (info != null)
		{
			ArenaShopItemVo itemVo = null;
			for(int i = 0; i < mItemList.Count; i++)
			{
				if (mItemList[i].gdsItem.ware_id == info.Item1)
				{
					itemVo = mItemList[i];
				}
			}
			if (itemVo != null)
			{
				Dictionary<string, object> param2 = new Dictionary<string, object>();
				param2.Add("item_quantity", info.Item2);
				param2.Add("item_name", itemVo.shopItemVo.dropItemVo.name);
				App.GUIMgr.ShowTextToaster(DI18n.T("toaster.item_buy", param2));
			}
		}
	}


	private void OnArenaIntegralChange(object param)
	{
		OnDataChange();
	}

    private void OnFragmentListUpdated(object param)
    {
        OnDataChange();
    }

	private void OnEnable()
	{
		// mHasInit keeps this from running before Init has built mItemList.
		if (mHasInit)
		{
			OnShowView();
		}
	}

	private bool NeedRefresh()
	{
		return this.gameObject.activeInHierarchy;
	}

	private void OnClickBuyItem(ArenaShopItemVo itemVo)
	{	
		// With exactly one purchase left, one unit is requested directly; any other count opens
		// the quantity dialog.
		if (itemVo.canBuyCount == 1)
		{
			App.ProxyMgr.ArenaProxy.RqBuyArenaShop(itemVo.gdsItem.ware_id, 1);
		}else{
			ArenaInfo info = App.ProxyMgr.ArenaProxy.ArenaInfo;
			ItemOperationVO itemOperateVo = new ItemOperationVO();
			itemOperateVo.opType      = ItemOperationType.Advance;
			itemOperateVo.ItemType    = (int)itemVo.shopItemVo.dropItemVo.itemType;
			itemOperateVo.ItemName    = itemVo.gdsItem.ware_content.ware_name;
			itemOperateVo.PriceType   = ItemPriceType.ArenaIntegral;
			itemOperateVo.Price       = itemVo.gdsItem.ware_price;
			itemOperateVo.DiscountPrice= itemVo.gdsItem.ware_price;
	        // The dialog maximum is the smaller of the remaining purchases and the units the score
	        // can pay for. For example, 4 left, score 250 and price 100 gives min(4, 2) = 2.
	        itemOperateVo.MaxCount    = Mathf.Min(itemVo.canBuyCount, info.Score / itemVo.gdsItem.ware_price);
	        itemOperateVo.OwnCount    = itemVo.shopItemVo.dropItemVo.GetOwnCount();
		    itemOperateVo.Name        = itemVo.shopItemVo.dropItemVo.name;
		    itemOperateVo.Desc        = itemVo.desc;
			itemOperateVo.OperationHandler = delegate(ItemOperationType opType, GDSKit.item item, int count, int needCount) 
			{
				// Requests the count chosen in the dialog, not canBuyCount.
				App.ProxyMgr.ArenaProxy.RqBuyArenaShop(itemVo.gdsItem.ware_id, count);
			};
			App.GUIMgr.OpenDialog(GUIDialogId.ItemOperation, itemOperateVo);
		}

	}

}
