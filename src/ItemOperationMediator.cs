/*
 * Carries an item buy or use request into the operation dialog and carries the player's confirmed
 * choice back out. The mediator keeps the request from OnOpen and routes the dialog's callback to
 * its handler. That handler either forwards to a handler supplied in the request or performs the
 * built-in buy or use action, picking the use path from the item's table type. Most paths then
 * close the dialog, while some keep it open to show a warning or a confirmation first.
 */
using UnityEngine;
using GDSKit;
using System;
using System.Collections.Generic;
using proto_structs;
using ProtoBuf;

public class ItemOperationVO
{
	public ItemOperationType opType;
	
	// GDSKit.item.item_type
	public int ItemType;
	
	// GDSKit.item.item_name
	public string ItemName;

	public ItemPriceType PriceType;

	public int Price;

	public int DiscountPrice;

	public ItemVO Item;

	public int MaxCount;
	
	public string Name;
	public string Desc;

	/// <summary>
	/// Read by the speed-up use path to find the job the item should speed up.
	/// </summary>
	public string job_id;

	public string OperationBtnName;

	public ItemOperationDialog.ItemUseTipHandler UseTipHandler;
	
	/// <summary>
	/// When set, replaces the built-in buy and use actions; the mediator just calls it and closes
	/// the dialog.
	/// </summary>
	public ItemOperationDialog.ItemOperationHandler OperationHandler;

	public int OwnCount = -1;

	public int NeedCount = -1;
		
}

public class ItemOperationMediator : Mediator<ItemOperationDialog>
{
	private ItemOperationVO _opRequest;

	public ItemOperationMediator ()
	{
	}

	public override void OnOpen (object param)
	{
		base.OnOpen (param);

		_opRequest = param as ItemOperationVO;
		// The dialog reports the chosen operation through this callback, so every confirm goes
		// through ItemOperationHandler.
		View.CallbackOperation = ItemOperationHandler;

		// The long-press component passes a pressed flag, and only true steps the count, so a
		// release does nothing.
		View.btnAdd.GetComponent<UILongPressButton>().OnLongPress = (pressed)=>{
			if(pressed){
				View.OnAddClick();
			}
		};
		View.btnSubstract.GetComponent<UILongPressButton>().OnLongPress = (pressed)=>{
			if(pressed){
				View.OnSubstractClick();
			}
		};

		View.SetData (_opRequest);
	}

