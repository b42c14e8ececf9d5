using System.Collections.Generic;

/// <summary>
/// One page of mails or reports, and where it stands among the pages.
/// </summary>
public class MailList
{
    private List<MailVo> mMails = new List<MailVo>();
    public int currentPage;
    /// <summary>
    /// -1 until the first page has been read.
    /// </summary>
    public int totalPage = -1;

    public void SetData(List<MailVo> mails)
    {
        mMails = mails;
    }

    /// <summary>
    /// Adds the mails of a further page after those already held.
    /// </summary>
    public void AddData(MailList page)
    {
        mMails.AddRange(page.GetMailList());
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
