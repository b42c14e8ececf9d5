using UnityEngine;
using proto_structs;
using System.Collections.Generic;

/// <summary>
/// The menu of the full-map scene: one toggle a map layer (the SettingType names, which MapMediator
/// matches as strings), the coordinate of the tile last tapped, and a button back to the normal map.
/// The chosen layers live in ApplicationProxy.setting_list while the game runs and in PlayerPrefs
/// under prefs_key ('|' between names, "-" for none) across runs.
/// </summary>
public class FullMapMenu : ChromeIconsMenu
{
    public enum SettingType
    {
        capital,
        city,
        alliance,
        ownership,
        location,
    }

    public const string prefs_key = "FullMapShowSettings";

    public UIToggle toggleCapital;
    public UIToggle toggleCity;
    public UIToggle toggleAlliance;
    public UIToggle toggleOwnership;
    public UIToggle toggleLocation;
    public UILabel lblCoord;
    public UIButton btnBack;

    public UIToggle GetToggle(SettingType type)
    {
        switch (type)
        {
            case SettingType.capital: return toggleCapital;
            case SettingType.city: return toggleCity;
            case SettingType.alliance: return toggleAlliance;
            case SettingType.ownership: return toggleOwnership;
            default: return toggleLocation;
        }
    }

    public void UpdateCoordInfo(Coord c)
    {
        var dict = DI18n.GetCachedReplaceDic();
        dict.Add("x", c.x);
        dict.Add("y", c.y);
        lblCoord.text = DI18n.T("map.coord", dict);
    }

    /// <summary>
    /// Keeps the layers shown now for the next run.
    /// </summary>
    public void OnPrefsSettingSave()
    {
        List<string> settings = App.ProxyMgr.ApplicationProxy.setting_list;
        if (settings == null)
        {
            return;
        }
        PlayerPrefs.SetString(prefs_key, settings.Count == 0 ? "-" : string.Join("|", settings.ToArray()));
        PlayerPrefs.Save();
    }
}
