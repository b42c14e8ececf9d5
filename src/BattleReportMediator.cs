using UnityEngine;
using proto_structs;

/// <summary>
/// Hands a battle report to its view; replay plays the report's battles back, share offers the
/// report to a chat channel.
/// </summary>
public class BattleReportMediator : ShowHideMediator<BattleReportView>
{
    private MailVo _vo;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.Init();
        View.hdlBtnReplayClicked = index => GameUtils.PlaybackCommonBattle(_vo.ReportContent.battleReportContent);
        View.hdlBtnShareClicked = info =>
            App.GUIMgr.OpenDialog(GUIDialogId.ChatShareDialog, new Tupple<ChatMsgType, ChatShareInfo>(ChatMsgType.SHARE_BATTLEREPORT, info));
    }

    public void SetData(MailVo mailVO)
    {
        _vo = mailVO;
        View.SetData(mailVO);
    }

    public void SetCoordModel(GameObject coordModel)
    {
        View.SetCoordModel(coordModel);
    }
}
