/*
 * Top-left icon that opens the gift-package offer dialog. InitMenu localizes the label and loads
 * two effect prefabs synchronously as children of menuRoot. The icon always reports itself as
 * shown and never reports a notify badge.
 */
using System;
using UnityEngine;

public class OfferMenu : ChromeIconsMenu, ITopLeftIconMenu
{
    public UILabel nameLb;
    public GameObject menuRoot;

    public GameObject obj_notify;

    /// <summary>
    /// Offsets for the first effect only; the second effect uses a fixed position.
    /// </summary>
    public float effect_x_offset = 75;
    public float effect_y_offset = -45;
    #region ITopLeftIconMenu implement
    public GameObject go { get { return gameObject; } }
    public bool isShown { get { return true; } }
    public bool hasNotify { get { return false; } }
	#endregion

    public override void InitMenu(Chrome chrome)
    {
        base.InitMenu(chrome);
        nameLb.text = DI18n.T("button.offer");

        GameObject effect1Obj = UnityEngine.Object.Instantiate(App.ResMgr.LoadSync<GameObject>("offer_gold")) as GameObject;
        Utils.AddChildAndReset(menuRoot, effect1Obj);
        // The first effect is scaled to 125 after being reset under menuRoot.
        effect1Obj.transform.localScale = new Vector3(125,125);
        effect1Obj.transform.localPosition = new Vector3(effect_x_offset,effect_y_offset);

        GameObject effect2Obj = UnityEngine.Object.Instantiate(App.ResMgr.LoadSync<GameObject>("offer_ef")) as GameObject;
        Utils.AddChildAndReset(menuRoot,effect2Obj);
        effect2Obj.transform.localPosition = new Vector3(75.4f,-51.2f,0);
    }

    public void OnClickOfferMenu()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.GiftPackageOffer,0);
    }
}
