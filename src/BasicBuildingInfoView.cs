using System;
using UnityEngine;

/// <summary>
/// The head of a building's info menu: its name, level and centre button, and for the fortress the
/// city defence left.
/// </summary>
public class BasicBuildingInfoView : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblLevel;
    public UIButton btnCenter;
    public UILabel lblCenter;
    public GameObject objCityDefense;
    public UILabel lblCityDefense;

    public Action hdlCenterBtnClicked;

    public void SetTexts(string name, string level, string centerName)
    {
        lblName.text = DI18n.T("building." + name + ".name");
        lblLevel.text = level;
        btnCenter.gameObject.SetActive(centerName != null);
        lblCenter.text = centerName ?? string.Empty;
        UIEventListener.Get(btnCenter.gameObject).onClick = go =>
        {
            if (hdlCenterBtnClicked != null)
            {
                hdlCenterBtnClicked();
            }
        };
        objCityDefense.SetActive(false);
    }

    public void ShowCityDefense()
    {
        objCityDefense.SetActive(true);
        UpdateCityDefense(true);
    }

    /// <summary>
    /// The defence is the city's current wall value against its maximum.
    /// </summary>
    public void UpdateCityDefense(bool force)
    {
        if (!force && !objCityDefense.activeSelf)
        {
            return;
        }
        var dict = DI18n.GetCachedReplaceDic();
        dict.Add("value", App.ProxyMgr.CityProxy.GetCityNowDefense());
        dict.Add("max", App.ProxyMgr.CityProxy.GetCityMaxDefense());
        lblCityDefense.text = DI18n.T("building.fortress.city_defense", dict);
    }
}
