using System.Collections.Generic;
using proto_structs;
using UnityEngine;
using Xunit;

/// <summary>
/// The world map jobs in the city the game logs into against the server stand-in: the map and its
/// tiles, bookmarks, marches, PvE and the battle scenes.
/// </summary>
public class MapJobTests : IClassFixture<GameAgainstServerFixture>, System.IDisposable
{
    private readonly GameAgainstServerFixture mGame;
    private readonly List<string> mErrors = new List<string>();

    public MapJobTests(GameAgainstServerFixture game)
    {
        mGame = game;
        Application.logMessageReceived += OnLog;
    }

    private void OnLog(string condition, string stackTrace, LogType type)
    {
        if (type != LogType.Log && type != LogType.Warning)
            mErrors.Add(type + ": " + condition + "\n" + stackTrace);
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        Assert.True(mErrors.Count == 0, string.Join("\n", mErrors));
    }

    private static T Dialog<T>(GUIDialogId id) where T : Component
    {
        NetTests.RunUntil(() => App.GUIMgr.GetDialog(id) != null && App.GUIMgr.GetDialog(id).dialog != null, 5);
        GUIMgr.GUIDialogItem item = App.GUIMgr.GetDialog(id);
        return item == null ? null : item.dialog.GetComponent<T>();
    }

    private static void Tap(GameObject go)
    {
        EngineHost.Tap(go);
        EngineHost.RunFor(0.5f);
    }

    private static List<T> Rows<T>(UIGrid grid) where T : Component
    {
        var rows = new List<T>();
        foreach (T row in grid.GetComponentsInChildren<T>())
            rows.Add(row);
        return rows;
    }

    private static Transform Menu(string name)
    {
        return App.GUIMgr.MainChrome.transform.Find(name + "(Clone)");
    }

    /// <summary>
    /// The world map opens from the city's map button at the player's city, whose tile a tap opens
    /// the info of.
    /// </summary>
    [Fact]
    public void TheMapOpensAtTheCityWhoseTileATapShows()
    {
        try
        {
            Tap(Menu("MapMenu").Find("btnSwitchSceneMap").gameObject);
            Assert.True(NetTests.RunUntil(() => MapView.Current != null && MapView.Current.GetComponentInChildren<MapTileShellCity>() != null, 10));
            EngineHost.RunFor(1f);
            Assert.Equal(App.ProxyMgr.CityProxy.city.Coord(), MapView.Current.At);

            Tap(MapView.Current.GetComponentInChildren<MapTileShellCity>().gameObject);
            MapCityInfoView info = App.GUIMgr.MainChrome.GetComponentInChildren<MapCityInfoView>();
            Assert.NotNull(info);
            Assert.Equal("X:" + mGame.Player.city.x + " Y:" + mGame.Player.city.y, info.lblCoord.text);
            App.GUIMgr.MainChrome.CloseCityInfoView();
        }
        finally
        {
            if (App.SceneMgr.IsInMapScene)
            {
                GameUtils.SwitchToCityScene();
                NetTests.RunUntil(() => App.SceneMgr.IsInCityScene, 10);
                EngineHost.RunFor(1f);
            }
        }
    }

    /// <summary>
    /// A bookmark made in the bookmark dialog under a category is kept by the server and listed
    /// under that category's tab only; deleted from the list, it goes from the server too.
    /// </summary>
    [Fact]
    public void ABookmarkIsKeptUnderItsCategoryListedAndDeleted()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.BookmarkEdit, new object[] { BookmarkProxy.BookMarkEditMode.Create, BookmarkProxy.GenerateBookMark(new Coord(120, 130)) });
        BookmarkEditView edit = Dialog<BookmarkEditView>(GUIDialogId.BookmarkEdit);
        EngineHost.RunFor(0.5f);
        edit.inputName.value = "Mine";
        Tap(edit.toggleEnemy.gameObject);
        Tap(edit.btnOk.gameObject);
        Assert.True(NetTests.RunUntil(() => mGame.Player.bookmarks.bookmarks.Count == 1, 5));
        Assert.Equal(BookmarkCategory.ENEMY, mGame.Player.bookmarks.bookmarks[0].category);

        App.GUIMgr.OpenDialog(GUIDialogId.BookMarkList, new Coord(0, 0));
        BookmarkListDialog list = Dialog<BookmarkListDialog>(GUIDialogId.BookMarkList);
        EngineHost.RunFor(1f);
        List<BookMarkListItem> tabs = Rows<BookMarkListItem>(list.categoryGrid);
        Assert.Equal("dialog.bookmark.category.enemy(1)", tabs[2].lblName.text);
        Assert.Empty(Rows<BookmarkItem>(list.bookmarkGrid));
        Tap(tabs[2].tglButton.gameObject);
        BookmarkItem row = Assert.Single(Rows<BookmarkItem>(list.bookmarkGrid));
        Assert.Equal("Mine", row.lblName.text);
        Assert.Equal("X:120 Y:130", row.lblCoord.text);

        Tap(row.btnDelete.gameObject);
        Assert.True(NetTests.RunUntil(() => Rows<BookmarkItem>(list.bookmarkGrid).Count == 0, 5));
        Assert.Empty(mGame.Player.bookmarks.bookmarks);
        Assert.Equal("dialog.bookmark.category.enemy(0)", tabs[2].lblName.text);
        App.GUIMgr.CloseDialog(GUIDialogId.BookMarkList);
        EngineHost.RunFor(0.5f);
    }
}