	private void ItemOperationHandler (ItemOperationType opType, item item, int itemCount, int needCount = -1)
	{
		if (_opRequest != null && _opRequest.OperationHandler != null) {

			_opRequest.OperationHandler(opType,item,itemCount,needCount);
			//关闭ItemOperationDialog
			View.CloseSelf ();

		} else {

			// Cleared by paths that must leave the dialog open; the close step after the use
			// switch reads it.
			bool isCloseGui = true;

			switch (opType) {
			case ItemOperationType.Buy:
			
				App.ProxyMgr.PlayerItemProxy.BuyItem(item.item_name,itemCount);
				View.CloseSelf();

				break;
			case ItemOperationType.Use:

				switch(item.item_type){
					
				case (int)PlayerItemType.VITUALITY:
					ItemUseFunc.UseResourceItem(item, itemCount);
					break;
				case (int)PlayerItemType.GENERAL_DEPOSIT_EXP:
					ItemUseFunc.UseGeneralExpItem(item, itemCount);
					break;
				case (int)PlayerItemType.GENERAL_DEPOSIT_GROWTH:
					ItemUseFunc.UseGeneralGrowthPointItem(item, itemCount);
					break;
				case (int)PlayerItemType.GIFT_CHEST:
				case (int)PlayerItemType.GIFT_PACK:
					ItemUseFunc.UseChestAndGiftItem(item, itemCount);
					break;
				case (int)PlayerItemType.TREASURE:
					// Treasure items are used one at a time, whatever count was chosen.
					ItemUseFunc.UseTreasureItem(item.item_name, 1);
					break;

				case (int)PlayerItemType.GLORY: // 竞技场荣耀值道具 
					ItemUseFunc.UseGloryItem(item, (uint)itemCount,false);
					break;
				case (int)PlayerItemType.CITY_DEFENCE: // 城防道具

					// A needCount of zero or less, including the -1 default, stops the use with a
					// hint and sends nothing.
					if(needCount <= 0)
					{
						App.GUIMgr.ShowTextToaster(DI18n.T("dialog.city_defence.max_hint"));
						View.CloseSelf();
					}
					else
					{
						var args = new CityEnduranceItemArgs();
						args.cityId = App.ProxyMgr.CityProxy.city.id;

						SocketMgr.SuccessCallback sc = () =>{
							View.CloseSelf();
						};

						// Asking for more than needCount needs a second confirmation; otherwise
						// the item is used at once, and the dialog closes on server success.
						if(needCount < itemCount)
						{
							// 展示-次数已达到最大值.-是否继续使用.
							App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm,
						                      new Tupple<string, System.Action>
						                      (
								DI18n.T("dialog.city_defence.use_item_max_hint"),
								()=>{
									ItemUseFunc.DoUseCityDefenseItem(item.item_name, (uint)itemCount, false, args, sc); 
								}
							));
						}
						else
						{
							// 直接使用道具.
							ItemUseFunc.DoUseCityDefenseItem(item.item_name, (uint)itemCount, false, args, sc); 
						}
					}
					break;

				case (int)PlayerItemType.DROP_STONE: //幸运石
				{
					string item_name = item.item_name;
					uint itm_cnt = (uint)itemCount;
					// Multiplied by the count for the success toast: 3 stones with parameter_1 of
					// 50 show a value of 150.
					int sell_cost = item.parameter_1;


					SocketMgr.SuccessCallback scb = () => {
							var stones = new Dictionary<string, object> { {"number", (int)itm_cnt}, {"item_name", DI18n.T("item." + item_name + ".name")}, {"value", (int)itm_cnt*sell_cost} };
							App.GUIMgr.ShowTextToaster(DI18n.T("popup.lucky_stone.sell.ok", stones));
					};


					// Quality 4 and up asks for confirmation and keeps this dialog open; on
					// confirm the stones are used and the operation dialog is closed by id,
					// waiting only for the animation lock.
					if(item.item_quality >= 4)
					{
						isCloseGui = false;
						App.GUIMgr.OpenDialog (GUIDialogId.Confirmation, 
							                   new Tupple<string, string, System.Action>(
							DI18n.T ("popup.lucky_stone.sell.attention"),
							DI18n.T ("button.confirm"), 
							() => {
								ItemUseFunc.UseluckyStone(item.item_name, (uint)itemCount, scb);
								GUIMgr.GUIDialogCloseRequest closeRequest = new GUIMgr.GUIDialogCloseRequest();
								closeRequest.dialogId = GUIDialogId.ItemOperation;
								closeRequest.waitOption = GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly;
								closeRequest.afterClosed = null;
								App.GUIMgr.CloseDialog(closeRequest);
							}));
					}
					else 
					{
						ItemUseFunc.UseluckyStone(item.item_name, (uint)itemCount, scb);
					}

				}
					break;
				case (int)PlayerItemType.EVENT_RECORD_STAMINA:
					ItemUseFunc.UseStaminaItem(item, itemCount);
					break;
				case (int)PlayerItemType.PROCESS_SPEED:
					var arg = new SpeedUpItemArgs();
					arg.jobId = _opRequest.job_id;

					JobVO job = App.ProxyMgr.JobProxy.GetJobByJobID (arg.jobId);
					SocketMgr.SuccessCallback sueecss_cb =()=>{
						var t_dic = new Dictionary<string, object> { {"item_name", DI18n.T ("item."+item.item_name+".name")} };
						App.GUIMgr.ShowTextToaster (DI18n.T ("toaster.item_speedup.used",t_dic));
					};
					// Using more than needCount on a job that exists asks for confirmation first;
					// if the job is not found, the item is used directly.
					if(needCount < itemCount && job != null){
						App.GUIMgr.OpenDialog (GUIDialogId.DoubleConfirm, 
							                   new Tupple<string, System.Action>
							                   (
								DI18n.T ("dialog.use_speedup_max_hint"), 
								()=>{
									// The job id is sent as a protobuf-serialized SpeedUpItemArgs
									// payload along with the item use.
									using (System.IO.MemoryStream stream = new System.IO.MemoryStream()) {
										Serializer.Serialize(stream, arg);
										App.ProxyMgr.PlayerItemProxy.UseItem(item.item_name,  (uint)itemCount,stream.ToArray(),sueecss_cb);
									}
									View.CloseSelf();
								}
							));
					}else{
						using (System.IO.MemoryStream stream = new System.IO.MemoryStream()) {
							Serializer.Serialize(stream, arg);
							App.ProxyMgr.PlayerItemProxy.UseItem(item.item_name,  (uint)itemCount,stream.ToArray(),sueecss_cb);
						}
					}
					break;			
								
				case (int)PlayerItemType.TROOP_TRAIN:
					
					var trainedTroopCount = App.ProxyMgr.TroopProxy.OwnedAllTroopCount;
					var troopTraining = System.Convert.ToUInt64(App.ProxyMgr.JobProxy.TrainingTroopNumber);
					var troopC_limit = App.ProxyMgr.TroopProxy.TroopCapacity;
					// Example: 900 trained plus 50 in training, and 3 items with parameter_2 of
					// 20, gives 1010; with capacity 1000 the use is refused and the dialog stays
					// open.
					var troopCountComing = (ulong)(itemCount * item.parameter_2);
					var currentOccupiedTroopCount = trainedTroopCount + troopTraining;

					if (currentOccupiedTroopCount + troopCountComing > troopC_limit) 
					{
						isCloseGui = false;
						App.GUIMgr.ShowTextToaster (DI18n.T ("toaster.troop_limit"));	
					} 
					else 
					{
						ItemUseFunc.UseTroopItem (item, itemCount);
					}

					break;

				default:
					break;
		
				}

				if (isCloseGui) 
				{
					View.CloseSelf ();
				}

				break;
			default:
				break;
			}
		}
	}

}
