using UnityEngine;

/// <summary>
/// Shows the city's defence and its recovery, once a second; repair sends the city repair while the
/// city is damaged.
/// </summary>
public class CityDefenseMediator : Mediator<CityDefenseDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.SetTexts(DI18n.T("dialog.city_defense.title"), DI18n.T("dialog.city_defense.desc"), DI18n.T("button.repair"));
        View.hdlOk = () => ScreenRequests.SendEmpty(common.RequestId.H_REPAIRE_CITY);
        AddListener(EventId.HeartBeat, param1 => Refresh());
        AddListener(EventId.CityReceived, param1 => Refresh());
        Refresh();
    }

    void Refresh()
    {
        CityProxy city = App.ProxyMgr.CityProxy;
        int now = city.GetCityNowDefense();
        int max = city.GetCityMaxDefense();
        View.lblDefense.text = now + "/" + max;
        View.pgbDefense.value = max > 0 ? Mathf.Clamp01((float)now / max) : 0f;
        View.lblRecoverTime.text = TimeFormatter.FormatH2M2S2Colon(city.GetDefenseRecoverNeedTime());
        View.btnOk.isEnabled = city.IsCityDemaged();
    }
}
