/*
 * Map chrome with typed X/Y fields for moving the camera to a coordinate, going home and changing
 * the home coordinate. All of these go through GetCoord.
 */
using System;
using UnityEngine;
using proto_structs;

// Chrome for the Map
public class MapChromeT : Chrome
{
    [SerializeField]
    public UIInput inpCoordX, inpCoordY, inpJobIdx;
    [SerializeField]
    public UILabel lblJobDesc, lblJobCount;

    public MapChromeT() {
    }

    public override void InitChrome() {
        // The type is set before base.InitChrome runs, so that call sees MainChrome.
        this.type = Chrome.ChromeType.MainChrome;
        base.InitChrome();
    }

    /// <summary>
    /// Returns true only when both fields hold integers. If parsing fails, c still holds zeros or a
    /// partial value, and callers ignore it.
    /// </summary>
    bool GetCoord(out Coord c) {
        int cx = 0;
        int cy = 0;

        bool opResult = false;
        if (int.TryParse(inpCoordX.value, out cx) && int.TryParse(inpCoordY.value, out cy)) {
            opResult = true;
        }
        c = new Coord(cx, cy);

        return opResult;
    }

    public void SetCoord(Coord c) {
        inpCoordX.value = c.x + "";
        inpCoordY.value = c.y + "";
    }

    public void OnBtnGoClicked() {
        Coord c;
        if (GetCoord(out c)) {
            MapView.Current.MoveTo(c);
        }
    }

    public void OnBtnAttackClicked() {
        Coord c;
        if (GetCoord(out c)) {
        }
    }

    public void OnBtnHomeClicked() {
        MapView.Current.MoveTo(App.ProxyMgr.CityProxy.city.Coord());
    }

    public void OnBtnSetHomeClicked() {
		Coord c;
		if (GetCoord(out c)) {
            // Changes only the locally held city coordinate. Convert.ToUInt16 throws
            // OverflowException for values below 0 or above 65535.
            App.ProxyMgr.CityProxy.city.x = Convert.ToUInt16(c.x);
            App.ProxyMgr.CityProxy.city.y = Convert.ToUInt16(c.y);
        }
    }

    public void OnBtnCheckJobClicked() {
    }
}
