/*
 * Mediates the rebirth dialog: OnOpen keeps the general name from the RebornInfo, and the rebirth
 * button checks gold, asks for confirmation, then calls the proxy.
 */
using System;

public class GeneralReBirthMediator : Mediator<GeneralReBirthDialog>
{
    string _curGeneralName = string.Empty;



    public GeneralReBirthMediator()
    {
    }

    public override void OnRegister()
    {
        base.OnRegister();

        View.hdlBtnReBirthHandle = GeneralRebirth;
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        GeneralProxy.RebornInfo info = param as GeneralProxy.RebornInfo;
        _curGeneralName = info.generalName;

        View.SetData(info);
    }

    void GeneralRebirth()
    {
        if (string.IsNullOrEmpty(_curGeneralName))
        {
            return;
        }

		// A zero gold cost skips the gold check; with too little gold the method returns without
		// opening the confirmation.
		if (View.goldCost > 0 && !App.ProxyMgr.PlayerProxy.IsEnoughGold(View.goldCost))
		{
			return;
		}

        App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, new Tupple<string, Action>(DI18n.T("popup.general.reborn.attention"), () =>
             {
                 // On success the dialog closes, GeneralReBirthSuccess is posted for the
                 // management screen, and a toaster is shown.
                 App.ProxyMgr.GeneralProxy.Reborn(_curGeneralName, () =>
                     {
                         View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);
                         App.EventMgr.Post(EventId.GeneralReBirthSuccess);
                         App.GUIMgr.ShowTextToaster(DI18n.T("toaster.general.reborn.get"));
                     });
             }));
    }
}
