/*
 * Shows the dialog for when the bookmark limit is reached. The mediator calls Init when the dialog
 * opens, which fills the localized texts and wires both buttons. Cancel only closes the dialog.
 * Confirm closes it and then opens the bookmark list.
 */
using UnityEngine;

public class BookMarkFailDialog : GUIDialog
{
    public UILabel lbTitle;
    public GameObject btnConfirm;
    public GameObject btnCancel;
    public UILabel lbBtnConfirm;
    public UILabel lbBtnCancel;
    public UILabel lbInfo;

    public void Init() 
    {
        lbTitle.text = DI18n.T("dialog.bookmark.limit.title");
        lbInfo.text = DI18n.T("dialog.bookmark.limit.desc");
        lbBtnConfirm.text = DI18n.T("button.manage_bookmark");
        lbBtnCancel.text = DI18n.T("button.cancel");
        UIEventListener.Get(btnCancel).onClick = OnCnancelClick;
        UIEventListener.Get(btnConfirm).onClick = OnConfirmClick;
    }

    private void OnCnancelClick(GameObject go)
    {
        CloseSelf(GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly, null);
    }

    private void OnConfirmClick(GameObject go)
    {
        CloseSelf(GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly, null);
        // The list opens only while a map view exists, and it receives that view's At value as its
        // open parameter.
        if (MapView.Current)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.BookMarkList, MapView.Current.At, null, null, 
                GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
        }
    }
}

public class BookMarkFailMediator : Mediator<BookMarkFailDialog>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.Init();
    }
}
