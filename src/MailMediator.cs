using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows one mail (a MailVo) and sends what its buttons ask of MailProxy: delete it, claim its
/// attachments, or answer its sender in a new mail. A mail whose content (its attachments) is not
/// loaded yet asks MailProxy for it; a mail with attachments is shown once the content is there.
/// A reply closes the mail and opens the new mail to its sender under its subject.
/// </summary>
public class MailMediator : Mediator<MailDialog>
{
    private MailVo _vo;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        _vo = param as MailVo;
        View.Init();
        if (_vo.MailContent == null)
        {
            App.ProxyMgr.MailProxy.GetMailContent(_vo.id);
        }
        if (_vo.MailContent != null || !_vo.HasAttachment())
        {
            View.SetData(_vo);
        }

        UIEventListener.Get(View.btnDelete.gameObject).onClick = go =>
        {
            App.ProxyMgr.MailProxy.DeleteMail(_vo.id);
            View.CloseSelf();
        };
        UIEventListener.Get(View.btnCollectAll.gameObject).onClick = go =>
        {
            App.ProxyMgr.MailProxy.BulkClaimAttachments(new List<MailVo>() { _vo });
        };
        UIEventListener.Get(View.btnReply.gameObject).onClick = go =>
        {
            View.CloseSelf();
            App.GUIMgr.OpenDialog(GUIDialogId.NewMail, new Tupple<proto_structs.RpPlayerInfo, string> { Item1 = _vo.senderInfo, Item2 = _vo.subject },
                GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed);
        };
        AddListener(EventId.CollectAllRewardReceived, param1 => View.Refresh());
        // A mail shown before its content came is not shown again.
        AddListener(EventId.MailContentReceived, param1 =>
        {
            bool shown = _vo.MailContent != null || !_vo.HasAttachment();
            _vo.MailContent = param1 as proto_structs.MailContent;
            if (!shown)
            {
                View.SetData(_vo);
            }
        });
    }
}
