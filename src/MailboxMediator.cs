/*
 * Drives the mail list view from MailProxy. OnOpen wires the view's handlers and event listeners,
 * then Reload discards the paged cache and fetches the first page. Each later page request appends
 * to _mailList and gives the view the whole list built up so far. Arrivals, deletions and
 * delete-all go through Reload, while a read event only refreshes the rows in place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lists the player's mails page by page from MailProxy; a tap opens the mail, edit mode deletes
/// the ticked ones, and the list reloads when mails arrive or go.
/// </summary>
public class MailboxMediator : Mediator<MailboxView>
{
    /// <summary>
    /// Holds the pages fetched so far; null means the next request starts again from the first
    /// page.
    /// </summary>
    private MailList _mailList;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.readHandler = ReadMail;
        View.requestNewMailHandler = RequestNewMails;
        View.prepare2deleteHandler = go =>
        {
            MailVo vo = go.GetComponentInParent<MailItem>().VO;
            // The toggle's value after the click decides whether the mail joins or leaves the
            // ticked set; adding the same mail twice keeps a single entry.
            if (go.GetComponent<UIToggle>().value)
                View.prepare2Delete.Add(vo);
            else
                View.prepare2Delete.Remove(vo);
            View.UpdateDeleteButton();
        };
        UIEventListener.Get(View.btnEdit.gameObject).onClick = go => SwitchEdit();
        UIEventListener.Get(View.btnDelete.gameObject).onClick = go => DeleteMails();
        UIEventListener.Get(View.btnDeleteAll.gameObject).onClick = go =>
            App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, new Tupple<string, Action>(DI18n.T("popup.delete_all_mails"), () =>
            {
                App.ProxyMgr.MailProxy.DeleteAllByType(proto_structs.MailCategory.MAIL_CATEGORY_MAILS);
                // The list is reloaded at once after the whole mail category is deleted.
                Reload();
            }));
        AddListener(EventId.MailsReceived, param1 => Reload());
        AddListener(EventId.MailDeleted, param1 => Reload());
        AddListener(EventId.MailReaded, param1 => View.UpdateList());

        View.Init();
        Reload();
    }

    void Reload()
    {
        _mailList = null;
        RequestNewMails();
    }

    void RequestNewMails()
    {
        if (_mailList == null)
            _mailList = new MailList();
        // A totalPage of -1 lets the request through before the page count is known; otherwise,
        // e.g. with currentPage 2 and totalPage 3 page 3 is fetched, and once currentPage reaches
        // 3 nothing more is fetched.
        if (_mailList.totalPage == -1 || _mailList.currentPage < _mailList.totalPage)
        {
            var ret = App.ProxyMgr.MailProxy.SelectTotalMessageByTypeAndPage(proto_structs.MailCategory.MAIL_CATEGORY_MAILS, _mailList.currentPage + 1);
            _mailList.AddData(ret);
            // The page counter moves on only after the data is added, and totalPage is taken from
            // the latest reply.
            _mailList.currentPage++;
            _mailList.totalPage = ret.totalPage;
            View.SetData(_mailList.GetMailList());
        }
    }

    void SwitchEdit()
    {
        // Every case except entering edit mode with mails present falls to the else branch, so a
        // tap while editing, or with no mails, leaves edit mode and drops the ticks.
        if (View.curState == MailboxViewState.EDIT_OUT && View.mails.Count > 0)
        {
            View.curState = MailboxViewState.EDIT_IN;
            View.PlayOpenEditAnim();
        }
        else
        {
            View.curState = MailboxViewState.EDIT_OUT;
            View.prepare2Delete.Clear();
            View.CloseEdit();
        }
    }

    void DeleteMails()
    {
        var ids = new List<string>();
        foreach (MailVo vo in View.prepare2Delete)
        {
            ids.Add(vo.id);
        }
        App.ProxyMgr.MailProxy.BulkDeleteMails(ids.ToArray());
        // This is called while in edit mode, so it takes the else branch: it leaves edit mode and
        // clears the ticked set.
        SwitchEdit();
    }

    void ReadMail(GameObject go)
    {
        MailVo vo = go.GetComponent<MailItem>().VO;
        // The mail is marked read before its dialog opens.
        App.ProxyMgr.MailProxy.BulkReadMails(new List<MailVo>() { vo });
        App.GUIMgr.OpenDialog(GUIDialogId.Mail, vo);
    }
}
