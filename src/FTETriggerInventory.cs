/// <summary>
/// Scripts a short inventory guide: after a one-second wait the assistant speaks once, the player
/// must click the inventory button, which opens the item shop on its inventory filter, and the
/// assistant speaks again. Each step is appended to the inherited _steps list in that order, after
/// the base load.
/// </summary>
public class FTETriggerInventory : FTETriggerBaseTask
{
    public FTETriggerInventory() : base()
    {
    }

    public override void LoadFTEGDS()
    {
        base.LoadFTEGDS();

        _steps.Add(new FTEStepWait(1));
        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string> { DI18n.T("trigger_FTE.use_item.step_1") }, null));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));

        // Both the menu parameters and the posted event carry ItemFilterType.Inventory, so
        // changing one without the other would send two different filters.
        _steps.Add(new FTEStepUIClick_Trigger("InventoryButton", true, status =>
        {
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.ItemShopView, ItemFilterType.Inventory });
            App.EventMgr.Post(EventId.ItemShopViewSwitchFilter, ItemFilterType.Inventory);
        }));

        _steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
        _steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string> { DI18n.T("trigger_FTE.use_item.step_2") }, null));
        _steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
    }
}
