// Stand-in for the game server: the mailbox. The mail list by category, a mail's or report's
// content from the mailbox (a report shared in chat from its owner's), the marks the client puts
// on mails, a mail's attachments credited as they are claimed, and a player's mail, kept in the
// recipient's mailbox and sent to them where they are on line.
using System;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [Answers(RequestId.H_GET_MAIL_LIST)]
        private void OnMailList(RqGetMailList rq)
        {
            RpMailList rp = new RpMailList();
            rp.category = rq.category;
            foreach (MailSummary mail in mPlayer.mails.mailList)
            {
                MailCategory category;
                MailProxy.kMailTypeToMailCategory.TryGetValue(mail.mailType, out category);
                bool inCategory = rq.category == MailCategory.MAIL_CATEGORY_FAVOR ? mail.markAsFavor : category == rq.category;
                if (inCategory && mail.createdAt > rq.lastFetchTime)
                {
                    rp.mailList.Add(mail);
                }
            }
            Send(ResponseId.MAIL_LIST, rp);
        }

        private MailSummary FindMail(string mailId)
        {
            MailSummary mail = mPlayer.mails.mailList.Find(m => m.id == mailId);
            if (mail == null)
            {
                throw new Refusal(null, "no mail " + mailId + " in the mailbox");
            }
            return mail;
        }

        [Answers(RequestId.H_GET_MAIL_CONTENT)]
        private void OnMailContent(RqGetMailContent rq)
        {
            FindMail(rq.reportNotificationId);
            MailContent content;
            mPlayer.mailContents.TryGetValue(rq.reportNotificationId, out content);
            Send(ResponseId.MAIL_CONTENT, new RpMailContent { reportNotificationId = rq.reportNotificationId, mailContent = content ?? new MailContent() });
        }

        /// <summary>
        /// A report of the mailbox, or, shared in chat, the report of that id in any player's.
        /// </summary>
        [Answers(RequestId.H_GET_REPORT_CONTENT)]
        private void OnReportContent(RqGetReportContent rq)
        {
            string id = rq.isShare ? rq.reportId : rq.reportNotificationId;
            ReportContent content = null;
            foreach (PlayerState owner in rq.isShare ? mServer.State.Players() : new System.Collections.Generic.List<PlayerState> { mPlayer })
            {
                if (owner.reports.TryGetValue(id ?? string.Empty, out content))
                {
                    break;
                }
            }
            if (content == null)
            {
                throw new Refusal(null, "no report " + id);
            }
            Send(ResponseId.REPORT_CONTENT, new RpReportContent { reportNotificationId = id, isShare = rq.isShare, reportContent = content });
        }

        /// <summary>
        /// A report shared in chat, with its mail, from the mailbox of the player who has it.
        /// </summary>
        [Answers(RequestId.H_GET_REPORT)]
        private void OnReport(RqGetReport rq)
        {
            foreach (PlayerState owner in mServer.State.Players())
            {
                MailSummary mail = owner.mails.mailList.Find(m => m.id == rq.reportNotificationId);
                ReportContent content;
                if (mail != null && owner.reports.TryGetValue(mail.id, out content))
                {
                    Send(ResponseId.REPORT, new RpReport { reportSummary = mail, reportContent = content });
                    return;
                }
            }
            throw new Refusal(null, "no report " + rq.reportNotificationId);
        }

        [Answers(RequestId.H_BULK_UPDATE_MAILS)]
        private void OnBulkUpdateMails(RqBulkUpdateMails rq)
        {
            ulong now = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            foreach (MailSummary mail in mPlayer.mails.mailList.ToArray())
            {
                MailCategory category;
                MailProxy.kMailTypeToMailCategory.TryGetValue(mail.mailType, out category);
                if (rq.operation == MailOperation.DELETE_ALL_MAILS ? category != rq.category : !rq.mailIds.Contains(mail.id))
                {
                    continue;
                }
                switch (rq.operation)
                {
                    case MailOperation.READ_MAILS:
                        mail.readAt = now;
                        break;
                    case MailOperation.MARK_AS_FAVOR:
                    case MailOperation.CANCEL_FAVOR:
                        mail.markAsFavor = rq.operation == MailOperation.MARK_AS_FAVOR;
                        break;
                    case MailOperation.CLAIM_ATTACHMENT:
                    case MailOperation.CLAIM_ALL_ATTACHMENT:
                        if (mail.hasAttachment && !mail.attachmentClaimed)
                        {
                            foreach (MailAttachment attachment in mPlayer.mailContents[mail.id].attachments)
                            {
                                Credit(new Reward { type = attachment.type, name = attachment.name, num = (uint)attachment.quantity });
                            }
                        }
                        mail.attachmentClaimed = true;
                        break;
                    default:
                        mPlayer.mails.mailList.Remove(mail);
                        mPlayer.mailContents.Remove(mail.id);
                        mPlayer.reports.Remove(mail.id);
                        break;
                }
            }
            if (rq.operation == MailOperation.CLAIM_ATTACHMENT || rq.operation == MailOperation.CLAIM_ALL_ATTACHMENT)
            {
                Send(ResponseId.PLAYER, mPlayer.player);
                Send(ResponseId.CLAIM_MAIL_ATTACHMENT_LIST, new RpClaimMailRewards());
            }
        }

        /// <summary>
        /// The recipient is named by id, or by name where the id is empty.
        /// </summary>
        [Answers(RequestId.H_SEND_PLAYER_MESSAGE)]
        private void OnSendPlayerMail(RqSendPlayerMail rq)
        {
            PlayerState recipient = mServer.State.Players().Find(p => string.IsNullOrEmpty(rq.recipientId)
                ? p.player.name == rq.recipientName : p.player.id == rq.recipientId);
            if (recipient == null)
            {
                throw new Refusal(null, "no player " + (string.IsNullOrEmpty(rq.recipientId) ? rq.recipientName : rq.recipientId));
            }
            MailSummary mail = new MailSummary();
            mail.mailType = MailType.PLAYER_MAIL;
            mail.senderId = mPlayer.player.id;
            mail.senderName = mPlayer.player.name;
            mail.senderInfo = mPlayer.Info();
            mail.subject = rq.subject;
            mail.summary = rq.content;
            Deliver(recipient, mail, new MailContent());
        }

        /// <summary>
        /// Puts a mail in the recipient's mailbox with its content and sends it to them where they
        /// are on line.
        /// </summary>
        private void Deliver(PlayerState recipient, MailSummary mail, MailContent content)
        {
            mail.id = mServer.State.NextId("mail");
            mail.recipientId = recipient.player.id;
            mail.createdAt = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            mail.hasAttachment = content.attachments.Count > 0;
            recipient.AddMail(mail, content);
            mServer.Push(p => p == recipient, ResponseId.MAIL_LIST, new RpMailList { category = MailCategory.MAIL_CATEGORY_MAILS, mailList = { mail } });
        }
    }
}
