using proto_structs;

/// <summary>
/// A mail or report as the mail screens show it: the summary's fields, the content once fetched
/// (MailContent for mails, ReportContent for reports), and the subject's translation.
/// </summary>
public class MailVo
{
    public string id;
    public string recipientId;
    public string contentId;
    public string senderId;
    public string senderName;
    public MailType mailType;
    public string subject;
    public string summary;
    public TranslateHelper subjectTrans;
    /// <summary>
    /// The text of the mail: the summary the server sends with it, which comes with no translation.
    /// </summary>
    public TranslateHelper contentTrans
    {
        get { return new TranslateHelper(App.ProxyMgr.ApplicationProxy.ApplicationLocale, null, summary); }
    }
    public RpPlayerInfo senderInfo;
    public bool markAsFavor;
    public bool hasAttachment;
    public bool attachmentClaimed;
    public ulong createdAt;
    public ulong readAt;
    public uint version;
    public MailContent MailContent;
    public ReportContent ReportContent;

    public bool IsReport()
    {
        MailCategory category;
        return MailProxy.kMailTypeToMailCategory.TryGetValue(mailType, out category) && category == MailCategory.MAIL_CATEGORY_REPORTS;
    }

    public bool IsSystemMessage()
    {
        return mailType == MailType.SYSTEM_MAIL;
    }

    public bool IsAllianceMessage()
    {
        return mailType == MailType.ALLIANCE_MAIL;
    }

    public bool IsCampMessage()
    {
        return mailType == MailType.CAMP_MAIL;
    }

    public bool HasRead()
    {
        return readAt > 0;
    }

    public bool HasAttachment()
    {
        return hasAttachment;
    }

    public bool HasClaimed()
    {
        return attachmentClaimed;
    }

    /// <summary>
    /// A mail whose attachment is still to be claimed is kept.
    /// </summary>
    public bool CanBeDeleted()
    {
        return !hasAttachment || attachmentClaimed;
    }
}
