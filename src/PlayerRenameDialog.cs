/*
 * Rename form. Init resets the form. On commit, the input is formatted and cut to its stored
 * length limit, then CheckPlayerName validates it locally. Names of three or more characters go to
 * hdlCheckName, and only SetCheckResult with an ok verdict enables the rename button. Confirming
 * passes the label text to hdlRenameBtnClicked.
 */
using System;
using UnityEngine;

public class PlayerRenameDialog : GUIDialog
{
	public UIInput inputPlayerName;
	public UILabel lblPlayerName;
	public UILabel lblNoInput;
	public UILabel lblExplanation;
	
	public UILabel lblCheckResult;
	public UISprite sprCost;
	public UILabel lblCost;
	public UISprite sprNotMeet;
	public UISprite sprMeet;
	public UIButton btnRename;
	public UILabel lblRename;
	public UILabel lblReturn;

	public Color colCheckOk;
	public Color colCheckWrong;

	public UILabel lblFirstTip;

	/// <summary>
	/// Holds the input's configured limit. Init sets the input's own limit to 0, and
	/// OnNewNameCommit applies this stored value.
	/// </summary>
	private int mCharacterLimit;

	public Action<string> hdlRenameBtnClicked;
	public Action<string> hdlCheckName;
	public Action hdlReturnBtnClicked;

	public void Init(bool showFirstTip)
	{
		Utils.SetActive(lblNoInput.gameObject, true);
		Utils.SetActive(lblCheckResult.gameObject, false);
		Utils.SetActive(lblExplanation.gameObject, true);
		Utils.SetActive(lblFirstTip.gameObject, showFirstTip);
		// Stays disabled until a server check comes back ok.
		btnRename.isEnabled = false;

		lblNoInput.text = DI18n.T("dialog.rename.inputtip");
		lblFirstTip.text = DI18n.T("dialog.change_name.free");
		lblNoInput.color = new Color(255f/255f, 248f/255f, 202f/255f, 255f/255f);
		lblExplanation.text = DI18n.T("dialog.rename.rule");
		lblPlayerName.text = string.Empty;
		lblReturn.text = DI18n.T("button.cancel");
		lblRename.text = DI18n.T("button.confirm");
		
		// The cost icon shows when HasRename is true, the same case in which the mediator checks
		// gold.
		Utils.SetActive(sprCost.gameObject, App.ProxyMgr.PlayerProxy.HasRename());
		lblCost.text = PlayerInfoProxy.ReanmeCostGold.ToString();

		// The limit is read before it is overwritten on the next line; reversing the order would
		// lose it.
		mCharacterLimit = inputPlayerName.characterLimit;
		inputPlayerName.characterLimit = 0;

		UIEventListener.Get(inputPlayerName.gameObject).onClick = OnNameEditClicked;

		inputPlayerName.activeTextColor = new Color(255f / 255f, 248f / 255f, 202f / 255f, 255f / 255f);
		inputPlayerName.caretColor = new Color(255f / 255f, 248f / 255f, 202f / 255f, 255f / 255f);

	}
	
	public void SetCheckResult(proto_structs.RpCheckPlayerName checkResult)
	{
		Utils.SetActive(lblCheckResult.gameObject, true);
		Utils.SetActive(lblExplanation.gameObject, false);
		// The pass and fail icons are set to opposite states, so exactly one of them is visible.
		Utils.SetActive(sprNotMeet.gameObject, !checkResult.isOk);
		Utils.SetActive(sprMeet.gameObject, checkResult.isOk);
		
		if(checkResult.isOk)
		{
			lblCheckResult.text = DI18n.T("dialog.rename.ok");
			lblCheckResult.color = colCheckOk;
			btnRename.isEnabled = true;
		}
		else
		{
			// A failed check shows the server's error message as it was sent.
			lblCheckResult.text = checkResult.errorMessage;
			lblCheckResult.color = colCheckWrong;
			btnRename.isEnabled = false;

		}
		// The text has changed, so the label is re-anchored when it has an anchor.
		GUIAnchor anchor = lblCheckResult.GetComponent<GUIAnchor>();
		if(anchor!=null)
		{
			anchor.UpdateToAnchor();
		}
	}

	//调用检测长度，且不少于3，则调用服务器检测
	public void CheckPlayerName()
	{
		// Every check disables the button first; only an ok result from SetCheckResult enables it
		// again.
		btnRename.isEnabled = false;

		// Checks the text of lblPlayerName, not inputPlayerName.value.
		if (string.IsNullOrEmpty(lblPlayerName.text))
		{
			Utils.SetActive(lblNoInput.gameObject, true);
			Utils.SetActive(lblExplanation.gameObject, true);
		}
		else if (lblPlayerName.text.Length < 3)
		{
			// Example: "ab" shows the length message and makes no server call.
			Utils.SetActive(lblCheckResult.gameObject, true);
			Utils.SetActive(lblExplanation.gameObject, false);
			lblCheckResult.text = DI18n.T("dialog.rename.length");
			lblCheckResult.color = colCheckWrong;
			Utils.SetActive(sprNotMeet.gameObject, true);
			Utils.SetActive(sprMeet.gameObject, false);
			GUIAnchor anchor = lblCheckResult.GetComponent<GUIAnchor>();
			if (anchor != null)
			{
				anchor.UpdateToAnchor();
			}
		}
		else
		{
			Utils.SetActive(lblCheckResult.gameObject, false);
			Utils.SetActive(lblExplanation.gameObject, false);
			if (hdlCheckName != null)
			{
				hdlCheckName(lblPlayerName.text);
			}
		}
	}
	
	public void OnRenameBtnClicked()
	{
		if(hdlRenameBtnClicked != null)
			hdlRenameBtnClicked(lblPlayerName.text);
	}

	public void OnReturnBtnClicked()
	{
		if(hdlReturnBtnClicked != null)
			hdlReturnBtnClicked();
	}

	/// <summary>
	/// Deselects the input, formats the text and cuts it to the stored limit. The result is written
	/// back to the input before the check runs.
	/// </summary>
	public void OnNewNameCommit()
	{
		inputPlayerName.isSelected = false;
		string commitStr = Utils.FormatInputFinalString(inputPlayerName.value);
		commitStr = UIInput.InterceptionByLength(commitStr, mCharacterLimit);
		inputPlayerName.value = commitStr;
		CheckPlayerName();
	}

	public void OnNameEditClicked(GameObject obj)
	{
		// While editing, hides the placeholder and any previous result and shows the naming rules.
		if (inputPlayerName.isSelected)
		{
			Utils.SetActive(lblNoInput.gameObject, false);
			Utils.SetActive(lblCheckResult.gameObject, false);
			Utils.SetActive(lblExplanation.gameObject, true);
		}
	}
}
