/*
 * Lists the members of a mass battle for one side at a time, with the two side headers acting as
 * tabs. Init binds the virtualized list's callbacks to a row pool and to currentMassList. SetData
 * fills both headers, hooks their clicks and selects the attacker tab. Each tab click swaps
 * currentMassList and reloads the rows.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleReportMassListView : GUIView {
    public Vector3 attackWinLosePos;
    public Vector3 defenseWinLosePos;
    public Color colCoord;
    public BattleReportMassSideItem attackerSideItem;
    public BattleReportMassSideItem defenderSideItem;
    public BattleReportMassListItem itemTemplate;
    /// <summary>
    /// Every row is given this fixed height.
    /// </summary>
    public float LIST_ITEM_HEIGHT = 400;
    public ListView listView;
    private BattleReportCoord coordItem = null;

    /// <summary>
    /// The tab currently shown; rows receive this value as their side, so rows on the defense tab
    /// are drawn mirrored.
    /// </summary>
    private bool selectAttack = false;
    private List<proto_structs.MassMarchMember> attackMassList;
    private List<proto_structs.MassMarchMember> defenseMassList;
    private List<proto_structs.MassMarchMember> currentMassList;
    private Queue<BattleReportMassListItem> itemPool = new Queue<BattleReportMassListItem>();
    private List<BattleReportMassListItem> itemList = new List<BattleReportMassListItem>();

    public void Init() {
        itemTemplate.gameObject.SetActive(false);
        // The count reads currentMassList, so the selected side's list must be non-null whenever
        // the list reloads.
        listView.getItemCountHandler = delegate() {
            return currentMassList.Count;
        };
        // Rows are reused from the pool when possible; new ones are cloned from the hidden
        // template and initialized once.
        listView.getItemHandler = delegate(int index) {
            BattleReportMassListItem item = null;
            if (itemPool.Count > 0) {
                item = itemPool.Dequeue();
            } else {
                GameObject go = GameObject.Instantiate(itemTemplate.gameObject) as GameObject;
                item = go.GetComponent<BattleReportMassListItem>();
                item.Init();
                itemList.Add(item);
            }
            item.gameObject.SetActive(true);
            return item.gameObject;
        };
        listView.getItemHeightHandler = delegate(int index) {
            return LIST_ITEM_HEIGHT;
        };
        listView.returnItemHandler = delegate(GameObject go, int index) {
            go.SetActive(false);
            BattleReportMassListItem item = go.GetComponent<BattleReportMassListItem>();
            itemPool.Enqueue(item);
        };
        listView.updateItemDataHandler = delegate(GameObject go, int index) {
            BattleReportMassListItem item = go.GetComponent<BattleReportMassListItem>();
            proto_structs.MassMarchMember massMember = currentMassList[index];
            item.SetData(massMember, selectAttack);
        };
    }

    public void SetData(BattleReportSideInfo attackerInfo, BattleReportSideInfo defenderInfo, bool isWin, List<proto_structs.MassMarchMember> attackMassList, List<proto_structs.MassMarchMember> defenseMassList, GameObject coordModel) {
        this.attackMassList = attackMassList;
        this.defenseMassList = defenseMassList;

        // isAttack only colors the headers: the attacker header gets it as isMe, and the defender
        // header gets its negation.
        bool isAttack = BattleReport.IsAttacker(attackerInfo.playerId, attackMassList);

        // A null or an empty list counts as no mass, which hides that header's mass label.
        bool hasAttackMass = attackMassList != null && attackMassList.Count > 0;
        bool hasDefenseMass = defenseMassList != null && defenseMassList.Count > 0;
        attackerSideItem.SetData(attackerInfo, hasAttackMass, isAttack);
        defenderSideItem.SetData(defenderInfo, hasDefenseMass, !isAttack);

        // Assigning onClick rather than adding to it keeps repeated SetData calls from stacking
        // handlers.
        UIEventListener.Get(attackerSideItem.gameObject).onClick = OnSideItemClicked;
        UIEventListener.Get(defenderSideItem.gameObject).onClick = OnSideItemClicked;
        // Calling the handler directly opens the view on the attacker tab.
        OnSideItemClicked(attackerSideItem.gameObject);
    }

    public void Dispose() {
        foreach (BattleReportMassListItem item in itemPool) {
            item.Dispose();
        }
        itemPool.Clear();

        foreach (BattleReportMassListItem item in itemList) {
            item.Dispose();
        }
        itemList.Clear();

        attackMassList = null;
    }

    private void OnSideItemClicked(GameObject go) {
        // Any clicked object other than the attacker header selects the defense side.
        selectAttack = go.GetComponent<BattleReportMassSideItem>() == attackerSideItem;
        attackerSideItem.SetSelected(selectAttack);
        defenderSideItem.SetSelected(!selectAttack);
        // The rows are rebuilt from the newly chosen list, and each row gets the matching side.
        currentMassList = selectAttack ? attackMassList : defenseMassList;
        listView.ReloadData();
        listView.ResetPosition();
    }

}
