/*
 * Shows a single mail: sender, subject, time, body and, when present, a grid of attachments.
 * SetData stores the MailVo, and Refresh picks the wide text-only layout or the narrower layout
 * with attachments before filling the text. Attachment rows are DropItem instances cloned from a
 * prefab that Init loads asynchronously. Until the prefab arrives, UpdateAttachment does nothing;
 * the load callback then draws whatever SetGift last stored. Rows are cached in dropItemCache and
 * reused, and spare ones are hidden rather than destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
				
public class MailDialog : GUIDialog
{
	public UISprite sprPlayer;
	public UILabel lblPlayerName;
	public UILabel subject;
	public UILabel lblMailContent;
	public UILabel lblTime;
	
	public UIScrollView scrollAttachment;
	public UIGrid gridAttachment;
	/// <summary>
	/// Stays null until the asynchronous load succeeds, which is what UpdateAttachment and
	/// OnDestroy test.
	/// </summary>
	private GameObject _attachmentItemTemplate;

	public UIButton btnDelete;
	public UIButton btnReply;
	public UIButton btnCollectAll;
	
	public UIButton btnLast;
	public UIButton btnNext;
	
	private Queue<GameObject> mPool = new Queue<GameObject>();
	private List<proto_structs.MailAttachment> mMailAttachments = new List<proto_structs.MailAttachment>();
	
	public GameObject attachmentRegion;
	public GUIAnchor mailContentAnchor;
	
	public UILabel allianceName;
	public UISprite campFlag;
	public GameObject allianceBannerAnchor;
	public UILabel senderLv;

	public UILabel lblTitle;
	public UILabel lblSubject;
	public UILabel lblBody;
	public UILabel lblBtnReply;
	public UILabel lblBtnDelete;
	public UILabel lblBtnCollect;
	public UILabel lblAttachment;

	public GameObject allianceBannerTemplate;
	private GameObject mAllianceBanner;
	private List<DropItem> dropItemCache = new List<DropItem>();
	private int attachmentItemHeight = 175;

	public UIEventListener.VoidDelegate showGiftInfoHandler;

	private MailVo mVO;
	
	public void Start()
	{
		lblTitle.text = DI18n.T("dialog.mail.title");
		lblSubject.text = DI18n.T("dialog.mail.subject");
		lblBody.text = DI18n.T("dialog.mail.content");
		lblBtnReply.text = DI18n.T("button.reply");
		lblBtnDelete.text = DI18n.T("button.delete");
		lblAttachment.text = DI18n.T("dialog.mail.attachment");

	}
	
	/// <summary>
	/// Starts the load only while no template is held. The success callback draws any attachments
	/// that SetGift stored in the meantime.
	/// </summary>
	public void Init()
	{
		if(_attachmentItemTemplate == null)
		{
			App.ResMgr.LoadAsync<GameObject>(this, "DropItem",
			                                              delegate(GameObject obj)
			{
				_attachmentItemTemplate = obj;
				UpdateAttachment();
			},
			                                              delegate(string err)
			{
				UnityEngine.Debug.LogError("###Load DropItem failed: " + err);
			});
		}

	}

	/// <summary>
	/// Hides every cached row, then reshows and refills the first N, cloning new children only when
	/// the cache is shorter than the list. Example: 5 cached rows and 3 attachments leave rows 3
	/// and 4 hidden.
	/// </summary>
	private void UpdateAttachment()
	{
		if (_attachmentItemTemplate == null)
        {
            return;            
        }

        int attachmentRealCount = mMailAttachments.Count;

		foreach(DropItem drop in dropItemCache)
		{
			drop.gameObject.SetActive(false);
		}


        for (int i = 0; i < attachmentRealCount; i++)
        {

			DropItem drop = null;

            if (i >= dropItemCache.Count)
            {
                GameObject child;
                child = (GameObject)UnityEngine.Object.Instantiate(_attachmentItemTemplate);
                drop = child.GetComponent<DropItem>();
                dropItemCache.Add(drop);
                Utils.AddChildAndReset(gridAttachment.gameObject, child, true, true);
            }
			else
			{
				drop = dropItemCache[i];
			}
			
			drop.gameObject.SetActive(true);
			
			// Each attachment is converted to a Reward so the shared DropItem view can display it
			// with the count under the icon.
			proto_structs.Reward rewardInfo =  MailProxy.GetRewardInfoByMailAttachment(mMailAttachments[i]);
			
			drop.SetData(DropItemVO.CreatDropItemVO(rewardInfo, DropItemVO.DropStyle.CountBelowIcon));
        }
		

		 // Runs after the activation changes so the grid lays out only the visible rows and the
		 // scroll view returns to its start.
		 gridAttachment.Reposition();
		scrollAttachment.ResetPosition();
	}

	private void OnDestroy()
	{
		// Unloads only when the template was actually loaded, pairing with the LoadAsync in Init.
		if (_attachmentItemTemplate != null)
	        {
	        	App.ResMgr.Unload("DropItem", typeof(GameObject));
	        }
	}

	public void SetData(MailVo vo)
	{
		mVO = vo;
		Refresh();
	}
	
	public void Refresh()
	{
		if (mVO.HasAttachment())
		{
			ShowLargeMail();
		}
		else
		{
			ShowSmallMail();
		}

		ShowMailTxt();
	}

	private void ShowSmallMail()
	{
		attachmentRegion.SetActive(false);
		// Without attachments the text area uses the full width; the attachment layout below is
		// 435 units narrower in both the anchor and the label.
		mailContentAnchor.Size = new Vector2(1650, mailContentAnchor.height);
		lblMailContent.width = 1490;

	}

	private void ShowLargeMail()
	{
		attachmentRegion.SetActive(true);
		mailContentAnchor.Size = new Vector2(1215, mailContentAnchor.height);
		lblMailContent.width = 1055;

		// Once the attachments are claimed, the collect button is disabled and relabelled.
		btnCollectAll.GetComponent<UIButton>().isEnabled = !mVO.HasClaimed();
		lblBtnCollect.text = mVO.HasClaimed() ? DI18n.T("button.claimed") : DI18n.T("button.claim");

		SetGift(mVO.MailContent.attachments);
	}

	private void ShowMailTxt()
	{
		// System mail uses a fixed portrait and icon, hides the level, alliance name and banner,
		// and disables reply.
		if (mVO.IsSystemMessage())
		{
			sprPlayer.spriteName = "npc_fte01";
			allianceName.gameObject.SetActive(false);
			campFlag.spriteName = "console_mail";
			senderLv.gameObject.SetActive(false);
			allianceBannerAnchor.SetActive(false);

			btnReply.isEnabled = false;
		}
		else
        {
			btnReply.isEnabled = true;
			
            sprPlayer.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, mVO.senderInfo.playerIcon);
			// The camp value is used directly as an index into the CampIcon array.
			campFlag.spriteName = RankListProxy.CampIcon[(int)mVO.senderInfo.camp];
			senderLv.gameObject.SetActive(true);
			senderLv.text = mVO.senderInfo.playerLevel.ToString();
			if (!string.IsNullOrEmpty(mVO.senderInfo.allianceId))
			{
				allianceName.gameObject.SetActive(true);
				allianceBannerAnchor.SetActive(true);

				allianceName.text = "[" + mVO.senderInfo.allianceTag + "]" + mVO.senderInfo.allianceName;

				// The banner prefab is instantiated once and reused on later refreshes, so only
				// its flag string changes.
				if (mAllianceBanner == null)
				{
					mAllianceBanner = Utils.AddPrefab(allianceBannerTemplate, allianceBannerAnchor, Vector3.zero);
				}
				GameObject banner = mAllianceBanner;
				AllianceBanner ab = banner.GetComponent<AllianceBanner>();
				ab.SetFlagStr(mVO.senderInfo.allianceFlag);
			}
			else
			{
				allianceName.gameObject.SetActive(false);
				allianceBannerAnchor.SetActive(false);
			}

		}

		lblPlayerName.text = mVO.senderInfo.playerName;

		string mailSubject = mVO.subjectTrans.Text;
		// The alliance prefix takes precedence over the camp prefix if both tests hold.
		if (mVO.IsAllianceMessage())
		{
			mailSubject = DI18n.T("dialog.alliance_mail.prefix") + mailSubject;
		}
		else if (mVO.IsCampMessage())
		{
			mailSubject = DI18n.T("dialog.camp_mail.prefix") + mailSubject;
		}
		this.subject.text = mailSubject;

		lblTime.text = TimeFormatter.FormatForMailDisplay(App.ProxyMgr.ApplicationProxy.SecondsSince(mVO.createdAt));

		lblMailContent.text = mVO.contentTrans.Text;
	}

	/// <summary>
	/// Copies the list before sorting, so the caller's list keeps its order. Gold sorts first. Any
	/// comparison involving food, wood or silver is treated as equal. Two normal items order by
	/// ascending item_order, and a missing item config counts as equal.
	/// </summary>
	public void SetGift(List<proto_structs.MailAttachment> list)
	{
		mMailAttachments.Clear();
		mMailAttachments.AddRange(list);
		mMailAttachments.Sort((x,y) => {
			if(x.type == proto_structs.ItemType.ITEM_GOLD)
			{
				return -1;
			}
			
			if(y.type == proto_structs.ItemType.ITEM_GOLD)
			{
				return 1;
			}
			
			if(x.type == proto_structs.ItemType.ITEM_FOOD || x.type == proto_structs.ItemType.ITEM_WOOD || x.type == proto_structs.ItemType.ITEM_SILVER || y.type == proto_structs.ItemType.ITEM_FOOD || y.type == proto_structs.ItemType.ITEM_WOOD || y.type == proto_structs.ItemType.ITEM_SILVER)
			{
				return 0;
			}
			
			if(x.type == proto_structs.ItemType.ITEM_NORMAL && y.type == proto_structs.ItemType.ITEM_NORMAL)
			{
				GDSKit.item itemX = GDSKit.item.GetInstance(x.name);
				GDSKit.item itemY = GDSKit.item.GetInstance(y.name);
				if(itemX == null || itemY == null)
				{
					return 0;
				}
				return (itemX.item_order).CompareTo(itemY.item_order);
			}
			return 0;
		});
		UpdateAttachment();
	}

	/// <summary>
	/// Returns the subject text without the translation suffix that Text may carry.
	/// </summary>
	public string GetSubjectNoSuffix()
	{
		return mVO.subjectTrans.TextNoTransSuffix;
	}

}
