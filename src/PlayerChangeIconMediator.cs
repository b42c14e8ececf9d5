/*
 * Lets the player pick a portrait from a grid numbered 1 to iconCount and sends the choice to the
 * server. The chosen id is kept in _icon, starting from the player's current portrait. Every tap
 * redraws the whole grid, so only the chosen row shows its marker.
 */
using proto_structs;

/// <summary>
/// Shows the portraits with the player's own chosen; a tap chooses one, confirm sends the portrait
/// change and closes once the server agrees.
/// </summary>
public class PlayerChangeIconMediator : Mediator<PlayerChangeIconDialog>
{
    private string _icon;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        _icon = App.ProxyMgr.PlayerProxy.player.icon;
        View.SetTexts(DI18n.T("dialog.change_icon.title"), DI18n.T("dialog.change_icon.desc"), DI18n.T("button.confirm"));
        View.hdlOk = () =>
        {
            RqPlayerInfoOperation rq = RequestVO.Create<RqPlayerInfoOperation>();
            rq.type = PlayerInfoOperationType.CHANGE_PLAYER_ICON;
            rq.playerIcon = _icon;
            // The view closes in the callback passed to SendProto, not straight after sending.
            App.SocketMgr.SendProto(common.RequestId.H_PLAYER_INFO_OPERATION, rq.rqData.seqNum, rq, true, () => View.CloseSelf());
        };
        ShowIcons();
    }

    void ShowIcons()
    {
        var rows = UIGridItems.Fill<PlayerIconItem>(View.iconGrid, "PlayerIconItem", View.iconCount);
        for (int i = 0; i < rows.Count; i++)
        {
            // Row i stands for portrait id i+1 as a string, e.g. row 0 is "1"; each row's click
            // lambda captures its own id.
            string icon = (i + 1).ToString();
            rows[i].sprIcon.spriteName = App.ProxyMgr.PlayerInfoProxy.GetPlayerIconSpriteName(PlayerIconType.Head, icon);
            rows[i].objSelected.SetActive(icon == _icon);
            UIEventListener.Get(rows[i].gameObject).onClick = go =>
            {
                _icon = icon;
                // Redraws every row so that the marker moves to the new choice.
                ShowIcons();
            };
        }
    }
}
