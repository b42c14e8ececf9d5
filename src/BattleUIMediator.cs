/*
 * Passes battle and parade events on to BattleUIView. InitBattleUIData stores the data that the
 * later ShowBattleUI and LoginComplete handlers hand over, so it has to arrive first. Parade start
 * passes null, which leaves the buttons untouched and hides the round banner. Closing either mode
 * resets the parent's alpha and restores the local position captured at registration.
 */
using System;
using UnityEngine;

public class BattleUIMediator : Mediator<BattleUIView>
{
	private bool mIsShowing;

	private BattleUIData uiData;

	private float tweenTime = 0.4f;

	private Vector3 origLocalPos = Vector3.zero;

	public override void OnRegister()
	{
		base.OnRegister();
		this.AddListener(EventId.InitBattleUIData, new EventKit.EventHandler(this.InitBattleUIData));
		this.AddListener(EventId.ShowBattleUI, new EventKit.EventHandler(this.OnBattleStart));
		this.AddListener(EventId.CloseBattleUI, new EventKit.EventHandler(this.OnBattleEnd));
		this.AddListener(EventId.ShowParadeUI, new EventKit.EventHandler(this.OnParadeStart));
		this.AddListener(EventId.CloseParadeUI, new EventKit.EventHandler(this.OnParadeEnd));
		this.AddListener(EventId.LoginComplete, new EventKit.EventHandler(this.OnCreatedPlayerSuccess));
		// Captured once so both close handlers can put the parent back where it was at
		// registration.
		this.origLocalPos = this.View.parent.gameObject.transform.localPosition;
	}

	private void InitBattleUIData(object param)
	{
		this.uiData = (param as BattleUIData);
	}

	private void OnBattleStart(object param)
	{
		this.View.Init(this.uiData);
	}

	private void OnBattleEnd(object param)
	{
		this.View.CloseView();
		this.View.parent.GetComponent<UIWidget>().alpha = 1f;
		this.View.parent.gameObject.transform.localPosition = this.origLocalPos;
	}

	private void OnParadeStart(object param)
	{
		this.View.parent.GetComponent<UIWidget>().alpha = 1f;
		this.View.Init(null);
	}

	private void OnCreatedPlayerSuccess(object param)
	{
		this.View.OnPlayerCreated(this.uiData);
	}

	private void OnParadeEnd(object param)
	{
		this.View.CloseView();
		this.View.parent.GetComponent<UIWidget>().alpha = 1f;
		this.View.parent.gameObject.transform.localPosition = this.origLocalPos;
	}

	private void ShowAndHideUI()
	{
	}

	/// <summary>
	/// Reads the shared proxy from App.ProxyMgr rather than the stored uiData.
	/// </summary>
	public void UpdateBattleUI()
	{
		this.View.UpdateView(App.ProxyMgr.BattleUIProxy);
	}
}
