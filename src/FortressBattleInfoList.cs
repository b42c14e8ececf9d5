/*
 * Shows one camp's units in a recycled list with a title of the camp name and unit count. Items
 * come from the shared object pool. Each visible item's DoUpdate is chained into updateDelegate
 * when spawned and removed when recycled, so DoUpdate ticks only rows on screen. Init must be
 * called before SetData.
 */
using GDSKit;
using proto_structs;
using System;
using UnityEngine;

public class FortressBattleInfoList : MonoBehaviour
{
    public FortressBattleDialog viewRef;

    public ListView lsvPlayers;
    public FortressBattleListItem pfbListItem;
    public UILabel lblCampName;

    private FFortressCamp vo;
    private Color campColor = Color.white;
    /// <summary>
    /// Starts as an empty lambda, so invoking it is valid even when no rows are attached.
    /// </summary>
    private Action updateDelegate = () => { };

    public void OnOpen()
    {
        lblCampName.text = string.Empty;
    }

    public void Init(Color campColor)
    {
        this.campColor = campColor;
        lblCampName.color = campColor;

        lsvPlayers.getItemHandler = (idx) =>
        {
            GameObject go = App.GameObjectPool.SpawnGo(pfbListItem.gameObject, null);
            go.SetActive(true);
            updateDelegate += go.GetComponent<FortressBattleListItem>().DoUpdate;
            return go;
        };
        lsvPlayers.returnItemHandler = (go, idx) =>
        {
            updateDelegate -= go.GetComponent<FortressBattleListItem>().DoUpdate;
            go.SetActive(false);
            App.GameObjectPool.RecycleGo(pfbListItem.name, go);
        };
        lsvPlayers.getItemCountHandler = () =>
        {
            return vo != null ? vo.units.Count : 0;
        };
        lsvPlayers.getItemHeightHandler = (idx) =>
        {
            return pfbListItem.Height;
        };
        lsvPlayers.updateItemDataHandler = (go, idx) =>
        {
            FortressBattleListItem behav = go.GetComponent<FortressBattleListItem>();
            Utils.AssertNotNull(behav);
            behav.SetData(
                vo.units[idx],
                vo.campType,
                campColor,
                viewRef.colorSelf,
                viewRef.colorCommonText,
                viewRef.colorPlayerPower);
        };
    }

    /// <summary>
    /// Reloads the list from the new camp data. A null camp shows just the name, while data appends
    /// the unit count, for example "Camp(3)".
    /// </summary>
    public void SetData(CampType camp, FFortressCamp campData)
    {
        this.vo = campData;
        lsvPlayers.ReloadData();
        if (campData == null)
        {
            lblCampName.text = CampName(camp);
        }
        else
        {
            lblCampName.text = CampName(camp) + "(" + this.vo.units.Count + ")";
        }
    }

    public void DoUpdate()
    {
        updateDelegate();
    }

    private string CampName(CampType camp)
    {
        return DI18n.T("common.camp" + ((int)camp).ToString());
    }
}
