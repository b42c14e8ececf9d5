using proto_structs;

/// <summary>
/// Opened with a coordinate, or [edit mode, Bookmark]: shows the place with its name to fill in;
/// OK closes.
/// </summary>
public class BookmarkEditMediator : Mediator<BookmarkEditView>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        object[] args = param as object[];
        Bookmark bookmark = args != null ? args[1] as Bookmark : BookmarkProxy.GenerateBookMark((Coord)param);
        View.SetTexts(DI18n.T("dialog.bookmark.edit.title"), string.Empty, DI18n.T("button.save"));
        View.lblCoord.text = "X:" + bookmark.coord.x + " Y:" + bookmark.coord.y;
        View.inputName.value = string.Empty;
        View.hdlOk = () => View.CloseSelf();
    }
}
