/*
 * Opens the item info dialog for a DropItemVO and decides whether its use button appears:
 * resources hide it, table items show it unless item_source is 0, and records without ItemInfo
 * keep it shown.
 */
using UnityEngine;
using GDSKit;

public class ItemInfoMediator : Mediator<ItemInfoDialog>
{
	public ItemInfoMediator ()
	{
	}

	public override void OnRegister()
	{
		base.OnRegister();
		View.Init ();
	}
	
	public override void OnOpen(object param)
	{
		base.OnOpen(param);
		
		DropItemVO data = param as DropItemVO;
		
		bool isShowUseBtn = true;
		if (data.mItemInfo != null) {
			if (data.mDropType == DropItemVO.DropType.RESOURCE) {
				isShowUseBtn = false;			
			}
			else
			{
				item _item = item.GetInstance(data.mItemInfo.itemName);
				if(_item.item_source == 0){
					isShowUseBtn = false;
				} else {
					isShowUseBtn = true;
				}
			}
		}

		View.SetData (data,isShowUseBtn);
	}
}
