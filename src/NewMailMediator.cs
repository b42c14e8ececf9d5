/*
 * Mediates the new-mail dialog. OnOpen chooses the recipient from the parameter's exact type: a
 * player with an optional subject, a player alone, an alliance, or a camp. A null parameter opens
 * a blank mail. SendMail tries the alliance, then the camp, then the player route; each route
 * rejects blank fields and, on a successful send, closes the dialog and shows a toast. The
 * selection handlers hide placeholder labels and swap colliders between the body input and its
 * label.
 */
using UnityEngine;
using proto_structs;
using common;

public class NewMailMediator : Mediator<NewMailDialog> {

	private RpPlayerInfo mPlayerReceiver;
	private AllianceInfo mAllianceReceiver;
	/// <summary>
	/// Neutral stands for "no camp recipient" throughout this class.
	/// </summary>
	private CampType mCampReceiver = CampType.CAMP_TYPE_NEUTRAL;

	public NewMailMediator():base() {
	}

	public override void OnRegister() {
		base.OnRegister ();
		AddListeners ();
	}

	public override void OnOpen ( object param ) {
		if (param != null) {
			string subject = null;
			System.Type type = param.GetType ();
			// Types are compared exactly, so a subclass of any of these types matches no branch.
			if (type == typeof(Tupple<RpPlayerInfo, string>)) {
				Tupple<RpPlayerInfo, string> comb = param as Tupple<RpPlayerInfo, string>;
				mPlayerReceiver = comb.Item1;
				subject = comb.Item2;
			}
			else if (type == typeof(RpPlayerInfo)) {
				mPlayerReceiver = param as RpPlayerInfo;
			}
			else if (type == typeof(AllianceInfo)) {
				mAllianceReceiver = param as AllianceInfo;
			}
			else if (type == typeof(CampType)) {
				mCampReceiver = (CampType)param;
			}
			// A player recipient takes precedence over an alliance, and an alliance over a camp.
			// The camp branch sets only the receiver and does not call View.Init.
			if (mPlayerReceiver != null) {
				View.Init (DI18n.T ("button.reply"));
				View.SetReceiver (mPlayerReceiver);
				if (subject != null)
					View.SetSubject (subject);
			}
			else if (mAllianceReceiver != null) {
				View.Init (DI18n.T ("button.mail"));
				View.SetReceiver (mAllianceReceiver);
			}
			else if (mCampReceiver != CampType.CAMP_TYPE_NEUTRAL) {
				View.SetReceiver (mCampReceiver);
			}
		}
		else {
			View.Init (DI18n.T ("button.mail"));
		}
	}

	private void AddListeners() {
		UIEventListener.Get (View.btnSend.gameObject).onClick += SendMail;
		EventDelegate.Add (View.receiverInput.onSelected, OnSelectInput);
		EventDelegate.Add (View.subjectInput.onSelected, OnSelectInput);
		EventDelegate.Add (View.bodyInput.onSelected, OnSelectInput);
		EventDelegate.Add (View.receiverInput.onDeSelected, OnDeSelectInput);
		EventDelegate.Add (View.subjectInput.onDeSelected, OnDeSelectInput);
		EventDelegate.Add (View.bodyInput.onDeSelected, OnDeSelectInput);
		EventDelegate.Add (View.bodyInput.onChange,OnChange);
	}

	/// <summary>
	/// Resizes the dialog's bounds to the body label whenever the body text changes.
	/// </summary>
	private void OnChange() {
		View.SetBounds (View.lblBodyContent.width, View.lblBodyContent.height);
	}

