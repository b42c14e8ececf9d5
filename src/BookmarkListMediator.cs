/// <summary>
/// Opened with the map's current coordinate: asks for the player's bookmarks; OK closes.
/// </summary>
public class BookmarkListMediator : Mediator<BookmarkListDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.SetTexts(DI18n.T("dialog.bookmark.list.title"), string.Empty, DI18n.T("button.confirm"));
        View.hdlOk = () => View.CloseSelf();
        ScreenRequests.SendEmpty(common.RequestId.H_GET_BOOKMARK_LIST);
    }
}
