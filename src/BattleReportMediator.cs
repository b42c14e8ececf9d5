using UnityEngine;
using proto_structs;

/// <summary>
/// Hands a battle report to its view; replay plays the report's battles back, share offers the
/// report to a chat channel.
/// </summary>
public class BattleReportMediator : ShowHideMediator<BattleReportView>
{
    private MailVo _vo;
    private bool _shared;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.Init();
        View.hdlBtnReplayClicked = index => GameUtils.PlaybackCommonBattle(_vo.ReportContent.battleReportContent, _shared);
        View.hdlBtnShareClicked = info =>
            App.GUIMgr.OpenDialog(GUIDialogId.ChatShareDialog, new Tupple<ChatMsgType, ChatShareInfo>(ChatMsgType.SHARE_BATTLEREPORT, info));
    }

    /// <summary>
    /// A report shared in chat hides the share button, and its replay takes the sharer's side.
    /// </summary>
    public void SetSharedReport(bool shared)
    {
        _shared = shared;
    }

    public void SetData(MailVo mailVO)
    {
        _vo = mailVO;
        View.SetData(mailVO, _shared);
    }

    public void SetCoordModel(GameObject coordModel)
    {
        View.SetCoordModel(coordModel);
    }
}
