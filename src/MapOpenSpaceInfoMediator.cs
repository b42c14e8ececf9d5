/*
 * Handles the menu for an empty map tile. On open it stores the tile's coordinate in c and fills
 * the view. Each button handler closes the info view and acts on c: relocating the city, sharing
 * or bookmarking the spot, or starting an alliance building or flag there. When the mediator is
 * removed, it clears the map highlight at c.
 */
using System;
using proto_structs;
using UnityEngine;

public class MapOpenSpaceInfoMediator :  Mediator<MapOpenSpaceInfoView>
{
    public Coord c;
    private bool isSlowDown;

    public override void OnRegister()
    {
        base.OnRegister();
        this.View.hdlRelocateClicked = OnRelocateClicked;
        this.View.hdlOnShareCoordClicked = OnShareCoordClicked;
        // This handler passes the bare coordinate to the bookmark dialog, while hdlBookMarkClick
        // opens it in Create mode with a generated bookmark.
        View.hdlBookmarkHandler = delegate
        {
            App.GUIMgr.MainChrome.CloseCityInfoView();
            App.GUIMgr.OpenDialog(GUIDialogId.BookmarkEdit, c);
        };

        View.hdlBookMarkClick = delegate
        {
            App.GUIMgr.MainChrome.CloseCityInfoView();
            Bookmark bookmark = BookmarkProxy.GenerateBookMark(this.c);
            App.GUIMgr.OpenDialog(GUIDialogId.BookmarkEdit, new object[] { BookmarkProxy.BookMarkEditMode.Create, bookmark }, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
        };

        View.hdlBuildTerritoryBuild = OnClickTerritoryBuild;
        View.hdlBuildTerritoryFlag = OnClickTerritoryFlag;
    }

    public override void OnOpen(object param)
    {
        object[] paramArray = param as object[];
        // Element 1 of the parameter array holds the tile.
        MapTileVO vo = (MapTileVO)paramArray[1];
        c = vo.coord;
        this.View.SetData(vo);
        this.isSlowDown = vo.IsSlowDown();
    }

    public override void OnRemove()
    {
        base.OnRemove();
        if (MapView.Current)
        {
            MapView.Current.HideHighlight(this.c);
        }
    }

    private void OnRelocateClicked()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();

        Tupple<string, Coord> tp = new Tupple<string, Coord>();
        // The tuple pairs the build kind "playerCity" with the target coordinate for the
        // BaseStartBuild listeners.
        tp.Item1 = "playerCity";
        tp.Item2 = c;
        App.EventMgr.Post(EventId.BaseStartBuild, tp);
    }

    private void OnShareCoordClicked()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();

        ChatShareInfo info = new ChatShareInfo();
        // Same packing as in the city-war menu: (12, 34) gives 120034.
        info.shareId = (c.x * 10000 + c.y).ToString();
        info.shareDesc = string.Empty;
        App.GUIMgr.OpenDialog(GUIDialogId.ChatShareDialog, new Tupple<ChatMsgType, ChatShareInfo>(ChatMsgType.SHARE_COORD, info));
    }

    private void OnClickTerritoryBuild()
    {
        // Alliance membership and permission are checked again at click time; if either fails, the
        // click does nothing.
        if (App.ProxyMgr.AllianceProxy.HasAlliance() && App.ProxyMgr.AllianceProxy.isPlayerHasPurView(AlliancePurview.build_territory_build))
        {
            App.GUIMgr.MainChrome.OpenEventMenu(new System.Object[] { GUIViewId.AllianceView, null, false, AllianceFuncMenuId.Territory });
            // Stores c in the territory proxy as the position to build at.
            App.ProxyMgr.AllianceTerritoryProxy.buildBuildingPos = c;
            App.GUIMgr.MainChrome.CloseCityInfoView();
        }
    }

    private void OnClickTerritoryFlag()
    {
        if (App.ProxyMgr.AllianceProxy.HasAlliance() && App.ProxyMgr.AllianceProxy.isPlayerHasPurView(AlliancePurview.build_territory_flag))
        {
            Tupple<string, Coord> tp = new Tupple<string, Coord>();
            tp.Item1 = "flag";
            tp.Item2 = c;
            App.EventMgr.Post(EventId.AllianceTerritoryStartBuild, tp);
            App.GUIMgr.MainChrome.CloseCityInfoView();
        }
    }
}
