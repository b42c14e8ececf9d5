using System;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// An alliance building on the map: its type and alliance, coordinate, endurance against its
/// limit, the march time to it and whether it is a stronghold; buttons to share and bookmark it
/// and to see the troops in it and its pool.
/// </summary>
public class MapTerritoryView : CityInfoViewBase
{
    public UILabel lblName;
    public UILabel lblAlliance;
    public UILabel lblCoord;
    public UILabel lblEndurance;
    public UILabel lblMarchTime;
    public UIProgressBar pgbEndurance;
    public UIButton btnShare;
    public UIButton btnBookMark;
    public UIButton btnViewArmy;
    public UIButton btnViewArmyPool;

    public Action shareHandler;
    public Action hdlBookMarkClicked;
    public Action hdlClickViewArmy;
    public Action hdlClickViewArmyPool;

    [NonSerialized]
    public bool is_strong_hold;

    private AllianceTerritory _data;

    public void Start()
    {
        UIEventListener.Get(btnShare.gameObject).onClick = go => shareHandler();
        UIEventListener.Get(btnBookMark.gameObject).onClick = go => hdlBookMarkClicked();
        UIEventListener.Get(btnViewArmy.gameObject).onClick = go => hdlClickViewArmy();
        UIEventListener.Get(btnViewArmyPool.gameObject).onClick = go => hdlClickViewArmyPool();
    }

    public void SetData(AllianceTerritory data, string allianceTag)
    {
        _data = data;
        is_strong_hold = data.stronghold != null;
        lblName.text = DI18n.T("alliance_building." + data.type + ".name");
        lblAlliance.text = string.IsNullOrEmpty(allianceTag) ? string.Empty : "[" + allianceTag + "]";
        lblCoord.text = "X:" + data.x + " Y:" + data.y;
        HeartBeat();
    }

    public void RefreshMenu(List<CityInfoMenu.CityInfoMenuItemInfo> menus)
    {
        SetMenuItemInfos(menus);
    }

    /// <summary>
    /// The army buttons show for the buildings of the player's own alliance.
    /// </summary>
    public void RefreshArmyInfo()
    {
        bool own = _data != null && App.ProxyMgr.AllianceProxy.IsSameAlliance(_data.aid);
        btnViewArmy.gameObject.SetActive(own);
        btnViewArmyPool.gameObject.SetActive(own && is_strong_hold);
    }

    public void SetMarchTime(string time)
    {
        lblMarchTime.text = time;
    }

    public void HeartBeat()
    {
        if (_data == null)
        {
            return;
        }
        GDSKit.alliance_building cfg = GDSKit.alliance_building.HasInstance(_data.type) ? GDSKit.alliance_building.GetInstance(_data.type) : null;
        int limit = cfg != null ? cfg.endure_limit : 0;
        lblEndurance.text = _data.endurance + "/" + limit;
        pgbEndurance.value = limit > 0 ? Mathf.Clamp01((float)_data.endurance / limit) : 0f;
    }
}
