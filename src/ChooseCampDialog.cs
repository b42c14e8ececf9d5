using UnityEngine;
using System;
using proto_structs;

/// <summary>
/// Picks the camp of a new player: one button per camp, enabled as the server's camp list says,
/// and a random button that takes the recommended camp.
/// </summary>
public class ChooseCampDialog : GUIDialog
{
    public UIButton btnCampN;
    public UIButton btnCampW;
    public UIButton btnCampE;
    public UIButton btnCampS;
    public UIButton btnRandom;

    /// <summary>
    /// (random, camp): camp is the one tapped; for a random pick it is the recommended one.
    /// </summary>
    public Action<bool, CampType> confirmHandler;

    public void Init()
    {
        SetCampButton(btnCampN, CampType.CAMP_TYPE_N);
        SetCampButton(btnCampW, CampType.CAMP_TYPE_W);
        SetCampButton(btnCampE, CampType.CAMP_TYPE_E);
        SetCampButton(btnCampS, CampType.CAMP_TYPE_S);
        UIEventListener.Get(btnRandom.gameObject).onClick = go => Confirm(true, App.ProxyMgr.LoginProxy.CampList.recommended);
    }

    void SetCampButton(UIButton button, CampType camp)
    {
        CampStatus status = App.ProxyMgr.LoginProxy.CampList.campList.Find(c => c.campType == camp);
        button.isEnabled = status != null && status.enabled;
        UIEventListener.Get(button.gameObject).onClick = go =>
        {
            if (button.isEnabled)
            {
                Confirm(false, camp);
            }
        };
    }

    void Confirm(bool random, CampType camp)
    {
        if (confirmHandler != null)
        {
            confirmHandler(random, camp);
        }
    }

    public void Dispose()
    {
        confirmHandler = null;
    }
}
