/// <summary>
/// The player's bookmarks of the map: a tab for each category with its count, and the bookmarks of
/// the tab on, each with a button going to it and one deleting it.
/// </summary>
public class BookmarkListDialog : PlainDialog
{
    public UIGrid categoryGrid;
    public UIGrid bookmarkGrid;
}
