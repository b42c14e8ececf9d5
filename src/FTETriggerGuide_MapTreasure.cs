/// <summary>
/// Walks the player to the inventory. It opens the ItemShopView event menu, waits until FTEMask
/// finds an InventoryButton trigger and guides a click on it, and switches the view to the
/// Inventory filter. It then guides a click on eventMenuIncentoryCommon and shows, speaks and hides
/// the assistant NPC.
/// </summary>
public class FTETriggerGuide_MapTreasure : FTETriggerBaseTask
{
    private string content = string.Empty;
	public FTETriggerGuide_MapTreasure(string str)
	{
		this.content = str;
	}
	public override void LoadFTEGDS()
	{
		base.LoadFTEGDS();
		this._steps.Add(new FTEStepAction(() =>
		{
			App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.ItemShopView, null, false);
		}));
		// The predicate ignores its ref parameter and returns true only when GetTrigger finds
		// InventoryButton, the name the next click step uses.
		this._steps.Add(new FTEStepWaitState<bool>((ref bool param) =>
		{
			FTETrigger trigger = SingleInstanceComponent<FTEMask>.Get().GetTrigger("InventoryButton");
			return(trigger != null);
		}));
		this._steps.Add(new FTEGuideDialogClick("InventoryButton", () => { this.Interrupt(); }));
		this._steps.Add(new FTEStepAction(() =>
		{
			// This second OpenEventMenu call passes the Inventory filter, unlike the first, which
			// passes null and false. The ItemShopViewSwitchFilter event carries the same filter.
			App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.ItemShopView, ItemFilterType.Inventory);
			App.EventMgr.Post(EventId.ItemShopViewSwitchFilter, ItemFilterType.Inventory);
		}));
		this._steps.Add(new FTEGuideDialogClick("eventMenuIncentoryCommon", () => { this.Interrupt(); }, new UnityEngine.Vector3(30, 0, 0)));
		this._steps.Add(new FTEStepNPCShow(FTEMask.Position.LeftBottom, FTEStepNPCShow.NPCType.Assistant, string.Empty, string.Empty));
		this._steps.Add(new FTEStepNPCSpeak(FTEMask.Position.LeftBottom, new System.Collections.Generic.List<string>
		{
			DI18n.T(this.content),
		}, null, true));
		this._steps.Add(new FTEStepNPCHide(FTEMask.Position.LeftBottom));
	}
}
