using UnityEngine;
using proto_structs;

/// <summary>
/// Hands an artillery attack report to its view; share offers it to a chat channel.
/// </summary>
public class ArtilleryAttackReportMediator : ShowHideMediator<ArtilleryAttackReportView>
{
    private bool _shared;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        View.Init();
        View.hdlBtnShareClicked = info =>
            App.GUIMgr.OpenDialog(GUIDialogId.ChatShareDialog, new Tupple<ChatMsgType, ChatShareInfo>(ChatMsgType.SHARE_BATTLEREPORT, info));
    }

    /// <summary>
    /// A report shared in chat hides the share button and counts the feats for the sharer.
    /// </summary>
    public void SetSharedReport(bool shared)
    {
        _shared = shared;
    }

    public void SetData(MailVo mailVO)
    {
        View.SetData(mailVO, _shared);
    }

    public void SetCoordModel(GameObject coordModel)
    {
        View.SetCoordModel(coordModel);
    }
}
