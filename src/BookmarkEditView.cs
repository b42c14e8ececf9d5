/// <summary>
/// Saving a place of the map as a bookmark: its coordinate, the name to give it and the category
/// to keep it under (favourite, friend or enemy, one of the three toggles on).
/// </summary>
public class BookmarkEditView : PlainDialog
{
    public UILabel lblCoord;
    public UIInput inputName;
    public UIToggle toggleFavor;
    public UIToggle toggleFriend;
    public UIToggle toggleEnemy;
}
