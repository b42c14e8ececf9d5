/*
 * Shows a gold amount, a prompt and a buy-button title copied from a GoldFinishInfo; clicking buy
 * runs the supplied callback, then closes the dialog. Init attaches the click handler and Dispose
 * clears it.
 */
using System;
using UnityEngine;

public class GoldFinishDialog : GUIDialog
{
    public Action CallbackConfirm;
    public UILabel labelConfirm;
    public UIButton buttonBuy;
    public UILabel labelGold;

    public void Init()
    {
        UIEventListener.Get(buttonBuy.gameObject).onClick = OnButtonBuyClicked;
    }

    public void SetData(GoldFinishInfo info)
    {
        labelGold.text = info.gold.ToString ();
        labelConfirm.text = info.confirm;
        buttonBuy.title.text = info.buy;
        CallbackConfirm = info.callbackConfirm;
    }

    public void Dispose()
    {
        UIEventListener.Get(buttonBuy.gameObject).onClick = null;
    }

    private void OnButtonBuyClicked(GameObject go)
    {
        // Called without a null check, so SetData must have supplied a callback first.
        CallbackConfirm();
        CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);
    }
}

public class GoldFinishInfo
{
    public int gold;
    public string confirm;
    public string buy;
    public Action callbackConfirm;
}
