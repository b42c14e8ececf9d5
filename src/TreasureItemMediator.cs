/// <summary>
/// A mediator for the treasure-item popup. OnOpen expects the item name as its parameter. It looks
/// up the item config, asserts its item_type, and passes parameter_1 as the treasure id to the
/// view. On go, it closes the popup and the event menu, restores the main chrome and moves the map
/// to the coordinate.
/// </summary>
public class TreasureItemMediator : Mediator<TreasureItemDilog>
{
    public override void OnRegister()
    {
        base.OnRegister();
        View.gotoTreasureHandler = OnClickGotoTreasure;
    }
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        // para(1) is item name
        var itemName = param as string;//藏宝装备名称
        GDSKit.item item = GDSKit.item.GetInstance(itemName);
        Utils.Assert(item.item_type == 15, string.Empty);
        View.InitData(item.parameter_1, itemName);
    }
    public override void OnRemove()
    {
        base.OnRemove();
    }

    void OnClickGotoTreasure(Coord c)
    {
        View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);

        // 先关掉界面
        App.GUIMgr.MainChrome.CloseEventMenu(null);

        App.GUIMgr.MainChrome.ResumeFromHide();
        App.ProxyMgr.MapProxy.MoveTo(c);
    }

}