	private void OnSelectInput() {
		if (View.receiverInput.isSelected) {
			View.lblReceiverDefault.gameObject.SetActive (false);
		}
		if (View.subjectInput.isSelected) {
			View.lblSubjectDefault.gameObject.SetActive (false);
		}
		if (View.bodyInput.isSelected) {
			// While the body is being edited, clicks go to the content label's collider instead of
			// the input's.
			View.bodyInput.GetComponent<BoxCollider> ().enabled = false;
			View.lblBodyContent.GetComponent<BoxCollider> ().enabled = true;
			View.lblBodyDefault.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Shows each placeholder again only for fields left empty, and restores the body input's
	/// collider.
	/// </summary>
	private void OnDeSelectInput() {
		View.lblReceiverDefault.gameObject.SetActive (string.IsNullOrEmpty(View.receiverInput.value));
		View.lblSubjectDefault.gameObject.SetActive (string.IsNullOrEmpty (View.subjectInput.value));
		View.lblBodyDefault.gameObject.SetActive (string.IsNullOrEmpty (View.bodyInput.value));
		View.bodyInput.GetComponent<BoxCollider> ().enabled = true;
		View.lblBodyContent.GetComponent<BoxCollider> ().enabled = false;
	}

	/// <summary>
	/// Whitespace-only fields are rejected. For example, a subject of "  " trims to empty and opens
	/// the no-title popup.
	/// </summary>
	private void SendMail (GameObject go) {
		if (mAllianceReceiver != null) {
			SendAllianceMail (AllianceMessageRecipientType.ALLIANCE_MESSAGE_RECIPIENT_TYPE_ALL);
			return;
		}

		if (mCampReceiver != CampType.CAMP_TYPE_NEUTRAL) {
			SendCampMail();
			return;
		}
		string receiver = View.receiverInput.value;
		if (mPlayerReceiver != null) {
			// A player recipient given at open time replaces whatever was typed in the receiver
			// field.
			receiver = mPlayerReceiver.playerName;
		}
		string trimmed = receiver.Trim();
		if (string.IsNullOrEmpty(trimmed)) {
			App.GUIMgr.OpenConfirmation(DI18n.T("popup.no_target_for_new_mail"), null);
			return;
		}
		string subject = View.subjectInput.value;
		trimmed = subject.Trim ();
		if (string.IsNullOrEmpty(trimmed)) {
			App.GUIMgr.OpenConfirmation(DI18n.T("popup.no_title_for_new_mail"), null);
			return;
		}
		string content = View.bodyInput.value;
		trimmed = content.Trim ();
		if (string.IsNullOrEmpty(trimmed)) {
			App.GUIMgr.OpenConfirmation(DI18n.T("popup.no_content_for_new_mail"), null);
			return;
		}
		RqSendPlayerMail req = RequestVO.Create<RqSendPlayerMail>();
		// The recipient is sent by name only, with an empty id. The untrimmed name, subject and
		// content are sent.
		req.recipientId = string.Empty;
		req.recipientName = receiver;
		req.subject = subject;
		req.content = content;
		App.SocketMgr.SendProto(RequestId.H_SEND_PLAYER_MESSAGE, req.rqData.seqNum, req, true,
			() => {
				View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore, null);
				App.GUIMgr.ShowTextToaster(DI18n.T("toaster.send_mail_successfully"), -1.0f, false);
			}, null);
	}

	/// <summary>
	/// Sends to the recipient type passed in, which SendMail sets to the whole alliance. It returns
	/// silently when no alliance recipient is set.
	/// </summary>
	private void SendAllianceMail(AllianceMessageRecipientType recipientType) {
		if (mAllianceReceiver == null) {
			return;
		}
		RqAllianceMessage req = RequestVO.Create<RqAllianceMessage>();
		string trimmed = string.Empty;
		string subject = View.subjectInput.value;
		trimmed = subject.Trim();
		if (string.IsNullOrEmpty(trimmed)) {
			App.GUIMgr.OpenConfirmation(DI18n.T("popup.no_title_for_new_mail"), null);
			return;
		}
		string content = View.bodyInput.value;
		trimmed = content.Trim();
		if (string.IsNullOrEmpty(trimmed)) {
			App.GUIMgr.OpenConfirmation(DI18n.T("popup.no_content_for_new_mail"), null);
			return;
		}
		req.recipientType = recipientType;
		req.content = content;
		req.subject = subject;
		App.SocketMgr.SendProto(RequestId.H_SEND_ALLIANCE_MESSAGE, req.rqData.seqNum, req, true,
			() => {
				View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore, null);
				App.GUIMgr.ShowTextToaster(DI18n.T("toaster.send_mail_successfully"), -1.0f, false);
			}, null);
	}

	private void SendCampMail()
	{
		string trimmed = string.Empty;
		string subject = View.subjectInput.value;
		trimmed = subject.Trim();
		if (string.IsNullOrEmpty(trimmed))
		{
			App.GUIMgr.OpenConfirmation(DI18n.T("popup.no_title_for_new_mail"), null);
			return;
		}
		string content = View.bodyInput.value;
		trimmed = content.Trim();
		if (string.IsNullOrEmpty(trimmed))
		{
			App.GUIMgr.OpenConfirmation(DI18n.T("popup.no_content_for_new_mail"), null);
			return;
		}
		// The camp request carries only subject and content, with no recipient field.
		RqSendCampLeaderMail req = RequestVO.Create<RqSendCampLeaderMail>();
		req.subject = subject;
		req.content = content;
		App.SocketMgr.SendProto(RequestId.H_SEND_CAMP_LEADER_MAIL, req.rqData.seqNum, req, true,
			() => {
				View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore, null);
				App.GUIMgr.ShowTextToaster(DI18n.T("toaster.send_mail_successfully"), -1.0f, false);
			}, null);
	}
}
