/*
 * Opens the resource-use dialog for one item type and an optional sub type taken from a Tupple
 * parameter, listing owned items of that kind sorted by item_order. Item updates rebuild the list
 * and post ResourceStatUpdate, or close the dialog once nothing is left. Using an item with a
 * count of one or less sends the use request directly; larger stacks open the item operation
 * dialog instead.
 */
using proto_structs;
using System;
using System.Collections.Generic;
using System.IO;

public class ResourceUseMediator : Mediator<ResourceUseDialog>
{
    private PlayerItemType itemType;

    /// <summary>
    /// -1 turns the sub type filter off; any other value has to match an item's parameter_1.
    /// </summary>
    private int subType = -1;

    public override void OnRegister()
    {
        base.OnRegister();

        UIEventListener.Get(View.btnComfirm).onClick = OnComfirmNoItem;
        AddListener(EventId.PlayerItemsUpdated, HandleItemUpdated);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        // Expects a Tupple of item type and sub type, as built by the resource statistics
        // mediator.
        Tupple<PlayerItemType, int> aParam = param as Tupple<PlayerItemType, int>;
        itemType = aParam.Item1;
        subType = aParam.Item2;
        List<ItemVO> itemList = GetItemList();

        // The callback is set before Init and SetData so that rows created while loading already
        // carry it.
        View.CallbackUse = OnUse;
        View.Init();
        View.SetData(itemList);
    }

    public override void OnRemove()
    {
        UIEventListener.Get(View.btnComfirm).onClick = null;
        View.Dispose();
        base.OnRemove();
    }

    /// <summary>
    /// 道具变了
    /// </summary>
    /// <param name="param"></param>
    private void HandleItemUpdated(object param)
    {
        List<ItemVO> itemList = GetItemList();
        if (itemList.Count == 0)
        {
            View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);
        }
        else
        {
            View.SetData(itemList);
            App.EventMgr.Post(EventId.ResourceStatUpdate);
        }
    }

    private void OnUse(ItemVO itemVO)
    {
        //detect usage
        if (itemVO.ownCnt <= 1)
        {
            // A single item is used at once with a serialized ResourceItemArgs holding the current
            // city id; on success the list is rebuilt and the statistics are told to refresh,
            // while failure does nothing.
            SocketMgr.SuccessCallback cbk = delegate () {
                List<ItemVO> lstItem = GetItemList();
                View.SetData(lstItem);
                App.EventMgr.Post(EventId.ResourceStatUpdate);
            };
            SocketMgr.FailCallbak fcbk = delegate () {
            };
            ResourceItemArgs param = new ResourceItemArgs();
            param.cityId = App.ProxyMgr.CityProxy.city.id;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                ProtoBuf.Serializer.Serialize(memoryStream, param);
                App.ProxyMgr.PlayerItemProxy.UseItem(itemVO.item.item_name, 1, memoryStream.ToArray(), cbk, fcbk);
            }
        }
        else
        {
            ItemOperationVO oVO = new ItemOperationVO();
            oVO.opType = ItemOperationType.Use;
            oVO.Item = itemVO;
            oVO.ItemType = 1;
            App.GUIMgr.OpenDialog(GUIDialogId.ItemOperation, oVO);
        }
    }

    private List<ItemVO> GetItemList()
    {
        List<ItemVO> itemList = new List<ItemVO>();
        foreach (KeyValuePair<string, int> pair in App.ProxyMgr.PlayerItemProxy.itemsDict)
        {
            GDSKit.item item = GDSKit.item.GetInstance(pair.Key);
            // Skips entries of another item type, of another sub type when the filter is on, or
            // with no copies left.
            if (item.item_type != (int)itemType ||
                (subType != -1 && item.parameter_1 != subType) ||
                pair.Value <= 0)
            {
                continue;
            }

            ItemVO vo = new ItemVO();
            vo.item = item;
            vo.ownCnt = pair.Value;
            itemList.Add(vo);
        }

        itemList.Sort(CompareFunc);
        return itemList;
    }

    /// <summary>
    /// 根据order排序
    /// </summary>
    /// <param name="voA"></param>
    /// <param name="voB"></param>
    /// <returns></returns>
    private int CompareFunc(ItemVO voA, ItemVO voB)
    {
        // Ascending item_order; the integer difference gives Sort the sign it needs, so order 3
        // comes before order 7.
        return voA.item.item_order - voB.item.item_order;
    }

    private void OnComfirmNoItem(UnityEngine.GameObject go)
    {
        View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);
    }
}
