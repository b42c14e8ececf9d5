using System;
using UnityEngine;

/// <summary>
/// What the map tiles' info views share: the tile's name and coordinate, a line about who holds
/// it, and the share and bookmark buttons.
/// </summary>
public class MapTileInfoView : CityInfoViewBase
{
    public UILabel lblName;
    public UILabel lblCoord;
    public UILabel lblOwner;
    public UIButton btnShare;
    public UIButton btnBookMark;

    public Action hdlOnShareCoordClicked;
    public Action hdlBookMarkClick;

    public void Start()
    {
        UIEventListener.Get(btnShare.gameObject).onClick = go => hdlOnShareCoordClicked();
        UIEventListener.Get(btnBookMark.gameObject).onClick = go => hdlBookMarkClick();
    }

    public void SetTile(string name, string coord, string owner)
    {
        lblName.text = name;
        lblCoord.text = coord;
        lblOwner.text = owner ?? string.Empty;
    }
}
