using System;
using System.Collections.Generic;
using UnityEngine;
using GDSKit;

/// <summary>
/// A super PVE tile's info: its name, coordinate and defenders' power, the drops it gives, the
/// attacks left today with the button that buys more, and share and bookmark buttons.
/// </summary>
public class MapSuperPVESpaceInfoView : CityInfoViewBase
{
    public UILabel lblName;
    public UILabel lblCoord;
    public UILabel lblPower;
    public UILabel lblAttackTimes;
    public UIGrid dropGrid;
    public UIButton btnBuyTimes;
    public UIButton btnShare;
    public UIButton btnBookMark;

    public Action hdlOnShareCoordClicked;
    public Action hdlBookMarkClick;
    public Action hdlBuySuperPveAttackTimes;

    public void Init()
    {
        UIEventListener.Get(btnBuyTimes.gameObject).onClick = go => hdlBuySuperPveAttackTimes();
        UIEventListener.Get(btnShare.gameObject).onClick = go => hdlOnShareCoordClicked();
        UIEventListener.Get(btnBookMark.gameObject).onClick = go => hdlBookMarkClick();
    }

    public void SetSuperPveData(string coord, string pveKey, ulong power, super_pve_configuration gds, List<DropItemVO> drops)
    {
        lblCoord.text = coord;
        lblName.text = DI18n.T("map." + pveKey + ".name");
        lblPower.text = power.ToString();
        ShowDrops(dropGrid, drops);
        SetAttackTimes(gds);
    }

    /// <summary>
    /// The attacks left on tiles of this level (the tile name ends in its level).
    /// </summary>
    public void SetAttackTimes(super_pve_configuration gds)
    {
        var left = App.ProxyMgr.PveProxy.SuperPveLeftAttackTimes;
        int times = 0;
        if (left != null)
        {
            foreach (var t in left.list)
            {
                if (gds.tile_name.EndsWith(t.lv.ToString()))
                {
                    times = t.times;
                }
            }
        }
        lblAttackTimes.text = times.ToString();
    }
}
