/*
 * Drives the equipment library dialog, which switches among an equipment list, a fragment list and
 * a smelt view. These share one title, one toggle bar and a pair of detail panels. Init wires the
 * button and view callbacks and loads the detail prefab, which is instantiated twice as the main
 * panel and the compare panel. SwitchState only changes visibility and the title, so callers must
 * load the matching view's data afterwards. Data refreshes coming from outside are routed by
 * currentState, and Update raises a hit mask while a smelt or compose animation runs, then fires
 * CallbackAnimEnds once it ends.
 */
using System;
using System.Collections.Generic;
using proto_structs;
using UnityEngine;

/// <summary>
/// 装备库界面。
/// </summary>
public class EquipmentDialog : GUIDialog {
	
	/// <summary>
	/// Which sub-view is visible; currentState is changed only through SwitchState.
	/// </summary>
	public enum State
	{
		Equipment,
		Fragment,
		Smelt,
	}

	/// <summary>
	/// Where the dialog was opened from; this decides the starting state and what closing the smelt
	/// view does.
	/// </summary>
	public enum SourceType
	{
		FromSmith,
		FromGeneral,
	}
	
	/// <summary>
	/// One-shot callback that Update runs when the smelt or compose animation ends, then clears.
	/// </summary>
	public Action CallbackAnimEnds;

	public GameObject hitMask;
	/// <summary>
	/// The hit-mask visibility last applied, so Update acts only when it changes.
	/// </summary>
	private bool showHitMask;

	public UILabel labelTitle;
	public UIButton buttonClose;
	public Transform transToggles;
	public UIToggle toggleEquipment;
	public UIToggle toggleFragment;
	public EquipmentListView listView;
	public EquipmentSmeltView smeltView;
	public EquipmentFragmentView fragmentView;
	public Transform transDetailParent;
	public Transform transDetailCompareParent;
	private EquipmentDetail detailView;
	private EquipmentDetail detailCompareView;
	public UISprite spriteFragmentNotify;
	public GameObject goNPC;
	/// <summary>
	/// Id of the equipment being smelted; SetEquipmentListData keeps the previous id when it is
	/// passed null.
	/// </summary>
	private string currentID;
	private State currentState;
	
	private SourceType sourceType;
	private string sourceGeneralId;
	private bool isSmelting;

	public LoadTexture webSmallOffer;
	public UILabel lblSmallOfferTitle;
	public UILabel lblDiscountPercent;

	public void Init()
	{
		UILocalizer.LocalizeByName(transform);

		proxy = App.ProxyMgr.EquipmentProxy;
		offer_list = App.ProxyMgr.PaymentProxy.get_offer_list;

		UIEventListener.Get(buttonClose.gameObject).onClick = OnClose;
		UIEventListener.Get(toggleEquipment.gameObject).onClick = OnEquipment;
		UIEventListener.Get(toggleFragment.gameObject).onClick = OnFragment;

		Utils.SetToggleColor("toggleEquipment", toggleEquipment, toggleFragment);

		UIEventListener.Get(webSmallOffer.gameObject).onClick = OnSmallOfferClicked;
		goNPC.SetActive(true);

		listView.CallbackSelect = OnSelectEquipment;
		listView.Init();

		smeltView.CallbackSelectMaterial = OnSelectMaterial;
		smeltView.CallbackCompare = OnShowCompareEquipment;
		smeltView.Init();

		fragmentView.Init();

		// Both panels come from one prefab, but only the main panel is wired to open the smelt
		// view.
		App.ResMgr.Load<GameObject>("EquipmentDetail", delegate(GameObject prefab)
        {
			GameObject go = GameObject.Instantiate(prefab) as GameObject;
			detailView = go.GetComponent<EquipmentDetail>();
			Utils.AddChildAndReset(transDetailParent.gameObject, detailView.gameObject);
			detailView.CallbackSmelt = OnOpenSmelt;
			detailView.Init();
			detailView.gameObject.SetActive(false);

		    go = GameObject.Instantiate(prefab) as GameObject;
			detailCompareView = go.GetComponent<EquipmentDetail>();
			Utils.AddChildAndReset(transDetailCompareParent.gameObject, detailCompareView.gameObject);
			detailCompareView.Init();
			detailCompareView.gameObject.SetActive(false);
        }, delegate(string error)
        {
            // A failed load is raised as an exception, and both detail panels stay unset.
            throw new UnityException(error);
        });

		if (AppEnv.IsTriggerFTE)
		{
		    FTEMask.AddTrigger("EquipmentGotoSmelt", detailView.buttonSmelt.gameObject);
		}

		// The offer button stays hidden unless InitEquipSmallOffer finds a matching offer.
		Utils.SetActive(webSmallOffer.gameObject, false);
		InitEquipSmallOffer();
	}

