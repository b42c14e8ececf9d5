/*
 * Keeps the client-side cache of mail and report summaries, keyed by id, together with any mail or
 * report bodies already fetched, and persists all three dictionaries to a per-player file with
 * BinaryFormatter. DoInit registers the socket handlers and loads the file. Server list responses
 * seed summaries, adjust the unread counters and store the newest createdAt per category in
 * PlayerPrefs, so the next list request asks only for later messages. Local actions (read, claim,
 * delete) send a bulk-update request and change the cache at once, then recompute unread counts
 * and post events. Paged views filter the summaries by category, sort them newest first and
 * convert them to MailVo.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using common;
using proto_structs;
using System.Runtime.Serialization.Formatters.Binary;
public class MailProxy : Proxy
{
    /// <summary>
    /// Page size for SelectTotalMessageByTypeAndPage; for example 23 matching summaries give
    /// ceil(23/10) = 3 pages.
    /// </summary>
    private int numPerPage = 10;
    /// <summary>
    /// Scratch counter shared by TotalMessageCount and UpdateUnreadMessageCountByCategory; each
    /// call resets it to 0, so it only holds the result of the most recent call.
    /// </summary>
    private int totalMessageCount;
    /// <summary>
    /// Summaries keyed by mail id; the single source for lists, counts and read/claim state.
    /// LoadMailData replaces the whole dictionary, not its contents.
    /// </summary>
    private Dictionary<String, proto_structs.MailSummary> mail_list_data_ = new Dictionary<String, proto_structs.MailSummary>();
    /// <summary>
    /// Bodies are stored under the response's reportNotificationId but looked up by summary id in
    /// GenerateDataFromServerData, so a body attaches only when the two ids are equal.
    /// </summary>
    private Dictionary<String, proto_structs.MailContent> mail_content_data_ = new Dictionary<String, proto_structs.MailContent>();
    private Dictionary<String, proto_structs.ReportContent> report_content_data_ = new Dictionary<String, proto_structs.ReportContent>();
    /// <summary>
    /// Newest mail and report ids, set from the first entry of a list response and again from the
    /// sorted list in SelectTotalMessageByTypeAndPage.
    /// </summary>
    public String most_recent_mail_ = null;
    public String most_recent_report_ = null;

    /// <summary>
    /// SeedMailList increments these for each newly cached unread summary, and
    /// UpdateUnreadMessageCount overwrites them with a full recount.
    /// </summary>
    public Int32 unread_mail_count_ = 0;
    public Int32 unread_report_count_ = 0;

	/// <summary>
	/// Category of each type for listing, total counts and bulk deletion; a mailType missing here
	/// makes every lookup throw KeyNotFoundException.
	/// </summary>
	public static Dictionary<MailType, MailCategory> kMailTypeToMailCategory = new Dictionary<MailType, MailCategory>
        {
            { MailType.PLAYER_MAIL, MailCategory.MAIL_CATEGORY_MAILS },
            { MailType.SYSTEM_MAIL, MailCategory.MAIL_CATEGORY_MAILS },
            { MailType.ALLIANCE_MAIL, MailCategory.MAIL_CATEGORY_MAILS },
            { MailType.CAMP_MAIL, MailCategory.MAIL_CATEGORY_MAILS },
            { MailType.PVP_BATTLE_REPORT, MailCategory.MAIL_CATEGORY_REPORTS },
            { MailType.TRANSPORT_REPORT, MailCategory.MAIL_CATEGORY_REPORTS },
            { MailType.REINFORCE, MailCategory.MAIL_CATEGORY_REPORTS },
            { MailType.SPY_MAIL, MailCategory.MAIL_CATEGORY_REPORTS },
            { MailType.SPYED_MAIL, MailCategory.MAIL_CATEGORY_REPORTS },
            { MailType.TREASURE_REPORT, MailCategory.MAIL_CATEGORY_REPORTS },
            { MailType.TRANS_TROOP_REPORT, MailCategory.MAIL_CATEGORY_REPORTS },
            { MailType.ARTILLERY_ATTACK_REPORT, MailCategory.MAIL_CATEGORY_REPORTS },
            { MailType.PVE_BATTLE_REPORT, MailCategory.MAIL_CATEGORY_REPORTS },
            { MailType.GATHER_REPORT, MailCategory.MAIL_CATEGORY_REPORTS }
        };

    /// <summary>
    /// Same as the map above except that PVE battle and gather reports map to NONE, so they are
    /// listed as reports but never add to either unread counter.
    /// </summary>
    static Dictionary<MailType, MailCategory> kUnreadMailTypeToMailCategory = new Dictionary<MailType, MailCategory>
        {
            { MailType.PLAYER_MAIL, MailCategory.MAIL_CATEGORY_MAILS },
            { MailType.SYSTEM_MAIL, MailCategory.MAIL_CATEGORY_MAILS },
            { MailType.ALLIANCE_MAIL, MailCategory.MAIL_CATEGORY_MAILS },
            { MailType.CAMP_MAIL, MailCategory.MAIL_CATEGORY_MAILS },
            { MailType.PVP_BATTLE_REPORT, MailCategory.MAIL_CATEGORY_REPORTS },
            { MailType.TRANSPORT_REPORT, MailCategory.MAIL_CATEGORY_REPORTS },
            { MailType.REINFORCE, MailCategory.MAIL_CATEGORY_REPORTS },
            { MailType.SPY_MAIL, MailCategory.MAIL_CATEGORY_REPORTS },
            { MailType.SPYED_MAIL, MailCategory.MAIL_CATEGORY_REPORTS },
            { MailType.TREASURE_REPORT, MailCategory.MAIL_CATEGORY_REPORTS },
            { MailType.TRANS_TROOP_REPORT, MailCategory.MAIL_CATEGORY_REPORTS },
            { MailType.ARTILLERY_ATTACK_REPORT, MailCategory.MAIL_CATEGORY_REPORTS },
            { MailType.PVE_BATTLE_REPORT, MailCategory.MAIL_CATEGORY_NONE },
            { MailType.GATHER_REPORT, MailCategory.MAIL_CATEGORY_NONE }
        };

    #region 生成数据库相关
    /// <summary>
    /// Wraps the three dictionaries so one Serialize call writes them together; every type
    /// reachable from them must be marked serializable for BinaryFormatter.
    /// </summary>
    [Serializable]
    class MailSaveData
    {
        public Dictionary<String, proto_structs.MailSummary> mail_list_data_;
        public Dictionary<String, proto_structs.MailContent> mail_content_data_;
        public Dictionary<String, proto_structs.ReportContent> report_content_data_;
    }

    private DbAccess db;

    private String messageTableName = "messages";

    //数据库version
    private String dbVersion = "v06_";

    //数据库名
    private String dbName = "messageDb.sqdb";
    /// <summary>
    /// Full save-file path, built by CreateDefaultDirectory; while it is empty SaveMailData writes
    /// nothing.
    /// </summary>
    private string dbPath = string.Empty;
    //数据库文件夹名
    private string dbDirPath = string.Empty;//的文件夹为cat_(createAt)r_(服务器id)_(玩家id)

    Dictionary<string, string> mailSummaryDBTable = new Dictionary<string, string>(){
            {"id","text"},
            {"contentId","text"},
            {"recipientId","text"},
            {"senderId","text"},
            {"senderName","text"},
            {"senderIcon","text"},
            {"mailType","integer"},
            {"subject","text"},
            {"subjectTrans","text"},
            {"summary","text"},
            {"content","text"},
            {"markAsFavor","integer"},
            {"hasAttachment","integer"},
            {"attachmentClaimed","integer"},
            {"createdAt","integer"},
            {"updatedAt","integer"},
            {"readAt","integer"},
            {"senderInfo","text"},
            {"version","integer"},
    };

    /// <summary>
    /// FileMode.Create truncates any existing file, so each save replaces the previous snapshot
    /// entirely rather than appending.
    /// </summary>
    public void SaveMailData()
    {
        if(string.IsNullOrEmpty(dbPath))
            return;
        
        MailSaveData mail_save_data = new MailSaveData();

        mail_save_data.mail_list_data_ = this.mail_list_data_;
        mail_save_data.mail_content_data_ = this.mail_content_data_;
        mail_save_data.report_content_data_ = this.report_content_data_;

        using (FileStream fs = File.Open(dbPath, System.IO.FileMode.Create))
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(fs, mail_save_data);
        }
    }

    /// <summary>
    /// With no file the current dictionaries are kept; otherwise they are swapped for the
    /// deserialized ones. Unread counters are not saved, so they are recomputed afterwards.
    /// </summary>
    public void LoadMailData()
    {
        if (!File.Exists(dbPath))
            return;

        MailSaveData mail_save_data = new MailSaveData();

        using (FileStream fs = File.Open(dbPath, System.IO.FileMode.Open))
        {
            BinaryFormatter bf = new BinaryFormatter();            

            mail_save_data = (MailSaveData)bf.Deserialize(fs);

            this.mail_list_data_ = mail_save_data.mail_list_data_;
            this.mail_content_data_ = mail_save_data.mail_content_data_;
            this.report_content_data_ = mail_save_data.report_content_data_;
        }

        UpdateUnreadMessageCount();
    }
    #endregion

    /// <summary>
    /// The same delegate instances are removed in DoDestroy. InitDBCache runs last, so the path
    /// depends on the user and player data available at that moment.
    /// </summary>
    public override void DoInit()
    {
        // 解决MONO_REFLECTION_SERIALIZER问题
        System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");

        App.SocketMgr.AddListener(ResponseId.MAIL_LIST, OnMailListUpdated);
        App.SocketMgr.AddListener(ResponseId.MAIL_CONTENT, OnMailContentUpdated);
        App.SocketMgr.AddListener(ResponseId.REPORT_CONTENT, OnReportContentUpdated);
        App.SocketMgr.AddListener(ResponseId.CLAIM_MAIL_ATTACHMENT_LIST, OnRewardsReceived);
        App.SocketMgr.AddListener(ResponseId.REPORT, OnFullReportReceived);

        InitDBCache();
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(ResponseId.MAIL_LIST, OnMailListUpdated);
        App.SocketMgr.RmListener(ResponseId.MAIL_CONTENT, OnMailContentUpdated);
        App.SocketMgr.RmListener(ResponseId.REPORT_CONTENT, OnReportContentUpdated);
        App.SocketMgr.RmListener(ResponseId.CLAIM_MAIL_ATTACHMENT_LIST, OnRewardsReceived);
        App.SocketMgr.RmListener(ResponseId.REPORT, OnFullReportReceived);
    }

    /// <summary>
    /// Builds the PlayerPrefs key "lft" + realmId + player id + numeric category; for example realm
    /// 3, player "p9", category value 1 give "lft3p91". Without a player, every category shares
    /// plain "lft".
    /// </summary>
    public string lastFetchTimeKey(MailCategory mailCategory)
    {
        string key = "lft";
        var player = App.ProxyMgr.PlayerProxy.player;
        if (player != null)
        {
            key += player.realmId.ToString() + player.id + Convert.ToInt32(mailCategory).ToString();
        }
        return key;
    }

    /// <summary>
    /// Per-player key with no category part; with no player every account shares the bare prefix.
    /// </summary>
    public string migratedConfirmedKey() 
    {
        string key = "040migrated";
        var player = App.ProxyMgr.PlayerProxy.player;
        if (player != null)
        {
            key += player.realmId.ToString() + player.id;
        }
        return key;
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, and negative values are clamped to 0, so the
    /// first request for a category asks for everything.
    /// </summary>
    public ulong GetLastFetchTime(MailCategory mailCategory)
    {
        int last_fecth_time = PlayerPrefs.GetInt(lastFetchTimeKey(mailCategory));
        if (last_fecth_time < 0)
        {
            last_fecth_time = 0;
        }
        return Convert.ToUInt64(last_fecth_time);
    }

    /// <summary>
    /// PlayerPrefs holds only ints, so time must fit in Int32; Convert.ToInt32 throws
    /// OverflowException for larger values.
    /// </summary>
    public void UpdateLastFetchTime(MailCategory mailCategory, ulong time)
    {
        PlayerPrefs.SetInt(lastFetchTimeKey(mailCategory), Convert.ToInt32(time));
    }

    /// <summary>
    /// Asks only for messages newer than the stored fetch time; the reply arrives in
    /// OnMailListUpdated, which advances that time. The callback logs milliseconds since first
    /// scene entry.
    /// </summary>
    public void GetMailList(MailCategory category)
    {
        var request = RequestVO.Create<RqGetMailList>();

        request.lastFetchTime = GetLastFetchTime(category);
        request.category = category;
		App.SocketMgr.SendProto(RequestId.H_GET_MAIL_LIST, request.rqData.seqNum, request, false, () => {
            int first_time_spend = Environment.TickCount - App.first_enter_scene_time_stamp;
            Debug.LogWarning("第一次进场景总时间: " + first_time_spend);
		});
    }

	/// <summary>
	/// Marks the mail read locally without waiting for the reply. ReadMessage indexes
	/// mail_list_data_ directly, so mailId must already be cached or KeyNotFoundException is thrown
	/// after the request is sent.
	/// </summary>
	public void GetMailContent(string mailId)
	{
		var request = RequestVO.Create<RqGetMailContent>();
		request.reportNotificationId = mailId;
		App.SocketMgr.SendProto(RequestId.H_GET_MAIL_CONTENT, request.rqData.seqNum, request);

		ReadMessage(mailId);
	}

    /// <summary>
    /// Changes nothing locally; the reply goes to OnFullReportReceived, which opens the report
    /// dialog directly.
    /// </summary>
    public void GetFullReport(string reportId)
    {
        var request = RequestVO.Create<RqGetReport>();
        request.reportNotificationId = reportId;
        App.SocketMgr.SendProto(RequestId.H_GET_REPORT, request.rqData.seqNum, request);
    }

	/// <summary>
	/// Same pattern as GetMailContent: the reply goes to OnReportContentUpdated, and the id must be
	/// a cached summary.
	/// </summary>
	public void GetReportContent(string mailId)
	{
		var request = RequestVO.Create<RqGetReportContent>();
		request.reportNotificationId = mailId;
		App.SocketMgr.SendProto(RequestId.H_GET_REPORT_CONTENT, request.rqData.seqNum, request);

		ReadMessage(mailId);
	}

	/// <summary>
	/// Only sends the request; the cached markAsFavor flag is left as it is.
	/// </summary>
	public void MarkFavorMail(string mailId)
	{
		var request = RequestVO.Create<RqBulkUpdateMails>();
		request.operation = MailOperation.MARK_AS_FAVOR;
		request.mailIds.AddRange(new string[] { mailId });
		App.SocketMgr.SendProto(RequestId.H_BULK_UPDATE_MAILS, request.rqData.seqNum, request);
	}

	/// <summary>
	/// Returns null both for a null id and for an id that is not cached.
	/// </summary>
	public MailSummary GetMailSummary(string id) {
		if (id == null) {
			return null;
		} else if (mail_list_data_.ContainsKey(id)) {
			return mail_list_data_[id];
		}
		return null;
	}
	
	/// <summary>
	/// Already-read entries are skipped. Each MailVo receives client Unix time, while the cached
	/// summaries receive server time through ReadMessage. An empty or all-read input sends nothing
	/// and posts nothing.
	/// </summary>
	public void BulkReadMails (List<MailVo> mails)
	{
		//只是网络请求批量读取所有邮件, 服务器不会返回所有邮件新的状态, 造成客户端改变所有邮件已读状态会锁住邮件列表
		//所以本地请求批量读取邮件时, 只改变未读邮件
		var unreadMailIds = new List<string>();
		foreach (var mailVo in mails) {
            if (!mailVo.HasRead())
            {
                unreadMailIds.Add(mailVo.id);
                mailVo.readAt = Utils.UnixTime;
            }
        }
		
		if (unreadMailIds.Count <= 0)
		{
			return;
		}
		
		var request = RequestVO.Create<RqBulkUpdateMails>();
        request.operation = MailOperation.READ_MAILS;
        request.mailIds.AddRange(unreadMailIds);
        App.SocketMgr.SendProto(RequestId.H_BULK_UPDATE_MAILS, request.rqData.seqNum, request, false);
		
		ReadMessage(unreadMailIds);
		
        // ReadMessage already posts MailReaded through UpdateUnreadMessageCount, so listeners
        // receive this event twice per call.
        App.EventMgr.Post(EventId.MailReaded, null);
	}
	
	public void DeleteMail (string mailId, SocketMgr.SuccessCallback successCallback = null) 
	{
		BulkDeleteMails(new[] { mailId }, successCallback);
	}

	/// <summary>
	/// The cache is pruned and MailDeleted posted immediately after sending; successCallback only
	/// runs when the server replies. The event receives a new list, not the caller's array.
	/// </summary>
	public void BulkDeleteMails (string[] mailIds, SocketMgr.SuccessCallback successCallback = null)
	{
		var request = RequestVO.Create<RqBulkUpdateMails>();
        request.operation = MailOperation.DELETE_MAILS;
        request.mailIds.AddRange(mailIds);
        App.SocketMgr.SendProto(RequestId.H_BULK_UPDATE_MAILS, request.rqData.seqNum, request, true, successCallback);
		
		DeleteMessage(mailIds);

        var deletedMailIds = new List<string>();
        deletedMailIds.AddRange(mailIds);
        App.EventMgr.Post(EventId.MailDeleted, deletedMailIds);
	}

    /// <summary>
    /// Sends no request: flags each MailVo as claimed and, through ClaimMessage, sets readAt and
    /// attachmentClaimed on the cached summaries, which must all exist.
    /// </summary>
    public void SetMailsReaded(List<MailVo> mails)
    {
        var mailIdsArray = new string[mails.Count];
        for (int i = 0; i < mails.Count; i++)
        {
            mailIdsArray[i] = mails[i].id;
            mails[i].attachmentClaimed = true;
        }
        ClaimMessage(mailIdsArray);
    }

	/// <summary>
	/// Local state changes before the request is sent, so the UI reflects the claim even before any
	/// server reply.
	/// </summary>
	public void BulkClaimAttachments (List<MailVo> mails)
	{
		var mailIdsArray = new string[mails.Count];
		for (int i = 0; i < mails.Count; i++)
		{
			mailIdsArray[i] = mails[i].id;
            mails[i].attachmentClaimed = true;
		}

		var request = RequestVO.Create<RqBulkUpdateMails>();
		request.operation = MailOperation.CLAIM_ATTACHMENT;
        request.mailIds.AddRange(mailIdsArray);

        ClaimMessage(mailIdsArray);
        App.SocketMgr.SendProto(RequestId.H_BULK_UPDATE_MAILS, request.rqData.seqNum, request);
	}

	public void SendPlayerMail ()
	{
		var request = RequestVO.Create<RqSendPlayerMail>();
		request.recipientId = "playerId";
		request.recipientName = "playerNameWhenPlayerIdIsNull";
		request.subject = "mailSubject";
		request.content = "mailContent";
		App.SocketMgr.SendProto(RequestId.H_SEND_PLAYER_MESSAGE, request.rqData.seqNum, request);
	}

	/// <summary>
	/// Caches the new summaries and treats the first entry as the newest. It posts MailsReceived
	/// only for a non-empty list, then stores the largest createdAt for the response's category,
	/// e.g. createdAt 100, 250, 180 store 250. An empty list stores 0.
	/// </summary>
	private void OnMailListUpdated (object rp)
	{
		var mailList = rp as RpMailList;
		if(mailList != null)
		{
			//服务端发送邮件过来
			App.ProxyMgr.MailProxy.SeedMailList(mailList);
			if (mailList.mailList.Count > 0)
			{
				var message = mailList.mailList[0];
				if(kMailTypeToMailCategory[message.mailType] == MailCategory.MAIL_CATEGORY_MAILS)
				{
                    most_recent_mail_ = message.id;
                }
				else if(kMailTypeToMailCategory[message.mailType] == MailCategory.MAIL_CATEGORY_REPORTS)
				{
                    most_recent_report_ = message.id;
				}
										
				App.EventMgr.Post(EventId.MailsReceived, null);
			}
		}
        // handle last fetch time
        ulong lastTime = 0;
        foreach (MailSummary summary in mailList.mailList)
        {
            if (lastTime == 0 || lastTime < summary.createdAt)
            {
                lastTime = summary.createdAt;
            }
        }
        UpdateLastFetchTime(mailList.category, lastTime);
	}

	/// <summary>
	/// Stores the body under reportNotificationId, overwriting any earlier copy, and posts the body
	/// for open views.
	/// </summary>
	private void OnMailContentUpdated (object rp)
	{
		var mailContent = rp as RpMailContent;
		
		if (mailContent != null) {
			mail_content_data_[mailContent.reportNotificationId] = mailContent.mailContent;
		}
		
		App.EventMgr.Post(EventId.MailContentReceived, mailContent.mailContent);
    }

	/// <summary>
	/// Shared reports only replay the battle and are not cached. The player's own reports are
	/// cached and announced. While MarchProxy.Spying is set, the report is also marked read and the
	/// Report dialog opens with page 1 of reports and this id.
	/// </summary>
	private void OnReportContentUpdated (object rp)
	{
		var reportContent = rp as RpReportContent;
		
        if(reportContent.isShare)
        {
            GameUtils.PlaybackCommonBattle(reportContent.reportContent.battleReportContent, true);
        } else
        {
		    if (reportContent != null) {
                report_content_data_[reportContent.reportNotificationId] = reportContent.reportContent;
            }
			
			App.EventMgr.Post(EventId.ReportContentReceived, reportContent.reportContent);

            if (App.ProxyMgr.MarchProxy.Spying)
            {
                string current_report_id = reportContent.reportNotificationId;
                // Also refreshes most_recent_report_ as a side effect of sorting.
                MailList section = SelectTotalMessageByTypeAndPage(MailCategory.MAIL_CATEGORY_REPORTS, 1);
                ReadMessage(current_report_id);
                Tupple<MailList, String> data = new Tupple< MailList, String>();
                data.Item1 = section;
                data.Item2 = current_report_id;
                App.GUIMgr.OpenDialog(GUIDialogId.Report, data, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
            }
        }
	}

    /// <summary>
    /// Builds a standalone MailVo from the reply; it is not added to mail_list_data_, so viewing it
    /// leaves cache and unread counts unchanged.
    /// </summary>
    private void OnFullReportReceived(object rp)
    {
        var result = rp as RpReport;
        var report = new MailVo();
        report.id = result.reportSummary.id;
        report.mailType = result.reportSummary.mailType;
        report.subjectTrans = new TranslateHelper(App.ProxyMgr.ApplicationProxy.ApplicationLocale, result.reportSummary.subjectTrans, result.reportSummary.subject);
        report.createdAt = result.reportSummary.createdAt;
        report.ReportContent = result.reportContent;
        App.GUIMgr.OpenDialog(GUIDialogId.Report, report, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
    }

    

    /// <summary>
    /// Ids already cached are skipped, so a repeated summary neither overwrites local read/claim
    /// state nor is counted twice. Types mapped to NONE raise neither counter.
    /// </summary>
    private void SeedMailList(RpMailList dr) {
		
        for (int i = 0; i < dr.mailList.Count; ++i) {
            MailSummary mail = dr.mailList[i];
            if (!mail_list_data_.ContainsKey(mail.id)) {
                mail_list_data_[mail.id] = mail;
                if (mail.readAt == 0 && kUnreadMailTypeToMailCategory[mail.mailType] == MailCategory.MAIL_CATEGORY_MAILS)
				{
					unread_mail_count_ ++;
                }
				else if (mail.readAt == 0 && kUnreadMailTypeToMailCategory[mail.mailType] == MailCategory.MAIL_CATEGORY_REPORTS)
				{
					unread_report_count_ ++;
                }
            }
        }
    }

    #region 数据库接口
    /// <summary>
    /// Locally, mails that still hold unclaimed attachments are kept, and other categories remove
    /// nothing. The server gets DELETE_ALL_MAILS with the category and a single "-1" id. The event
    /// carries an empty list.
    /// </summary>
    public void DeleteAllByType(proto_structs.MailCategory messageCategory)
    {//一键删除
        DeleteCacheByType(messageCategory);
        RqBulkUpdateMails request = RequestVO.Create<RqBulkUpdateMails>();
        request.operation = MailOperation.DELETE_ALL_MAILS;
        request.category = messageCategory;
        request.mailIds.Add("-1");
        App.SocketMgr.SendProto(RequestId.H_BULK_UPDATE_MAILS, request.rqData.seqNum, request);

        App.EventMgr.Post(EventId.MailDeleted, new List<string>());
    }

    /// <summary>
    /// Filters by category (FAVOR selects any type with markAsFavor; unknown categories fall back
    /// to mails), sorts newest first and slices one page. For example, 23 items give 3 pages: page
    /// 3 returns indexes 20–22, and page 5 is reset to page 1 (indexes 0–9). With no items
    /// totalPage is 0 and the list is empty.
    /// </summary>
    public MailList SelectTotalMessageByTypeAndPage(proto_structs.MailCategory messageCategory, int page = 1)
    {//邮件列表有分页功能
        Dictionary<String, proto_structs.MailSummary>.Enumerator iter = mail_list_data_.GetEnumerator();
        List<proto_structs.MailSummary> tmp_list = new List<proto_structs.MailSummary>();
        while (iter.MoveNext())
        {
            string key = iter.Current.Key;
            proto_structs.MailSummary mail_info = iter.Current.Value;
            bool ir = false;
            switch (messageCategory)
            {
                case proto_structs.MailCategory.MAIL_CATEGORY_MAILS:
                    ir = kMailTypeToMailCategory[mail_info.mailType] == MailCategory.MAIL_CATEGORY_MAILS;
                    break;
                case proto_structs.MailCategory.MAIL_CATEGORY_REPORTS:
                    ir= kMailTypeToMailCategory[mail_info.mailType] == MailCategory.MAIL_CATEGORY_REPORTS;
                    break;
                case proto_structs.MailCategory.MAIL_CATEGORY_FAVOR:
                    ir = mail_info.markAsFavor;
                    break;
                default:
                    ir = kMailTypeToMailCategory[mail_info.mailType] == MailCategory.MAIL_CATEGORY_MAILS;
                    break;
            }
            if (ir)
            {
                tmp_list.Add(mail_info);
            }
        }

        // The ulong difference wraps when y is older, and the int cast keeps its low bits. For
        // example y=100, x=250 yields -150, so x sorts first. This holds while the times differ by
        // less than Int32.MaxValue. Stable sort keeps dictionary order for equal times.
        Utils.StableSort<proto_structs.MailSummary>(tmp_list, (proto_structs.MailSummary x, proto_structs.MailSummary y) => {
            return (int)(y.createdAt - x.createdAt);
        });

        if (messageCategory == proto_structs.MailCategory.MAIL_CATEGORY_MAILS && tmp_list.Count > 0)
        {
            most_recent_mail_ = tmp_list[0].id;
        }
        else if (messageCategory == proto_structs.MailCategory.MAIL_CATEGORY_REPORTS && tmp_list.Count > 0)
        {
            most_recent_report_ = tmp_list[0].id;
        }

        double totalCount = tmp_list.Count;
        int totalPage = Convert.ToInt32(Math.Ceiling(totalCount / Convert.ToDouble(numPerPage)));

        // Any out-of-range page, including every page when the list is empty, falls back to 1.
        if (page < 1 || page > totalPage)
        {
            page = 1;
        }

        List<MailVo> arrList = new List<MailVo>();
        // j caps the slice at numPerPage and i stops at the list end, so the last page may be
        // short.
        for (int i = (page - 1) * numPerPage, j = 0; i < tmp_list.Count && j < numPerPage; i++, j++)
        {
            proto_structs.MailSummary mailSummary = tmp_list[i];
            arrList.Add( this.GenerateDataFromServerData(mailSummary));
        }

        MailList retSection = new MailList();
        retSection.SetData(arrList);
        retSection.currentPage = page;
        retSection.totalPage = totalPage;

        return retSection;
    }

    /// <summary>
    /// Every cached summary of any type, in dictionary order, unsorted; currentPage and totalPage
    /// are left unset.
    /// </summary>
    public MailList SelectAllCategroyMails()
    {//选择所有邮件
        List<MailVo> arrList = new List<MailVo>();
        Dictionary<String, proto_structs.MailSummary>.Enumerator iter = mail_list_data_.GetEnumerator();
        while (iter.MoveNext())
        {
            arrList.Add(this.GenerateDataFromServerData(iter.Current.Value));
        }

        MailList retSection = new MailList();
        retSection.SetData(arrList);

        return retSection;
    }

    /// <summary>
    /// Local only and always returns true; callers send the server request themselves.
    /// </summary>
    public bool DeleteMessage(String[] messageIds)
    {
        _bulkDeleteMessages(messageIds);
        return true;
    }

    /// <summary>
    /// Removes each summary whose id appears in messageIds; ids that are not cached are ignored,
    /// and bodies in the content dictionaries stay cached.
    /// </summary>
    private void _bulkDeleteMessages(String[] messageIds)
    {
        Utils.RemoveAll<String, proto_structs.MailSummary>(
            mail_list_data_,
            delegate(proto_structs.MailSummary obj)
            {
                for (int i = 0; i < messageIds.Length; i++)
                {
                    if (messageIds[i].Equals(obj.id))
                    {
                        return true;
                    }
                }

                return false;
            }
        );

        UpdateUnreadMessageCount();
    }

    public bool ReadMessage(String messageId)
    {
        List<String> ids = new List<String>();
        ids.Add(messageId);
        this._bulkReadMessages(ids);
        return true;
    }

    public bool ReadMessage(List<String> messageIds)
    {
        this._bulkReadMessages(messageIds);
        return true;
    }

    /// <summary>
    /// Stamps server time as readAt. Each id must be cached: the indexer throws
    /// KeyNotFoundException at the first missing one, leaving later ids untouched and counts not
    /// recomputed.
    /// </summary>
    private bool _bulkReadMessages(List<String> messageIds)
    {
        for (int i = 0; i < messageIds.Count; ++i)
        {
            mail_list_data_[messageIds[i]].readAt = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        }
        UpdateUnreadMessageCount();
        return true;
    }

    public bool ClaimMessage(String messageId)
    {
        _bulkClaimAttachments(new String[] { messageId });

        return true;
    }

    public bool ClaimMessage(String[] messageIds)
    {
        this._bulkClaimAttachments(messageIds);
        return true;
    }

    /// <summary>
    /// Claiming also marks the mail read, so claimed mails drop out of the unread counts. The same
    /// cached-id precondition applies.
    /// </summary>
    private bool _bulkClaimAttachments(String[] messageIds)
    {
        for (int i = 0; i < messageIds.Length; i++)
        {
            mail_list_data_[messageIds[i]].readAt = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
            mail_list_data_[messageIds[i]].attachmentClaimed = true;
        }
        UpdateUnreadMessageCount();
        return true;
    }

    public void ClearCache()
    {
    }

    /// <summary>
    /// Counts all cached summaries of the category through kMailTypeToMailCategory, but FAVOR
    /// counts only unread favorites.
    /// </summary>
    public int TotalMessageCount(proto_structs.MailCategory category)
    {
        totalMessageCount = 0;
        Dictionary<String, proto_structs.MailSummary>.Enumerator iter = mail_list_data_.GetEnumerator();
        while (iter.MoveNext())
        {
            proto_structs.MailSummary mail = iter.Current.Value;
            if (category == proto_structs.MailCategory.MAIL_CATEGORY_FAVOR)
            {
                if (mail.markAsFavor && mail.readAt == 0)
                {
                    totalMessageCount ++;
                }
            }
            else if (kMailTypeToMailCategory[mail.mailType] == category)
            {
                totalMessageCount ++;
            }
        }
        if (totalMessageCount < 0)
        {
            totalMessageCount = 0;
        }
        return totalMessageCount;
    }

	/// <summary>
	/// Full recount from the cache; it posts MailReaded on every call, including after load, delete
	/// and claim.
	/// </summary>
	public void UpdateUnreadMessageCount()
	{
		unread_mail_count_ = UpdateUnreadMessageCountByCategory (MailCategory.MAIL_CATEGORY_MAILS);
		unread_report_count_ = UpdateUnreadMessageCountByCategory (MailCategory.MAIL_CATEGORY_REPORTS);
        App.EventMgr.Post(EventId.MailReaded, null);
	}

	/// <summary>
	/// Uses kUnreadMailTypeToMailCategory, so PVE and gather reports never count. FAVOR counts
	/// unread favorites of any type.
	/// </summary>
	public int UpdateUnreadMessageCountByCategory(proto_structs.MailCategory category)
	{
		totalMessageCount = 0;
		Dictionary<String, proto_structs.MailSummary>.Enumerator iter = mail_list_data_.GetEnumerator();
		while (iter.MoveNext()) {
			proto_structs.MailSummary mail = iter.Current.Value;
            if (category == proto_structs.MailCategory.MAIL_CATEGORY_FAVOR)
            {
                if (mail.markAsFavor && mail.readAt == 0)
                {
                    totalMessageCount++;
                }
            }
            else if (mail.readAt == 0 && kUnreadMailTypeToMailCategory[mail.mailType] == category)
			{
				totalMessageCount ++;
			}
		}
		if (totalMessageCount < 0) {
			totalMessageCount = 0;
		}
		return totalMessageCount;
	}
    #endregion

    /// <summary>
    /// Passes the reply on unchanged; a non-RpClaimMailRewards payload is posted as null.
    /// </summary>
    private void OnRewardsReceived(object param)
    {
        RpClaimMailRewards rewards = param as RpClaimMailRewards;
        App.EventMgr.Post(EventId.CollectAllRewardReceived, rewards);
    }

    public static void Clear()
    {
    }
    
    /// <summary>
    /// Order matters: the directory path must exist before dbPath is derived from it and before
    /// LoadMailData reads the file.
    /// </summary>
    private void InitDBCache()
    {
        SetDbDirPath();
        CreateDefaultDirectory();

        LoadMailData();
    }

    /// <summary>
    /// Directory name comes from user createdAt, realm and player id, with defaults "000", "0",
    /// "0". For example createdAt 12345, realm 7, player "abc" give "cat_12345r_7_p_abc/" under
    /// persistentDataPath.
    /// </summary>
    private void SetDbDirPath()
    {
        string _player_created_at = "000";
        string _player_realmId = "0";
        string _player_Id = "0";

        if (App.ProxyMgr.ApplicationProxy.user != null)
        {
            _player_realmId = App.ProxyMgr.ApplicationProxy.user.currentRealmId.ToString();
            _player_created_at = App.ProxyMgr.ApplicationProxy.user.createdAt.ToString();
        }
        if (App.ProxyMgr.PlayerProxy.player != null)
        {
            _player_Id = App.ProxyMgr.PlayerProxy.player.id;
        }

        String _convertedDsn = "cat_" + _player_created_at + "r_" + _player_realmId + "_p_" + _player_Id;
        String fileExtension = _convertedDsn;
        dbDirPath = UnityEngine.Application.persistentDataPath + "/" + fileExtension + "/";//获取数据库*.db存放的路径

        //如果用户未登陆，就清除老数据 确保用户退出重进后显示的都是自己的数据
        if (_player_realmId == "0" && _player_Id == "0" && System.IO.Directory.Exists(dbDirPath))
        {
            System.IO.DirectoryInfo directory = new System.IO.DirectoryInfo(dbDirPath);
            foreach (System.IO.FileInfo info in directory.GetFiles())
            {
                info.Delete();
            }
        }
    }

    /// <summary>
    /// For example ".../cat_12345r_7_p_abc/v06_messageDb.sqdb". Changing dbVersion points to a new
    /// file, so older saves are ignored but not deleted.
    /// </summary>
    private void CreateDefaultDirectory()
    {
            dbPath = dbDirPath + dbVersion + dbName;
        if (!System.IO.Directory.Exists(dbDirPath))
        {
            System.IO.Directory.CreateDirectory(dbDirPath);
        }
    }

	/// <summary>
	/// Copies the summary into a MailVo, mapping reportContentId to contentId, and attaches a
	/// cached body from the report or mail dictionary according to IsReport. Returns null for null
	/// input.
	/// </summary>
	public MailVo GenerateDataFromServerData(proto_structs.MailSummary mail_summary)
	{
		if (mail_summary == null)
		{
			return null;	
		}
		MailVo vo = new MailVo();
		vo.id = mail_summary.id;
		vo.recipientId = mail_summary.recipientId;
		vo.contentId = mail_summary.reportContentId;
		vo.senderId = mail_summary.senderId;
		vo.senderName = mail_summary.senderName;
		vo.mailType = mail_summary.mailType;
		vo.subject = mail_summary.subject;
		vo.summary = mail_summary.summary;
		vo.subjectTrans = new TranslateHelper(App.ProxyMgr.ApplicationProxy.ApplicationLocale, mail_summary.subjectTrans, vo.subject);
		if (vo.IsReport())
        {
            if (report_content_data_.ContainsKey(mail_summary.id))
            {
                vo.ReportContent = report_content_data_[mail_summary.id];
            }
        }
        else
        {
            if (mail_content_data_.ContainsKey(mail_summary.id))
            {
                vo.MailContent = mail_content_data_[mail_summary.id];
            }
        }
		vo.senderInfo = mail_summary.senderInfo;
		vo.markAsFavor = mail_summary.markAsFavor;
		vo.hasAttachment = mail_summary.hasAttachment;
		vo.attachmentClaimed = mail_summary.attachmentClaimed;
		vo.createdAt = mail_summary.createdAt;
		vo.readAt = mail_summary.readAt;
        vo.version = mail_summary.version;
        return vo;
    }

    /// <summary>
    /// quantity is cast to uint without a range check.
    /// </summary>
    public static Reward GetRewardInfoByMailAttachment(MailAttachment mailInfo)
    {
        return new Reward
        {
            num = (uint)mailInfo.quantity,
            name = mailInfo.name,
            type = mailInfo.type
        };
    }

    #region 删除缓存
    /// <summary>
    /// Removes summaries of the given category only when they have no attachment or it is already
    /// claimed; FAVOR and any other category remove nothing. Counts are recomputed afterwards.
    /// </summary>
    private void DeleteCacheByType(proto_structs.MailCategory messageCategory)
    {
        Utils.RemoveAll<String, proto_structs.MailSummary>(
            mail_list_data_, 
            delegate(proto_structs.MailSummary obj)
            {
                if (messageCategory == MailCategory.MAIL_CATEGORY_MAILS)
                {
                    return (kMailTypeToMailCategory[obj.mailType] == MailCategory.MAIL_CATEGORY_MAILS) && (!obj.hasAttachment || obj.attachmentClaimed == true);
                }
                else if (messageCategory == MailCategory.MAIL_CATEGORY_REPORTS)
                {
                    return kMailTypeToMailCategory[obj.mailType] == MailCategory.MAIL_CATEGORY_REPORTS && (!obj.hasAttachment || obj.attachmentClaimed == true);
                }

                return false;
            }
        );

        UpdateUnreadMessageCount();
    }
    #endregion

}
