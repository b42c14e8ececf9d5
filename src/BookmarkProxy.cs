using System.Collections.Generic;
using common;
using proto_structs;

/// <summary>
/// The player's map bookmarks as the server keeps them: the list comes when asked for
/// (BookmarksReceived), a new bookmark is kept with the id the server gives it (BookmarkAdded), and
/// a deleted one goes once the server has dropped it (BookmarkRemoved). A new bookmark starts from
/// the coordinate it marks, a favourite with no name yet, and the bookmark dialog opens in the mode
/// it was asked for.
/// </summary>
public class BookmarkProxy : Proxy
{
    public enum BookMarkEditMode
    {
        Create,
    }

    public List<Bookmark> bookmarks = new List<Bookmark>();

    public override void DoInit()
    {
        App.SocketMgr.AddListener(ResponseId.BOOKMARK_LIST, OnBookmarkList);
        App.SocketMgr.AddListener(ResponseId.BOOKMARK, OnBookmark);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(ResponseId.BOOKMARK_LIST, OnBookmarkList);
        App.SocketMgr.RmListener(ResponseId.BOOKMARK, OnBookmark);
    }

    public static Bookmark GenerateBookMark(Coord coord)
    {
        Bookmark bookmark = new Bookmark();
        bookmark.coord = coord;
        bookmark.name = string.Empty;
        bookmark.category = BookmarkCategory.FAVOR;
        return bookmark;
    }

    public void RequestList()
    {
        ScreenRequests.SendEmpty(RequestId.H_GET_BOOKMARK_LIST);
    }

    public void Create(Bookmark bookmark)
    {
        RqCreateBookmark rq = RequestVO.Create<RqCreateBookmark>();
        rq.bookmark = bookmark;
        App.SocketMgr.SendProto(RequestId.H_CREATE_BOOKMARK, rq.rqData.seqNum, rq, true);
    }

    public void Delete(Bookmark bookmark)
    {
        RqDeleteBookmark rq = RequestVO.Create<RqDeleteBookmark>();
        rq.id = bookmark.id;
        App.SocketMgr.SendProto(RequestId.H_DELETE_BOOKMARK, rq.rqData.seqNum, rq, true, () =>
        {
            bookmarks.RemoveAll(kept => kept.id == bookmark.id);
            App.EventMgr.Post(EventId.BookmarkRemoved, null);
        });
    }

    /// <summary>
    /// The bookmarks of one category, in the order they were made.
    /// </summary>
    public List<Bookmark> GetBookmarks(BookmarkCategory category)
    {
        return bookmarks.FindAll(b => b.category == category);
    }

    private void OnBookmarkList(object param)
    {
        bookmarks = new List<Bookmark>(((RpBookmarkList)param).bookmarks);
        App.EventMgr.Post(EventId.BookmarksReceived, null);
    }

    private void OnBookmark(object param)
    {
        bookmarks.Add(((RpBookmark)param).bookmark);
        App.EventMgr.Post(EventId.BookmarkAdded, null);
    }
}
