/*
 * Shows the player's gold in a label that slides in vertically by 90 units. PayMenuMediator fills
 * it at registration and on every PlayerUpdate, opens the payment dialog from the more button, and
 * registers that button for the tutorial.
 */
using UnityEngine;

public class PayMenu : ChromeIconsMenu
{
    public UILabel lblRuby;
    public UIButton btnMore;

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);

        // Opens from 90 units up to rest and closes back; this is a fixed offset, unlike MapMenu's
        // use of the anchor height.
        openingAnim = new GUIAnchorSlideAnimation(this.GetLayoutFromGUIView(),
            new Vector2(0f, 90), new Vector2(), openDuration);
        closingAnim = new GUIAnchorSlideAnimation(this.GetLayoutFromGUIView(),
            new Vector2(), new Vector2(0f, 90), closeDuration);
    }

    public void SetData(int rubyCnt)
    {
        lblRuby.text = string.Empty + rubyCnt;
    }
}

public class PayMenuMediator : Mediator<PayMenu>
{
    public override void OnRegister()
    {
        base.OnRegister();

        AddListener(EventId.PlayerUpdate, OnPlayerUpdate);

        UIEventListener.Get(View.btnMore.gameObject).onClick = OnClickMoreBtn;

        Refresh();

        AddListener(EventId.FTEInited, OnFTEInited);
    }

    void OnPlayerUpdate(object param)
    {
        Refresh();
    }

    void Refresh()
    {
        var player = App.ProxyMgr.PlayerProxy.player;

        // Player gold is cast to int for display.
        View.SetData((int)player.gold);

    }

    void OnClickMoreBtn(GameObject go)
    {
        App.GUIMgr.OpenDialog(GUIDialogId.Payment);
    }

    private void OnFTEInited(object param)
    {
        FTEMask.AddTrigger("mainChromePaymentMenu", View.btnMore.gameObject);
    }
}