	private void InitEquipSmallOffer()
	{
		webSmallOffer.spriteName = "offer_equip";

		// If several offers match the equipment offer type, the index and texts of the last one
		// are kept.
		for (var i = 0; i < offer_list.Count; i++)
		{
			if (offer_list[i].offerType == (uint)proto_structs.OfferType.OFFER_LEAVE_EQUIPMENT)
			{
				// OnSmallOfferClicked passes this list index to the gift package dialog.
				needGiftPackageOffer = i;
				Utils.SetActive(webSmallOffer.gameObject, true);
				lblSmallOfferTitle.text = DI18n.T(offer_list[i].giftName);
				lblDiscountPercent.text = "+" + offer_list[i].discount + "%";
			}
		}
	}

	/// <summary>
	/// 设置装备列表数据。
	/// </summary>
	public void SetEquipmentListData(string equipID = null)
	{
		switch (currentState)
		{
		case State.Equipment:
			listView.SetData();
			break;
		case State.Fragment:
			fragmentView.SetData();
			break;
		case State.Smelt:
		    // A null id keeps the id already chosen for smelting.
		    if (equipID != null)
		    {
		        currentID = equipID;
		    }
		    // While a smelt animation runs, the view plays its result effect instead of reloading
		    // at once.
		    if (smeltView.IsSmelting)
            {
                smeltView.PlaySmeltEffect(currentID);
            }
            else
            {
                smeltView.SetData(currentID);
            }
			break;
		}
		// The fragment notify badge is refreshed in every state.
		UpdateNotify();
	}

	/// <summary>
	/// 设置装备碎片列表数据。
	/// </summary>
	public void SetFragmentListData()
	{
		switch (currentState)
		{
		// Only the fragment view reacts here; its compose effect reloads the list when it
		// finishes.
		case State.Fragment:
			fragmentView.PlayComposeEffect();
			break;
		}
		UpdateNotify();
	}

	/// <summary>
	/// 更新装备的信息。
	/// </summary>
	public void SetInfoData(proto_structs.Equipment equipment)
	{
		switch (currentState)
		{
		case State.Equipment:
			listView.SetData();
			// The list reloads and the open detail panel shows the updated equipment.
			detailView.SetData(equipment, EquipmentDetail.ShowType.NoEquipCtrl, EquipmentDetail.BackGroundType.Two);
			break;
		case State.Fragment:
			break;
		case State.Smelt:
			// In the smelt view only the smelt state is refreshed, with false as its flag.
			smeltView.UpdateSmeltState(false);
			break;
		}
	}


	public void Dispose()
	{
		listView.Dispose();
		smeltView.Dispose();
		fragmentView.Dispose();
		detailView.Dispose();
		detailCompareView.Dispose();
	}

	void Update()
	{
		// The mask blocks input while either animation plays.
		bool show = smeltView.IsSmelting || fragmentView.IsComposing;
		if (show != showHitMask)
		{
			hitMask.SetActive(show);
			showHitMask = show;
			// Runs only when the mask goes from shown to hidden, and clearing the callback stops
			// it from running again.
			if (showHitMask == false && CallbackAnimEnds != null)
			{
				CallbackAnimEnds();
				CallbackAnimEnds = null;
			}
		}

	}

	private EquipmentProxy proxy;
	private List<proto_structs.Offer> offer_list;
	private int needGiftPackageOffer;
	private string tempGiftname = string.Empty;
	private string tempGiftDiscount = string.Empty;

