/*
 * Shows troop information in two panels. ArmyOverviewItem is one row for choosing how many of a
 * troop type to transport: a slider and plus/minus buttons share one count, and each change is
 * reported to the parent transport dialog. MilitaryOverviewDialog shows troop totals and a list of
 * troops through a ListView. Rows come from a pool and are filled by index from its troops list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using proto_structs;

public class ArmyOverviewItem : MonoBehaviour
{
    public LoadTexture texTroop;
    public GameObject troopItemParent;
    public TroopItem troopItemTemplate;
    public UISlider UISlider;
    public UILabel lblValue;
    public UIButton btnAdd;
    public UIButton btnSub;
    [HideInInspector]
    private int index;

    [HideInInspector]
    public long maxLoad = 0;
    private TroopItem mTroopItem;

    private TroopVO mVO;

    //当前用于运输的士兵数量
    private long cntBeforeChange;
    public AllianceTransporSoldierDialog parentDialog;

    /// <summary>
    /// maxLoad is the smaller of the parent's transport cap and the troops not assigned to teams.
    /// For example, a cap of 500 with 300 owned and 100 in teams gives 200.
    /// </summary>
    public void SetData(TroopVO vo,long choseCnt,int ind)
    {
        cntBeforeChange = choseCnt;
        maxLoad = parentDialog.maxTransCnt;
        mVO = vo;
        texTroop.spriteName = vo.textureName;
        index = ind;
        if (mTroopItem == null)
        {
            GameObject go = Utils.AddPrefab(troopItemTemplate.gameObject, troopItemParent, Vector3.zero);
            mTroopItem = go.GetComponent<TroopItem>();
        }
        mTroopItem.SetData(vo.troopName, vo.troopLevel);
        maxLoad = (long)(maxLoad > (long)(vo.ownCount - vo.inTeamCount) ? (long)(vo.ownCount - vo.inTeamCount) : maxLoad);
        lblValue.text = choseCnt.ToString();

        if (this.cntBeforeChange == 0)
        {
            UISlider.value = 0;
        }
        else
        {
            // The slider stores a fraction of maxLoad, so choosing 50 of 200 sets it to 0.25.
            UISlider.value = (float)cntBeforeChange / (float)maxLoad;
        }
        EventDelegate.Add(UISlider.onChange, OnValueChangeAction);
        EventDelegate.Add(btnAdd.onClick, OnAddCount);
        EventDelegate.Add(btnSub.onClick, OnMinusCount);

        this.btnAdd.GetComponent<UILongPressButton>().OnLongPress = OnLongClickAdd;
        this.btnSub.GetComponent<UILongPressButton>().OnLongPress = OnLongClickMinus;
    }

    private void OnValueChangeAction()
    {        
        // Converts the fraction back to a count and truncates it: 0.25 × 200 gives 50.
        float value = UISlider.value * maxLoad;
        long res = (long)value;
        lblValue.text = res.ToString();
        parentDialog.OnSliderValueChanged(res, index);
        
        //到0和从0开始，时间需要变化
        if(cntBeforeChange == 0 || res == 0)
        {
            parentDialog.ChangeTimeAction();
        }

        cntBeforeChange = res;
    }

    /// <summary>
    /// Lowers the count by one, not below 0, and reports it. A time change is triggered when the
    /// count drops to zero or was already zero. The slider is moved to match.
    /// </summary>
    public void OnMinusCount()
    {
        long tempCnt = cntBeforeChange;
        cntBeforeChange = (long)Mathf.Max(--cntBeforeChange, 0);

        parentDialog.OnSliderValueChanged(this.cntBeforeChange,this.index);

        if (--tempCnt <= 0)
        {
            parentDialog.ChangeTimeAction();
        }

        if (cntBeforeChange == 0)
        {
            UISlider.value = 0;
        }
        else
        {
            UISlider.value = (float)cntBeforeChange / (float)this.maxLoad;
        }

    }

    /// <summary>
    /// Raises the count by one, up to maxLoad. A time change is triggered only when the count
    /// leaves zero.
    /// </summary>
    public void OnAddCount()
    {
        long tempCnt = cntBeforeChange;

        cntBeforeChange = (long)Mathf.Min(++cntBeforeChange, this.maxLoad);

        parentDialog.OnSliderValueChanged(this.cntBeforeChange, this.index);

        if(tempCnt <= 0)
        {
            parentDialog.ChangeTimeAction();
        }

        UISlider.value = cntBeforeChange == 0 ? 0 : (float)cntBeforeChange / (float)this.maxLoad;
    }

    /// <summary>
    /// The long-press handler only steps while the press flag is true.
    /// </summary>
    public void OnLongClickAdd(bool isPressed)
    {
        if (isPressed)
            OnAddCount();
    }

    public void OnLongClickMinus(bool isPressed)
    {
        if (isPressed)
            OnMinusCount();
    }
}

/// <summary>
/// Lists troop types with fixed-height rows. The ListView asks through handlers for the count, the
/// height, and a row object to create, return or fill.
/// </summary>
public class MilitaryOverviewDialog : GUIDialog
{
    public UILabel lblTitle;
    public UILabel lblOverviewTitle;
    public UILabel lblTotal;
    public UILabel lblInTeam;
    public UILabel lblTrainBtn;
    public UILabel lblInTeamCol;
    public UILabel lblOwnCol;
    public ListView troopList;
    public GameObject troopOverviewItem;

    public UILabel totalTroop;

    public UILabel inTeamTroop;

    public UIButton btnTrain;

    public List<TroopVO> troops = new List<TroopVO>();

    /// <summary>
    /// Rows handed back by the ListView are kept inactive here and reused before any new instance
    /// is made.
    /// </summary>
    private Queue<GameObject> mPool = new Queue<GameObject>();

    //Item的高度
    private int mItemHeight = 112;

    //活动状态的Overview Item
    private List<TroopOverviewItem> mActiveItems = new List<TroopOverviewItem>();

    public void Init()
    {
        this.InitStaticLabels();
        InitListView();

    }

    /// <summary>
    /// Replaces the backing list and reloads, so the ListView asks for rows again against the new
    /// count.
    /// </summary>
    public void SetData(List<TroopVO> list, string totalTroopStr, string inTeamTroopStr)
    {
        this.troops.Clear();
        troops.AddRange(list);
        troopList.ReloadData();

        this.totalTroop.text = totalTroopStr;
        this.inTeamTroop.text = inTeamTroopStr;
    }

    private void InitStaticLabels()
    {
        this.lblTitle.text = DI18n.T("dialog.troop_stats.title");
        this.lblOverviewTitle.text = DI18n.T("dialog.troop_stats.overview");
        this.lblTotal.text = DI18n.T("dialog.troop_stats.total");
        this.lblInTeam.text = DI18n.T("dialog.troop_stats.in_legion");
        this.lblTrainBtn.text = DI18n.T("button.training");
        this.lblInTeamCol.text = DI18n.T("dialog.troop_stats.in_legion");
        this.lblOwnCol.text = DI18n.T("dialog.troop_own");
    }

    private void InitListView()
    {
        this.troopList.getItemHandler = this.GetItem;
        this.troopList.returnItemHandler = this.ReturnItem;
        this.troopList.getItemCountHandler = this.GetItemCount;
        this.troopList.getItemHeightHandler = this.GetItemHeight;
        this.troopList.updateItemDataHandler = this.UpdateItemData;
               
    }

    /// <summary>
    /// Reuses a pooled row when one exists, otherwise clones the prefab. The row is activated and
    /// tracked as active either way.
    /// </summary>
    private GameObject GetItem(int index)
    {
        GameObject res = null;
        if (mPool.Count > 0)
        {
            res = mPool.Dequeue();
        }
        else
        {
            res = Instantiate(this.troopOverviewItem) as GameObject;
        }
        res.SetActive(true);
        mActiveItems.Add(res.GetComponent<TroopOverviewItem>());
        return res;
    }

    /// <summary>
    /// Deactivates the row, returns it to the pool and stops tracking it.
    /// </summary>
    private void ReturnItem(GameObject item, int index)
    {
        item.SetActive(false);
        mPool.Enqueue(item);
        TroopOverviewItem baseItem = item.GetComponent<TroopOverviewItem>();
        mActiveItems.Remove(baseItem);
    }

    private int GetItemCount()
    {
        if (this.troops != null)
            return this.troops.Count;
        return 0;
    }

    /// <summary>
    /// Every row has the same height, 112.
    /// </summary>
    private float GetItemHeight(int index)
    {
        return mItemHeight;
    }

    /// <summary>
    /// Fills a row with the troop at the ListView's index; the index must be below the troops
    /// count.
    /// </summary>
    private void UpdateItemData(GameObject item, int index)
    {
        TroopOverviewItem itemComp = item.GetComponent<TroopOverviewItem>();
        itemComp.SetData(this.troops[index]);   
    }

}
