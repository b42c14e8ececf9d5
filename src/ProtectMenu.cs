using UnityEngine;

public class ProtectMenu : ChromeIconsMenu
{
	public UILabel lblTime;
	private int prev_remain_time = 0;

	public bool isHidden = false;

	/// <summary>
	/// The label updates on the first call (prev 0) and afterwards only once the time has dropped
	/// at least 3600 seconds below the last shown value, or has risen above it. E.g. after showing 7200, the next update
	/// is at 3600 or below.
	/// </summary>
	public void SetTime(int remain_time)
	{
		if (prev_remain_time != 0)
		{
			if (prev_remain_time - remain_time >= 3600 || remain_time > prev_remain_time)
				prev_remain_time = remain_time;
			else
				return;
		}
		else
		{
			prev_remain_time = remain_time;
		}
		
		lblTime.text = TimeFormatter.FormatH2M2S2Trim(remain_time, 2);
	}

	public override void InitMenu(Chrome chrome) 
	{
		base.InitMenu(chrome);

		var anchor = GetComponent<GUIAnchor>();
		// Opening slides from an x offset of anchor.Width to 0, and closing reverses it. The y
		// offset stays fixed.
		openingAnim = 
			new GUIAnchorSlideAnimation(Utils.GetLayoutFromGUIView(this), 
				new Vector2(anchor.Width, -anchor.position.y), 
				new Vector2(0, -anchor.position.y),
				openDuration);
		closingAnim =
			new GUIAnchorSlideAnimation(Utils.GetLayoutFromGUIView(this), 
				new Vector2(0, -anchor.position.y), 
				new Vector2(anchor.Width, -anchor.position.y),
				closeDuration);
	}

	public override void HideTemporally()
	{
		// Set before the base hide, so the mediator's per-frame update already sees it.
		isHidden = true;
		base.HideTemporally();
	}

	public override void ResumeFromHide()
	{
		base.ResumeFromHide();
		isHidden = false;
	}

	public void OnMenuClick()
	{
		App.GUIMgr.OpenDialog(GUIDialogId.BuffItemShop);
	}
}