	void OnClose(GameObject go)
	{
		// Closing the smelt view goes back to where it was opened from; in the other states it
		// closes the dialog.
		if (currentState == State.Smelt) {
			switch (sourceType) {
			case SourceType.FromSmith:
				SwitchState(State.Equipment);
				listView.SetData();
				break;
			case SourceType.FromGeneral:
				// After the dialog closes, the general view reopens on its equipment tab for the
				// stored general id.
				CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore, delegate {
					Tupple<string, string, string> tuple = new Tupple<string, string, string>();
					tuple.Item1 = "general_equipment";
					tuple.Item2 = sourceGeneralId;
					App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.GeneralView, tuple);
				});
				break;
			}
		} else {
			CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);
		}
		// New-item flags are saved on every close path, including the return to the list.
		proxy.SaveNewFlags();
	}

	void OnEquipment(GameObject go)
	{
		Utils.SetToggleColor("toggleEquipment", toggleEquipment, toggleFragment);
		SwitchState(State.Equipment);
		listView.SetData();
	}

	void OnFragment(GameObject go)
	{
		Utils.SetToggleColor("toggleFragment", toggleEquipment, toggleFragment);
		SwitchState(State.Fragment);
		fragmentView.SetData();
	}

	/// <summary>
	/// 切换界面状态。
	/// </summary>
	public void SwitchState(State state)
	{
		// Each state shows exactly one main view. Smelt also hides the toggles and shows the
		// detail panel beside the smelt view.
		switch (state)
		{
		case State.Equipment:
			transToggles.gameObject.SetActive(true);
			listView.gameObject.SetActive(true);
			detailView.gameObject.SetActive(false);
			fragmentView.gameObject.SetActive(false);
			smeltView.gameObject.SetActive(false);
			labelTitle.text = DI18n.T("button.equipment_library");
			break;
		case State.Fragment:
			transToggles.gameObject.SetActive(true);
			listView.gameObject.SetActive(false);
			detailView.gameObject.SetActive(false);
			fragmentView.gameObject.SetActive(true);
			smeltView.gameObject.SetActive(false);
			labelTitle.text = DI18n.T("button.equipment_pieces");
			break;
		case State.Smelt:
			transToggles.gameObject.SetActive(false);
			listView.gameObject.SetActive(false);
			detailView.gameObject.SetActive(true);
			fragmentView.gameObject.SetActive(false);
			smeltView.gameObject.SetActive(true);
			labelTitle.text = String.Empty;
			break;
		}

		// Set after the views change, so currentState matches what is on screen.
		currentState = state;
	}

	/// <summary>
	/// 设置来源
	/// </summary>
	/// <param name="source">锻造界面进入，武将界面进入等</param>
	public void SetSource(SourceType source)
	{
		sourceType = source;
		// Only the state changes here; FromGeneral enters Smelt without setting currentID or
		// loading smelt data.
		switch (source) {
			case SourceType.FromSmith:
				SwitchState(State.Equipment);
			break;
			case SourceType.FromGeneral:
				SwitchState(State.Smelt);
			break;
		}
	}

	public void SetSourceGeneralId(string generalId)
	{
		// Read only when the smelt view is closed with source FromGeneral.
		sourceGeneralId = generalId;
	}

	void OnSmallOfferClicked(GameObject go)
	{
		App.GUIMgr.OpenDialog(GUIDialogId.GiftPackageOffer, needGiftPackageOffer);
	}

	// Smith
	
	void OnSelectEquipment(proto_structs.Equipment equipment)
	{
		// A null selection hides the detail panel.
		if (equipment != null)
		{
			detailView.SetData(equipment, EquipmentDetail.ShowType.NoEquipCtrl, EquipmentDetail.BackGroundType.Two);
			detailView.gameObject.SetActive(true);
		}
		else
		{
			detailView.gameObject.SetActive(false);
		}
	}
	
	// Smelt
	
	void OnSelectMaterial(proto_structs.Equipment equipment, int aimLevel, bool mustRiseStar)
	{
		// The material preview shows the target level and whether a star rise is required.
		detailView.SetData(equipment, EquipmentDetail.ShowType.OnlyLock, EquipmentDetail.BackGroundType.Two, aimLevel, mustRiseStar);
		detailView.gameObject.SetActive(true);
	}
	
	void OnOpenSmelt(proto_structs.Equipment equipment)
	{
		// A null equipment is ignored and the state stays the same.
		if (equipment != null) 
		{
			currentID = equipment.id;
			SwitchState(State.Smelt);
			smeltView.SetData(currentID);
		}
	}

	void OnShowCompareEquipment(Equipment equipment, bool show)
    {
		// The compare panel is shown or hidden first and is filled only when shown.
		detailCompareView.gameObject.SetActive(show);
		if (show)
        {
			detailCompareView.SetData(equipment, EquipmentDetail.ShowType.OnlyLock, EquipmentDetail.BackGroundType.One);
		}
	}
	
	public void SetLuckyStoneCount(int count)
	{
		// Lucky stone updates are dropped outside the smelt state.
		if (currentState == State.Smelt)
		{
			smeltView.UpdateLuckyStoneCount(count);
		}
	}

	public void UpdateNotify()
	{
		// The badge follows the proxy's fragment notify check.
		bool visible = proxy.HasFragmentNotify();
		spriteFragmentNotify.gameObject.SetActive(visible);
	}
}
