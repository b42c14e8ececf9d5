/// <summary>
/// Saving a place of the map as a bookmark: its coordinate and the name to give it.
/// </summary>
public class BookmarkEditView : PlainDialog
{
    public UILabel lblCoord;
    public UIInput inputName;
}
