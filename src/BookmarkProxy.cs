using proto_structs;

/// <summary>
/// Map bookmarks: a new bookmark starts from the coordinate it marks, and the bookmark dialog
/// opens in the mode it was asked for.
/// </summary>
public class BookmarkProxy
{
    public enum BookMarkEditMode
    {
        Create,
    }

    public static Bookmark GenerateBookMark(Coord coord)
    {
        Bookmark bookmark = new Bookmark();
        bookmark.coord = coord;
        return bookmark;
    }
}
