/*
 * One row in a mail list. It shows the sender, the subject with an alliance or camp prefix, the
 * mail's age, and an icon whose sprite and colour reflect attachment, read and claimed state. It
 * also switches in and out of edit mode, where the row slides right and its select toggle becomes
 * clickable.
 */
using UnityEngine;

public class MailItem : MonoBehaviour
{
	public UILabel lblTitle;
	public UILabel lblSummary;
	public UILabel lblTime;
	public UISprite sprType;
	public Transform movable;
	public UIToggle tglSelect;
	public Color SummaryReadColor;
	public Color SummaryUnReadColor;

	private MailVo mVO;


	public void SetData(MailVo vo)
	{
		mVO = vo;
		Refresh();
	}
	
	public void Refresh()
	{
		lblTitle.text = mVO.senderInfo.playerName;

		string mailSubject = mVO.subjectTrans.Text;
		if (mVO.IsAllianceMessage())
		{
			mailSubject = DI18n.T("dialog.alliance_mail.prefix") + mailSubject;
		}
		else if (mVO.IsCampMessage())
		{
			mailSubject = DI18n.T("dialog.camp_mail.prefix") + mailSubject;
		}
		lblSummary.text = mailSubject;
		lblTime.text = TimeFormatter.FormatForMailDisplay(App.ProxyMgr.ApplicationProxy.SecondsSince(mVO.createdAt));
		
		sprType.spriteName = mVO.HasAttachment() ? "mail_gift" : "console_mail";

		lblSummary.color = mVO.HasRead() ? SummaryReadColor : SummaryUnReadColor;
		// The icon is dimmed to the read colour when an attachment mail is claimed or a plain mail
		// is read; otherwise it stays white.
		sprType.color = (mVO.HasAttachment() && mVO.HasClaimed()  || !mVO.HasAttachment() && mVO.HasRead()) ? SummaryReadColor : Color.white;
	}

	public MailVo VO
	{
		get {
			return mVO;
		}
	}

	/// <summary>
	/// Slides the content 100 units right over 0.2 seconds, enables the select toggle's collider
	/// and hides the time. ChangeToEditImmediately does the same without animation.
	/// </summary>
	public void ChangeToEdit()
	{
		movable.localPositionTo(0.2f, new Vector3(100f, 0, 0), false);
		tglSelect.GetComponent<BoxCollider>().enabled = true;
		lblTime.gameObject.SetActive(false);
	}

	public void ChangeToEditImmediately()
	{
		movable.localPosition = new Vector3(100f, 0, 0);
		tglSelect.GetComponent<BoxCollider>().enabled = true;
		lblTime.gameObject.SetActive(false);
	}

	/// <summary>
	/// Undoes edit mode: moves the content back, disables the toggle's collider, clears the
	/// selection and shows the time again.
	/// </summary>
	public void Reset()
	{
		movable.localPosition = Vector3.zero;
		tglSelect.GetComponent<BoxCollider>().enabled = false;
		tglSelect.value = false;
		lblTime.gameObject.SetActive(true);
	}
}
