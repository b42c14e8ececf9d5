using proto_structs;

/// <summary>
/// Opened with a coordinate, or [edit mode, Bookmark]: shows the place with the name to fill in and
/// its category; OK asks the server to keep the bookmark under the name typed and the category on,
/// and closes.
/// </summary>
public class BookmarkEditMediator : Mediator<BookmarkEditView>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        object[] args = param as object[];
        Bookmark bookmark = args != null ? args[1] as Bookmark : BookmarkProxy.GenerateBookMark((Coord)param);
        // The toggles in the order of the categories' values, from FAVOR (1) on.
        UIToggle[] toggles = { View.toggleFavor, View.toggleFriend, View.toggleEnemy };
        View.SetTexts(DI18n.T("dialog.bookmark.edit.title"), string.Empty, DI18n.T("button.save"));
        View.lblCoord.text = "X:" + bookmark.coord.x + " Y:" + bookmark.coord.y;
        View.inputName.value = bookmark.name;
        toggles[(int)bookmark.category - 1].value = true;
        View.hdlOk = () =>
        {
            bookmark.name = View.inputName.value;
            for (int i = 0; i < toggles.Length; i++)
            {
                if (toggles[i].value)
                {
                    bookmark.category = (BookmarkCategory)(i + 1);
                }
            }
            App.ProxyMgr.BookmarkProxy.Create(bookmark);
            View.CloseSelf();
        };
    }
}
