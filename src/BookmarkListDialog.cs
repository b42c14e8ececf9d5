/// <summary>
/// The player's bookmarks of the map.
/// </summary>
public class BookmarkListDialog : PlainDialog
{
    public UIGrid bookmarkGrid;
}
