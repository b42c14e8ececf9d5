/*
 * Coordinate label used in battle reports: shows "(x, y)" and passes the stored coordinate to
 * `onClickHandler` when the label or its collider widget is tapped.
 */
using UnityEngine;
using System;

public class BattleReportCoord : MonoBehaviour
{
    public UILabel lblCoord;
    public UIWidget colWidget;
    public Action<Coord> onClickHandler;

    Coord _coord;
    
    /// <summary>
    /// Click listeners are attached only in `Start`, so a clone reacts to taps only once Unity has
    /// started it. A tap before any `SetData` passes the default coordinate.
    /// </summary>
    void Start( ) {
        UIEventListener.Get(lblCoord.gameObject).onClick = OnCoordClick;
        UIEventListener.Get (this.colWidget.gameObject).onClick = this.OnCoordClick;
    }

    public void SetData(Coord coord, Color col)
    {
        SetData(coord);
        lblCoord.color = col;
    }
    public void SetData(Coord coord )
    {
        _coord = coord;
        lblCoord.text =  "("+coord.x+", "+coord.y+")";
    }

    public void SetFontSize(bool isBig )
    {
        // Big uses size 36, normal uses 30.
        lblCoord.fontSize = isBig ? 36 : 30;
    }
    

    void OnCoordClick(GameObject obj) {
        if(onClickHandler != null)
            onClickHandler(_coord);
    }

    /// <summary>
    /// Clones the prefab under the given anchor and marks its `GUIAnchor` dirty so the layout is
    /// recomputed. It installs the same map-navigation click action that `ArtilleryDefenderItem`
    /// builds; the returned widget still needs `SetData`.
    /// </summary>
    public static BattleReportCoord CreateCoord(GameObject coordModel, Transform coordAnchor)
    {
        GameObject coordObj = UnityEngine.Object.Instantiate(coordModel as GameObject) as GameObject;
        BattleReportCoord battleReportCoord = coordObj.GetComponent<BattleReportCoord>();
        coordObj.SetActive(true);
        Utils.AddChildAndReset(coordAnchor.gameObject,coordObj.gameObject);
        battleReportCoord.GetComponent<GUIAnchor>().SetDirty();
        battleReportCoord.onClickHandler = c =>
        {
            if(!App.GUIMgr.MainChrome.consoleMenu.Folded)
                App.GUIMgr.MainChrome.consoleMenu.OnExpandClick ();
            App.GUIMgr.CloseAllDialogs();
            App.GUIMgr.MainChrome.ResumeFromHide ();
            App.ProxyMgr.MapProxy.MoveTo (c);
        };
        return battleReportCoord;
    }
}
