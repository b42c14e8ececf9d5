using UnityEngine;
using proto_structs;

/// <summary>
/// The compass the main chrome shows on the world map: it gives the coordinate of the player's
/// city, and a tap on it moves the map there.
/// </summary>
public class HomeCompass : MonoBehaviour
{
    public UIPanel panel;
    public UILabel lblCoord;
    public UIButton btnGoHome;

    public void Init()
    {
        UIEventListener.Get(btnGoHome.gameObject).onClick = OnGoHomeClicked;
        Refresh();
    }

    public void Show()
    {
        panel.alpha = 1;
        Refresh();
    }

    public void Hide()
    {
        panel.alpha = 0;
    }

    public void Refresh()
    {
        var city = App.ProxyMgr.CityProxy.city;
        lblCoord.text = string.Format("X:{0}, Y:{1}", city.x, city.y);
    }

    void OnGoHomeClicked(GameObject go)
    {
        var city = App.ProxyMgr.CityProxy.city;
        App.ProxyMgr.MapProxy.MoveTo(new Coord((int)city.x, (int)city.y));
    }
}
