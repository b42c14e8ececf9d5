using System;
using System.Collections;
using proto_structs;

/// <summary>
/// What the mediators of the map tiles' info views share: the tile's coordinate, the march team
/// picked on the console (raised when the view opens, lowered when it goes), a march of that team
/// to the tile, and sharing and bookmarking the tile.
/// </summary>
public class MapTileInfoMediator<T> : Mediator<T> where T : GUIView
{
    protected Coord mCoord;
    protected MarchTeam mTeam;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        AddListener(EventId.MarchTeamSelected, OnMarchTeamSelected);
    }

    public override void OnRemove()
    {
        base.OnRemove();
        App.EventMgr.Post(EventId.LowerMarchTeamNavMenu, null);
        App.EventMgr.Post(EventId.CloseAllSubMenus, null);
        if (MapView.Current != null)
        {
            MapView.Current.HideHighlight(mCoord);
        }
    }

    protected void OpenSquadMenu()
    {
        mTeam = App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
        var request = new ConsoleMenuMediator.RaiseMarchTeamNavMenuRequest();
        request.needShowTween = true;
        request.getDefaultPositionHandler = () => mTeam == null ? -1 : (int)mTeam.position;
        request.resumeHandler = ResumeTeam();
        App.EventMgr.Post(EventId.RaiseMarchTeamNavMenu, request);
    }

    IEnumerator ResumeTeam()
    {
        mTeam = App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
        yield break;
    }

    void OnMarchTeamSelected(object param)
    {
        var tuple = param as Tupple<uint, bool>;
        mTeam = tuple.Item2 ? App.ProxyMgr.MarchTeamProxy.GetTeamAtPos(tuple.Item1) : null;
    }

    /// <summary>
    /// Sends the picked team to the tile with the march request given; without a team, or when
    /// the team may not march, nothing is sent.
    /// </summary>
    protected void SendMarch(Action<Coord, Coord, string, MarchStartPositionType> request)
    {
        if (mTeam == null)
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("toaster.no_team_selected"));
            return;
        }
        if (!App.ProxyMgr.MarchTeamProxy.CanMarchWithConfirmation(mTeam))
        {
            return;
        }
        App.GUIMgr.MainChrome.CloseCityInfoView();
        MarchStartPositionType startType;
        Coord start;
        App.ProxyMgr.MarchProxy.GetMarchStartInfo(mTeam, out startType, out start);
        request(start, mCoord, mTeam.marchTeamId, startType);
        mTeam = null;
    }

    protected void ShareCoord()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        ChatShareInfo info = new ChatShareInfo();
        info.shareId = (mCoord.x * 10000 + mCoord.y).ToString();
        info.shareDesc = string.Empty;
        App.GUIMgr.OpenDialog(GUIDialogId.ChatShareDialog, new Tupple<ChatMsgType, ChatShareInfo>(ChatMsgType.SHARE_COORD, info));
    }

    protected void Bookmark()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        App.GUIMgr.OpenDialog(GUIDialogId.BookmarkEdit, new object[] { BookmarkProxy.BookMarkEditMode.Create, BookmarkProxy.GenerateBookMark(mCoord) }, null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
    }

    protected static string CoordText(Coord c)
    {
        return "X:" + c.x + " Y:" + c.y;
    }
}
