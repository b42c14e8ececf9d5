using System.Collections.Generic;

/// <summary>
/// One page of mails or reports, and where it stands among the pages.
/// </summary>
public class MailList
{
    private List<MailVo> mMails = new List<MailVo>();
    public int currentPage;
    public int totalPage;

    public void SetData(List<MailVo> mails)
    {
        mMails = mails;
    }

    public List<MailVo> GetMailList()
    {
        return mMails;
    }

    public int GetCount()
    {
        return mMails.Count;
    }

    public MailVo GetMailVoByIndex(int index)
    {
        return mMails[index];
    }
}
