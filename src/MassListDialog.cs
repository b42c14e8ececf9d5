/*
 * Runs a rally dialog with two modes on one panel: a list of rallies read from
 * MarchProxy.MassMarchList, and a detail view of one rally with a row for each member. Both modes
 * drive a ListView through handlers that take a row from a pool or instantiate a template, and
 * return hidden rows to the pool. Every row ever created is also kept in a tracking list, so
 * coroutines can refresh the visible rows every half second and Dispose can release all of them.
 * Clicking a list row opens the detail view through InitInfo and SetInfoData; folding returns
 * through InitList and SetListData. Only one refresh coroutine is left running.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class MassListDialog : GUIDialog 
{
	// delegate
    public Action<proto_structs.MassMarchType> CallbackSwitchList;
    /// <summary>
    /// Invoked by the main button in detail mode; it must be assigned before that button is
    /// clicked.
    /// </summary>
    public Action CallbackMassFunction;

    /// <summary>
    /// These two are copied into each member row when the row is created, so reassigning them later
    /// does not reach rows that already exist.
    /// </summary>
    public Action<proto_structs.MassMarchMember> CallbackMassInfoCheck;
    public Action<proto_structs.MassMarchMember> CallbackMassInfoDetail;

	// private fields
	private bool showAttack;
    private MarchProxy marchProxy;

    /// <summary>
    /// True while the detail view is shown, false in list mode; exposed through ShowInfo.
    /// </summary>
    private bool showInfo;
	/// <summary>
	/// The rally shown in detail mode; SetInfoData(null) uses its id to fetch a fresh copy.
	/// </summary>
	private proto_structs.MarchInfo currentMarchInfo;

    /// <summary>
    /// One WaitForSeconds instance is shared by both refresh coroutines.
    /// </summary>
    private readonly WaitForSeconds UPDATE_DELAY = new WaitForSeconds(0.5f);
    private Coroutine listUpdateRoutine;
    private Coroutine infoUpdateRoutine;

    [Header ("Common")]
    public UILabel labelTitle;
    public UIToggle toggleAttack;
    public UIToggle toggleDefense;

    public UILabel labelNotice;
    public TooltipBtn buttonTooltip;

    public GameObject listPart;

    public ListView massItemListView;
    public MassListItem massItemTemplate;
    [Header ("List")]
    public float LIST_ITEM_HEIGHT = 240f;
    /// <summary>
    /// The pool holds hidden rows ready for reuse, while massItemList holds every row instantiated,
    /// whether active or pooled.
    /// </summary>
    private Queue<MassListItem> massItemPool = new Queue<MassListItem>();
    private List<MassListItem> massItemList = new List<MassListItem>();

    public GameObject infoPart;

    public MassListItem topMassItem;
    public UIButton buttonMass;

    public ListView infoItemListView;
    public MassInfoListItem infoItemTemplate;
    [Header ("Info")]
    public float INFO_ITEM_HEIGHT = 170f;
    private Queue<MassInfoListItem> infoItemPool = new Queue<MassInfoListItem>();
    private List<MassInfoListItem> infoItemList = new List<MassInfoListItem>();

    public UIButton buttonFold;

	public void Init ()
	{
        marchProxy = App.ProxyMgr.MarchProxy;

        // common
        labelTitle.text = DI18n.T("dialog.mass.title");

        toggleAttack.GetComponentInChildren<UILabel>().text = DI18n.T("dialog.mass.lable.mass");
        toggleDefense.GetComponentInChildren<UILabel>().text = DI18n.T("dialog.mass.lable.reinforce");

        buttonTooltip.msg = DI18n.T("hints.mass");

        UIEventListener.Get(toggleAttack.gameObject).onClick    = OnToggleAttackClick;
        UIEventListener.Get(toggleDefense.gameObject).onClick = OnToggleDefenseClick;
	}

    /// <summary>
    /// Switches the panel to list mode and reinstalls the ListView handlers; calling it again
    /// replaces the delegates but keeps the pool and the tracked rows.
    /// </summary>
    public void InitList()
    {
        showInfo = false;

        listPart.SetActive(true);
        infoPart.SetActive(false);

        massItemTemplate.gameObject.SetActive(false);
        // The count is read live from the proxy, so each ReloadData reflects the current rally
        // list.
        massItemListView.getItemCountHandler   = () => marchProxy.MassMarchList.Count;
        massItemListView.getItemHandler = delegate(int index) 
        {
            MassListItem massListItem = null;
            if (massItemPool.Count > 0)
            {
                massListItem = massItemPool.Dequeue();
            }
            else
            {
                GameObject go = (GameObject) Instantiate(massItemTemplate.gameObject);
                massListItem = go.GetComponent<MassListItem>();
                // New rows report clicks to OnSelect, which opens the detail view for that rally.
                massListItem.CallbackSelect = OnSelect;
                massListItem.Init();
                massItemList.Add(massListItem);
            }

            massListItem.gameObject.SetActive(true);
            return massListItem.gameObject;
        };
        massItemListView.getItemHeightHandler  = (int index) =>  LIST_ITEM_HEIGHT;
        // Returned rows are hidden and pooled but stay in massItemList; ListSlowUpdate skips them
        // because it checks activeSelf.
        massItemListView.returnItemHandler     = delegate(GameObject go, int index)
        {
            go.SetActive(false);
            MassListItem massListItem = go.GetComponent<MassListItem>();
            massItemPool.Enqueue(massListItem);
        };
        massItemListView.updateItemDataHandler = delegate(GameObject go, int index)
        {
            MassListItem massListItem = go.GetComponent<MassListItem>();
            // The view index maps directly into MassMarchList, so list order follows the proxy's
            // order.
            proto_structs.MarchInfo marchInfo = marchProxy.MassMarchList[index];
            massListItem.SetData(marchInfo);
        };
    }

    /// <summary>
    /// Switches to detail mode. The top item and the main button stay hidden until SetInfoData
    /// shows them for a specific rally.
    /// </summary>
    public void InitInfo()
    {
        showInfo = true;

        listPart.SetActive(false);
        infoPart.SetActive(true);

        topMassItem.Init();
        topMassItem.gameObject.SetActive(false);

        buttonMass.gameObject.SetActive(false);

        UIEventListener.Get(buttonMass.gameObject).onClick = OnMassFunctionClick;
        UIEventListener.Get(buttonFold.gameObject).onClick = OnFoldClick;

        infoItemTemplate.gameObject.SetActive(false);
        // The row count comes from currentMarchInfo, so SetInfoData must set it before ReloadData
        // asks for rows.
        infoItemListView.getItemCountHandler   = () => currentMarchInfo.massMarchInfo.memberList.Count;
        infoItemListView.getItemHandler = delegate (int index)
        {
            MassInfoListItem massInfoListItem = null;
            if (infoItemPool.Count > 0)
            {
                massInfoListItem = infoItemPool.Dequeue();
            }
            else
            {
                GameObject go = (GameObject) Instantiate(infoItemTemplate.gameObject);
                massInfoListItem           = go.GetComponent<MassInfoListItem>();
                massInfoListItem.CallbackCheck  = CallbackMassInfoCheck;
                massInfoListItem.CallbackDetail = CallbackMassInfoDetail;
                massInfoListItem.Init();
                infoItemList.Add(massInfoListItem);
            }

            massInfoListItem.gameObject.SetActive(true);
            return massInfoListItem.gameObject;
        };
        infoItemListView.getItemHeightHandler  = (int index) =>  INFO_ITEM_HEIGHT;
        infoItemListView.returnItemHandler     = delegate(GameObject go, int index)
        {
            go.SetActive(false);
            MassInfoListItem massInfoListItem = go.GetComponent<MassInfoListItem>();
            infoItemPool.Enqueue(massInfoListItem);
        };
        infoItemListView.updateItemDataHandler = delegate(GameObject go, int index)
        {
            MassInfoListItem massInfoListItem = go.GetComponent<MassInfoListItem>();
            proto_structs.MassMarchMember massMarchMember = currentMarchInfo.massMarchInfo.memberList[index];

            CityProxy cityProxy = App.ProxyMgr.CityProxy;
            // This is false only for an opponent's rally whose target sentry level fails the
            // MASS_SIMPLE_INFO check; own and allied rallies always show. The next line applies
            // the same rule for NOT_MASS_SIMPLE_INFO, and the row picks one of the two by member
            // status.
            bool showMassSimpleInfo    = !(MassUtils.IsOpponentMarch(currentMarchInfo) && !cityProxy.CheckMassDisplayLevel(currentMarchInfo.massMarchInfo.targetSentryLvl, CityProxy.MassDisplayOption.MASS_SIMPLE_INFO));
            bool showNotMassSimpleInfo = !(MassUtils.IsOpponentMarch(currentMarchInfo) && !cityProxy.CheckMassDisplayLevel(currentMarchInfo.massMarchInfo.targetSentryLvl, CityProxy.MassDisplayOption.NOT_MASS_SIMPLE_INFO));
            massInfoListItem.SetData(massMarchMember, currentMarchInfo, showMassSimpleInfo, showNotMassSimpleInfo);
        };
    }

    /// <summary>
    /// With rallies present, this reloads the view, stops both refresh routines and starts the list
    /// refresh. With none, it hides the view and shows a notice chosen by showAttack.
    /// </summary>
    public void SetListData()
    {
        if (marchProxy.MassMarchList.Count > 0)
        {
            labelNotice.gameObject.SetActive(false);
            massItemListView.gameObject.SetActive(true);

            massItemListView.ReloadData();

            StopSlowUpdate(ref infoUpdateRoutine);
            StopSlowUpdate(ref listUpdateRoutine);
            listUpdateRoutine = StartCoroutine(ListSlowUpdate());
        }
        else
        {
            massItemListView.gameObject.SetActive(false);
            labelNotice.gameObject.SetActive(true);

            labelNotice.text = showAttack ? DI18n.T("dialog.mass.lable.mass_nothing") : DI18n.T("dialog.mass.lable.reinforce_nothing");
        }
    }

    public void SetInfoData(proto_structs.MarchInfo marchInfo)
    {
        // A non-null argument replaces the shown rally. Null means refresh the current one by id,
        // which requires an earlier call to have set it.
        if (marchInfo != null)
        {
            currentMarchInfo = marchInfo;
        }
        else
        {
            currentMarchInfo = marchProxy.GetMassMarchInfo(currentMarchInfo.id);
            // The rally is no longer in the proxy, so the dialog falls back to list mode instead
            // of showing stale data.
            if (currentMarchInfo == null)
            {
                OnFoldClick(null);
                return;
            }

        }

        buttonMass.gameObject.SetActive(true);
        topMassItem.gameObject.SetActive(true);
        topMassItem.SetData(currentMarchInfo);

        // The button is reset to enabled and white before the switch, because only some statuses
        // disable it; without the reset, a greyed button would stay greyed after the status
        // changed.
        buttonMass.isEnabled = true;
        buttonMass.title.color = Utils.ParseColorStr("FFFFFF");
        buttonMass.gameObject.SetActive(true);
        UILabel buttonMassLabel = buttonMass.GetComponentInChildren<UILabel>();

        MassStatus massStatus = MassUtils.GetMassStatus(currentMarchInfo);
        // The label follows the local player's role and phase in the rally. Member_March,
        // Member_Wait and all Defender cases also disable the button and grey it. A status not
        // listed keeps the label's previous text.
        switch (massStatus)
        {
            case MassStatus.Attacker_Wait:
                buttonMassLabel.text = DI18n.T("button.dismiss");
                break;
            case MassStatus.Attacker_March:
                buttonMassLabel.text = DI18n.T("button.marching");
                break;
            case MassStatus.Attacker_Battle:
                buttonMassLabel.text = DI18n.T("button.fighting");
                break;

            case MassStatus.Member_March:
            case MassStatus.Member_Wait:
                buttonMassLabel.text = DI18n.T("button.joinmass");
                buttonMass.isEnabled = false;
                buttonMass.title.color = Utils.ParseColorStr("979797FF");
                break;
            case MassStatus.Member_MassMarch:
                buttonMassLabel.text = DI18n.T("button.marching");
                break;
            case MassStatus.Member_Battle:
                buttonMassLabel.text = DI18n.T("button.fighting");
                break;

            case MassStatus.Defender_Wait:
            case MassStatus.Defender_March:
            case MassStatus.Defender_Battle:
                buttonMassLabel.text = DI18n.T("button.reinforcement");
                buttonMass.isEnabled = false;
                buttonMass.title.color = Utils.ParseColorStr("979797FF");
                break;

            case MassStatus.Helper_Wait:
            case MassStatus.Helper_March:
            case MassStatus.Helper_Battle:
                buttonMassLabel.text = DI18n.T("button.reinforcement");
                break;

            case MassStatus.Audience_CanJoin:
                buttonMassLabel.text = DI18n.T("button.joinmass");
                break;
            case MassStatus.Audience_March:
                buttonMassLabel.text = DI18n.T("button.marching");
                break;
            case MassStatus.Audience_Battle:
                buttonMassLabel.text = DI18n.T("button.fighting");
                break;

            case MassStatus.Recall:
                buttonMassLabel.text = DI18n.T("button.marching");
                break;
        }

        // The rows are rebound before the refresh routine is swapped, so the first tick updates
        // the new data.
        infoItemListView.ReloadData();

        StopSlowUpdate(ref listUpdateRoutine);
        StopSlowUpdate(ref infoUpdateRoutine);
        infoUpdateRoutine = StartCoroutine(InfoSlowUpdate());
    }

    /// <summary>
    /// Stops both routines, unhooks the buttons, and disposes every row ever created, including
    /// pooled ones, through the tracking lists.
    /// </summary>
    public void Dispose ()
	{
        StopSlowUpdate(ref listUpdateRoutine);
        StopSlowUpdate(ref infoUpdateRoutine);

        // List
        UIEventListener.Get(toggleAttack.gameObject).onClick    = null;
        UIEventListener.Get(toggleDefense.gameObject).onClick = null;

        // Info
        UIEventListener.Get(buttonMass.gameObject).onClick = null;
        UIEventListener.Get(buttonFold.gameObject).onClick = null;

        for (int i = 0; i < massItemList.Count; ++i)
        {
            MassListItem massListItem = massItemList[i];
            massListItem.Dispose();
        }
        massItemList.Clear();

        for (int i = 0; i < infoItemList.Count; ++i)
        {
            MassInfoListItem massInfoListItem = infoItemList[i];
            massInfoListItem.Dispose();
        }
        infoItemList.Clear();
	}

    /// <summary>
    /// The routine is passed by ref so the caller's field is set to null, which turns a second stop
    /// into a no-op.
    /// </summary>
    private void StopSlowUpdate(ref Coroutine routine)
    {
        if (routine != null)
        {
            StopCoroutine(routine);
            routine = null;
        }
    }

    // Mono
    private IEnumerator ListSlowUpdate()
    {
        while (true)
        {
            for (int i = 0; i < massItemList.Count; ++i)
            {
                MassListItem item = massItemList[i];
                if (item.gameObject.activeSelf)
                {
                    item.UpdateProgress();
                }
            }
            yield return UPDATE_DELAY;
        }
    }

    /// <summary>
    /// Same loop as ListSlowUpdate for detail mode, and it also refreshes the top rally row.
    /// </summary>
    private IEnumerator InfoSlowUpdate()
    {
        while (true)
        {
            topMassItem.UpdateProgress();

            for (int i = 0; i < infoItemList.Count; ++i)
            {
                MassInfoListItem item = infoItemList[i];
                if (item.gameObject.activeSelf)
                {
                    item.UpdateProgress();
                }
            }
            yield return UPDATE_DELAY;
        }
    }

    // Getter Setter
    public bool ShowInfo
    {
        get { return showInfo; }
    }

    public proto_structs.MarchInfo CurrentMarchInfo
    {
        get { return currentMarchInfo; }
    }

    /// <summary>
    /// Sets the toggle state and colors without going through the click handlers, so it neither
    /// reloads the list nor invokes CallbackSwitchList; a type that is neither attack nor defense
    /// leaves both toggles off.
    /// </summary>
    public void SelectMassType(proto_structs.MassMarchType massType)
    {
        showAttack = massType == proto_structs.MassMarchType.MASS_MARCH_TYPE_ATTACK;
        toggleAttack.value = (massType == proto_structs.MassMarchType.MASS_MARCH_TYPE_ATTACK);
        toggleDefense.value = (massType == proto_structs.MassMarchType.MASS_MARCH_TYPE_DEFENSE);

        if (showAttack)
        {
            Utils.SetToggleColor("toggleAttack", toggleAttack, toggleDefense);
        }
        else
        {
            Utils.SetToggleColor("toggleDefense", toggleAttack, toggleDefense);
        }
    }

    // Event
    private void OnMassFunctionClick(GameObject go)
    {
        CallbackMassFunction();
    }

    /// <summary>
    /// A list row click switches to detail mode for that rally.
    /// </summary>
    private void OnSelect(proto_structs.MarchInfo marchInfo)
    {
        InitInfo();
        SetInfoData(marchInfo);
    }

    /// <summary>
    /// Also called with null from SetInfoData when the shown rally disappears.
    /// </summary>
    private void OnFoldClick(GameObject go)
    {
        InitList();
        SetListData();
    }

    /// <summary>
    /// Only switches to list mode and reports the type through CallbackSwitchList; the list
    /// contents are not reloaded here.
    /// </summary>
    private void OnToggleAttackClick(GameObject go)
    {
        showAttack = true;
        InitList();
        Utils.SetToggleColor("toggleAttack", toggleAttack, toggleDefense);

        CallbackSwitchList(proto_structs.MassMarchType.MASS_MARCH_TYPE_ATTACK);
    }

    private void OnToggleDefenseClick(GameObject go)
    {
        showAttack = false;
        InitList();
        Utils.SetToggleColor("toggleDefense", toggleAttack, toggleDefense);

        CallbackSwitchList(proto_structs.MassMarchType.MASS_MARCH_TYPE_DEFENSE);
    }
}
