using System;
using System.Collections.Generic;

/// <summary>
/// The mail box the console shows on its mail tab.
/// </summary>
public class MailboxView : MailboxListView
{
    public Action requestNewMailHandler;

    public void Start()
    {
        UIEventListener.Get(btnMore.gameObject).onClick = go => requestNewMailHandler();
    }

    public List<MailVo> mails
    {
        get { return _vos; }
    }
}
