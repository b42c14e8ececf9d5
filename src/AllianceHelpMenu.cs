/*
 * Left-top chrome menu that slides in from the left when opened and back out when closed. It shows
 * a help button with the pending count only when that count is positive. Clicking the button runs
 * an injected callback and then shows a toaster.
 */
using UnityEngine;
using System;

/**
 * @MainChrome左上角的帮助菜单。
 */
public class AllianceHelpMenu : ChromeIconsMenu
{
	public UILabel lblHelp;
	public UILabel lblCount;
	public GameObject btnAllianceHelp;
	public Action hdlBtnAllianceClicked = null;

	public override void InitMenu(Chrome chrome)
	{
		base.InitMenu(chrome);
		
		//设置slideAnimation出入的位移
		var layout = GetComponent<GUIAnchor>();
		var width = layout.width;
		var posY = layout.Position.y;//这里必须用Position,不能用.y，因为会有计算偏差
		// Opening slides from one menu width off the left edge to x = 0 at the same y, and closing
		// reverses it; for example, width 200 goes from (-200, y) to (0, y).
		openingAnim = new GUIAnchorSlideAnimation(Utils.GetLayoutFromGUIView(this), //view
			new Vector2(-width, posY), 
			new Vector2(0, posY), 
			openDuration);
		closingAnim = new GUIAnchorSlideAnimation(Utils.GetLayoutFromGUIView(this), //view
			new Vector2(0, posY), 
			new Vector2(-width, posY), 
			closeDuration);
	}

	public void OnAllianceHelpClick()
	{
		if (hdlBtnAllianceClicked != null)
		{
			hdlBtnAllianceClicked();
		}

		App.GUIMgr.ShowTextToaster(DI18n.T("toaster.alliance_help_self"));
	}

	public void SetData(int allianceHelpCnt)
	{
		if(allianceHelpCnt > 0)
		{
			btnAllianceHelp.SetActive(true);
			lblHelp.text = DI18n.T ("common.help");
			lblCount.text = "" + allianceHelpCnt;
		}
		else
		{
			btnAllianceHelp.SetActive(false);
		}
	}
}
