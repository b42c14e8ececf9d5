/*
 * Mediates the resource statistics dialog: on open it sets the add callback, initialises the view
 * and fills it, and each ResourceStatUpdate event refills it. On removal it clears the callback
 * and disposes the view. Add clicks open the resource-use dialog for resource bundle items,
 * filtered by a per-resource sub type.
 */
using proto_structs;

public class ResourceStatMediator : Mediator<ResourceStatDialog>
{
    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.ResourceStatUpdate, HandleUpdate);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.CallbackAddRes = OnAddRes;
        View.Init();
        View.SetData();
    }

    public override void OnRemove()
    {
        base.OnRemove();
        View.CallbackAddRes = null;
        View.Dispose();
    }

    private void HandleUpdate(object param)
    {
        View.SetData();
    }

    /// <summary>
    /// Callback for adding resource clicked
    /// </summary>
    /// <param name="resType"></param>
    private void OnAddRes(CityProxy.ResType resType)
    {
        Tupple<PlayerItemType, int> param = new Tupple<PlayerItemType, int>();
        param.Item1 = PlayerItemType.ITEM_TYPE_RESOURCE_BUNDLE;
        param.Item2 = GetItemSubType(resType);
        App.GUIMgr.OpenDialog(GUIDialogId.ResourceUse, param);
    }

    /// <summary>
    /// Get item parameter sub type
    /// 检查道具表的choose item type
    /// </summary>
    /// <param name="resType"></param>
    /// <returns></returns>
    private int GetItemSubType(CityProxy.ResType resType)
    {
        // Sub type values compared with an item's parameter_1 in the resource-use list: silver 3,
        // food 1, wood 2, anything else 0.
        switch(resType)
        {
            case CityProxy.ResType.SILVER:
                return 3;
            case CityProxy.ResType.FOOD:
                return 1;
            case CityProxy.ResType.WOOD:
                return 2;
            default:
                return 0;
        }
    }
}
