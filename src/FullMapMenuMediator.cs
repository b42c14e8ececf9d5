using System;
using System.Collections.Generic;
using UnityEngine;
using proto_structs;

/// <summary>
/// Joins the full-map menu to the layer settings: a toggle changes ApplicationProxy.setting_list
/// and posts OnFullMapShowSettingUpdate with it; a new map target updates the coordinate; the back
/// button takes the map back to the near view. The map guides' triggers are the legend (its first
/// layer) and the back button.
/// </summary>
public class FullMapMenuMediator : Mediator<FullMapMenu>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        AddListener(EventId.OnFullMapShowSettingUpdate, OnSettingUpdate);
        AddListener(EventId.OnChangeFullMapTarget, OnChangeTarget);

        foreach (FullMapMenu.SettingType type in Enum.GetValues(typeof(FullMapMenu.SettingType)))
        {
            FullMapMenu.SettingType t = type;
            UIToggle toggle = View.GetToggle(t);
            EventDelegate.Add(toggle.onChange, () => OnToggle(t, UIToggle.current.value));
        }
        UIEventListener.Get(View.btnBack.gameObject).onClick = go =>
        {
            View.OnPrefsSettingSave();
            // Back at the tile the full map was opened over; the near map's return restores the
            // chrome.
            if (MapView.Current != null)
            {
                MapView.Current.SwithToLod0ByCoord(App.GUIMgr.MainChrome.mapMenu.currentCoord);
            }
        };
        if (App.ProxyMgr.ApplicationProxy.setting_list != null)
        {
            OnSettingUpdate(App.ProxyMgr.ApplicationProxy.setting_list);
        }
        // The first target was posted before the menu stood: the tile the full map opened over.
        View.UpdateCoordInfo(App.GUIMgr.MainChrome.mapMenu.currentCoord);
        // The map guides point at the layers' legend and go back to the near map by the button.
        FTEMask.AddTrigger(FTETriggerDefine.MapGuideIllustration, View.toggleCapital.gameObject);
        FTEMask.AddTrigger(FTETriggerDefine.MoveCityMapGoBtn, View.btnBack.gameObject);
    }

    void OnToggle(FullMapMenu.SettingType type, bool on)
    {
        List<string> settings = App.ProxyMgr.ApplicationProxy.setting_list;
        if (settings == null)
        {
            settings = new List<string>();
            App.ProxyMgr.ApplicationProxy.setting_list = settings;
        }
        string name = type.ToString();
        if (on == settings.Contains(name))
        {
            return;
        }
        if (on)
        {
            settings.Add(name);
        }
        else
        {
            settings.Remove(name);
        }
        App.EventMgr.Post(EventId.OnFullMapShowSettingUpdate, settings);
    }

    void OnSettingUpdate(object param)
    {
        List<string> settings = param as List<string>;
        if (settings == null)
        {
            return;
        }
        App.ProxyMgr.ApplicationProxy.setting_list = settings;
        foreach (FullMapMenu.SettingType type in Enum.GetValues(typeof(FullMapMenu.SettingType)))
        {
            View.GetToggle(type).value = settings.Contains(type.ToString());
        }
    }

    void OnChangeTarget(object param)
    {
        if (param is Coord)
        {
            View.UpdateCoordInfo((Coord)param);
        }
    }
}
