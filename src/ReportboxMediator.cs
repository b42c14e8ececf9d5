/*
 * Drives the report mailbox. It pages report mails from the mail proxy into a MailList, manages
 * edit mode and the selection of mails to delete, and opens a report dialog when an item is read.
 * Listeners are attached once in OnRegister, while OnOpen reinitializes the view and loads a page
 * each time the mediator is reused. Every deletion path sets the MailList to null, so the next
 * RequestNewReports starts again from page 1. A MailDeleted event that arrives while the mailbox
 * is hidden sets a flag, and the list is rebuilt on return from the report dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReportboxMediator : Mediator<ReportboxView>
{
	/// <summary>
	/// Set by OnReportDelete while the object is inactive, and cleared in ReturnAfterRead.
	/// </summary>
	private bool mHasDeleteMailWhenHide;
	
	/// <summary>
	/// Holds every page fetched so far. Null means the next request rebuilds the list from page 1.
	/// </summary>
	private MailList _mailList= new MailList();

	public ReportboxMediator()
	{
	}

	public override void OnRegister()
	{
		base.OnRegister();
		AddListeners();
	}

	public override void OnOpen(object param)
	{
		// Mediatorの再利用のため、Removeの後に初期設定するようにしました。

		View.Init();
		RequestNewReports();
	}

	private void AddListeners()
	{
		View.readHandler = ReadThisMail;
		View.requestNewReportHandler = RequestNewReports;
		View.prepare2deleteHandler = Add2Prepare2Delete;
		UIEventListener.Get(View.btnEdit.gameObject).onClick += Switch2EditIn;
		UIEventListener.Get(View.btnDelete.gameObject).onClick += DeleteMails;
		UIEventListener.Get(View.btnDeleteAll.gameObject).onClick += DeleteAllMails;

		AddListener(EventId.MailDeleted, OnReportDelete);
	}

	private void Add2Prepare2Delete(GameObject go)
	{
		var toggle = go.GetComponent<UIToggle>();
		// The toggle's state decides whether the item's VO is added to or removed from the
		// deletion set.
		if(toggle.value)
			View.prepare2Delete.Add(go.GetComponentInParent<ReportItem>().VO);
		else
			View.prepare2Delete.Remove(go.GetComponentInParent<ReportItem>().VO);
		View.UpdateDeleteButton();
	}

	private void Switch2EditIn(GameObject go)
	{
		// Edit mode does not open on an empty list.
		if(View.reports.Count == 0)
			return;
		if(View.curState == MailboxViewState.EDIT_OUT)
		{
			View.curState = MailboxViewState.EDIT_IN;
			View.PlayOpenEditAnim();
		}
		else
		{
			Switch2EditOut();
		}
	}

	private void Switch2EditOut()
	{
		View.curState = MailboxViewState.EDIT_OUT;
		View.prepare2Delete.Clear();
		View.CloseEdit();
	}
	
	private void DeleteMails(GameObject go)
	{
		var list = new List<string>();
		foreach(var m in View.prepare2Delete)
		{
			if(m.CanBeDeleted())
				list.Add(m.id);
		}
		// If any selected mail cannot be deleted, a notice appears. Only the deletable ids are
		// sent to the server.
		if(list.Count < View.prepare2Delete.Count)
		{
            App.GUIMgr.OpenConfirmation(DI18n.T("popup.attachment_not_received"), null);
		}
		App.ProxyMgr.MailProxy.BulkDeleteMails(list.ToArray());
		View.prepare2Delete.Clear();
		Switch2EditOut();
		// Clearing the list makes the next request fetch page 1 into a fresh MailList.
		_mailList = null;
		RequestNewReports();
		View.reportList.ResetPosition();
	}

	private void DeleteAllMails(GameObject go)
	{
        App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, new Tupple<string, Action>(DI18n.T("popup.delete_all_reports"),
		                                                                          	() =>
		                                                                          	{
																						App.ProxyMgr.MailProxy.DeleteAllByType(proto_structs.MailCategory.MAIL_CATEGORY_REPORTS);
																						Switch2EditOut();
																						_mailList = null;
																						RequestNewReports();
		                                                                          	}));
	}

	public void RequestNewReports()
	{
		if(_mailList == null)
			_mailList = new MailList();
		// A totalPage of -1 is treated as unknown and always fetches. Otherwise fetching stops
		// once currentPage reaches totalPage; with currentPage 2 and totalPage 2, nothing is
		// requested.
		if(_mailList.totalPage == -1 || _mailList.currentPage < _mailList.totalPage )
		{
			var ret = App.ProxyMgr.MailProxy.SelectTotalMessageByTypeAndPage(proto_structs.MailCategory.MAIL_CATEGORY_REPORTS, _mailList.currentPage + 1);
			_mailList.AddData(ret);
			_mailList.currentPage++;
			_mailList.totalPage = ret.totalPage;
			View.SetData(_mailList.GetMailList());
		}
	}

	public void ReadThisMail(GameObject go)
	{
		var reportItem = go.GetComponent<ReportItem>();
		// The dialog receives the whole loaded list plus the id of the chosen report.
		var t = new Tupple<MailList, string>();
		t.Item1 = _mailList;
		t.Item2 = reportItem.VO.id;

		// 報告書を対象にする
		var mvoList = new List<MailVo>();
		mvoList.Add(reportItem.VO);
		// The mail is marked read before the dialog opens.
		App.ProxyMgr.MailProxy.BulkReadMails(mvoList);

		App.SoundMgr.Play("se_other_page");

		// BeforeOpenReportDialog hides the main chrome and ReturnAfterRead brings it back.
		App.GUIMgr.OpenDialog(GUIDialogId.Report, t,
		                      BeforeOpenReportDialog(),
		                      ReturnAfterRead(reportItem),
		                      GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
	}

	private IEnumerator BeforeOpenReportDialog()
	{
		App.GUIMgr.MainChrome.HideExcept(null);
		yield break;
	}

	private IEnumerator ReturnAfterRead(ReportItem reportItem)
	{
		App.GUIMgr.MainChrome.ResumeFromHide();

		// A deletion while hidden forces a reload from page 1. Otherwise the existing list is only
		// refreshed.
		if(mHasDeleteMailWhenHide)
		{
			mHasDeleteMailWhenHide = false;
			_mailList = null;
			RequestNewReports();
		}
		else
		{
			View.UpdateReportList();
		}
		yield break;
	}

	private void OnReportDelete(object param)
	{
		// The flag is only recorded while the object is inactive in the hierarchy.
		if(!gameObject.activeInHierarchy) {
			mHasDeleteMailWhenHide = true;
		}
	}
}
