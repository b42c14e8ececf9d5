using UnityEngine;
using proto_structs;

/// <summary>
/// Hands an artillery attack report to its view; share offers it to a chat channel.
/// </summary>
public class ArtilleryAttackReportMediator : ShowHideMediator<ArtilleryAttackReportView>
{
    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.Init();
        View.hdlBtnShareClicked = info =>
            App.GUIMgr.OpenDialog(GUIDialogId.ChatShareDialog, new Tupple<ChatMsgType, ChatShareInfo>(ChatMsgType.SHARE_BATTLEREPORT, info));
    }

    public void SetData(MailVo mailVO)
    {
        View.SetData(mailVO, false);
    }

    public void SetCoordModel(GameObject coordModel)
    {
        View.SetCoordModel(coordModel);
    }
}
