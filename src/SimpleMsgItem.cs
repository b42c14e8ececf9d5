/*
 * Displays one short chat line whose text may contain share links.
 */
using UnityEngine;
using System.Collections.Generic;
using proto_structs;

public class SimpleMsgVO
{
	public string msg;
	public List<ShareInfo> shareInfos;

    public int lines = 1;

    public SimpleMsgVO(string msg, List<ShareInfo> _infos)
	{
		this.msg = msg;
		this.shareInfos = _infos;

        string returning;
        ChatUtil.simpleMsgLable.Wrap(msg, out returning);
        // Line count comes from wrapping with ChatUtil.simpleMsgLable; a wrapped result with one
        // newline gives 2 lines.
        lines = returning.Split('\n').Length;
    }
}

public class SimpleMsgItem : MonoBehaviour
{
	public UILabel msg;
	SimpleMsgVO msgVO;

	public void SetData(SimpleMsgVO _msgVo)
	{
		this.msgVO = _msgVo;
        msg.text = App.ProxyMgr.ChatProxy.ReplaceEmojiStr(msgVO.msg);
        var anchor = GetComponent<GUIAnchor>();
        // Height follows the label after the text is set, plus 5 units of padding; width is
        // unchanged.
        anchor.Size = new Vector2(anchor.Width, msg.height + 5);
    }

    public void OnMsgClicked()
    {
        string url = msg.GetUrlAtPosition(UICamera.lastWorldPosition);
        if (!string.IsNullOrEmpty(url))
        {
            // Link text is read as a decimal index into shareInfos, so 0 opens the first share.
            int index = System.Convert.ToInt32(url);
            ShareInfo info = msgVO.shareInfos[index];
            ChatShareUtils.ClickShare(info);            
        } else if (!App.GUIMgr.MainChrome.eventMenu.Activated )
        {
            // A tap outside any link opens the full chat menu, unless the event menu is active.
            App.GUIMgr.OpenDialog(GUIDialogId.newChatFullMenu,null,null,null, GUIMgr.GUIDialogWaitOption.Inherited);
            App.GUIMgr.MainChrome.OpenChatFullMenu();
        }
    }
}
