using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Opened with the map's current coordinate: asks for the player's bookmarks and shows those of the
/// category tab on (favourites first), each tab counting its own; going to a bookmark closes the
/// list and brings the map over its place, deleting one asks the server to drop it. OK closes.
/// </summary>
public class BookmarkListMediator : Mediator<BookmarkListDialog>
{
    private BookmarkCategory mCategory = BookmarkCategory.FAVOR;
    private List<BookMarkListItem> mTabs;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        AddListener(EventId.BookmarksReceived, OnBookmarksChanged);
        AddListener(EventId.BookmarkAdded, OnBookmarksChanged);
        AddListener(EventId.BookmarkRemoved, OnBookmarksChanged);
        View.SetTexts(DI18n.T("dialog.bookmark.list.title"), string.Empty, DI18n.T("button.confirm"));
        View.hdlOk = () => View.CloseSelf();

        BookmarkCategory[] categories = (BookmarkCategory[])System.Enum.GetValues(typeof(BookmarkCategory));
        mTabs = UIGridItems.Fill<BookMarkListItem>(View.categoryGrid, "BookMarkListItem", categories.Length);
        for (int i = 0; i < categories.Length; i++)
        {
            BookMarkListItemData data = new BookMarkListItemData();
            data.name = DI18n.T("dialog.bookmark.category." + categories[i].ToString().ToLower());
            data.identify = (int)categories[i];
            mTabs[i].SetData(data);
            mTabs[i].tglChangeHandler = OnCategorySelected;
        }
        mTabs[0].tglButton.value = true;
        Refresh();
        App.ProxyMgr.BookmarkProxy.RequestList();
    }

    private void OnCategorySelected(int category)
    {
        mCategory = (BookmarkCategory)category;
        Refresh();
    }

    private void OnBookmarksChanged(object param)
    {
        Refresh();
    }

    private void Refresh()
    {
        BookmarkProxy proxy = App.ProxyMgr.BookmarkProxy;
        for (int i = 0; i < mTabs.Count; i++)
        {
            mTabs[i].SetNum(proxy.GetBookmarks((BookmarkCategory)(i + 1)).Count);
        }
        List<Bookmark> shown = proxy.GetBookmarks(mCategory);
        List<BookmarkItem> rows = UIGridItems.Fill<BookmarkItem>(View.bookmarkGrid, "BookmarkItem", shown.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].SetData(shown[i], GoTo, proxy.Delete);
        }
    }

    private void GoTo(Bookmark bookmark)
    {
        View.CloseSelf();
        if (MapView.Current != null)
        {
            MapView.Current.GoTo(bookmark.coord);
        }
    }
}
