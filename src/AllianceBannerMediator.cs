using UnityEngine;

/// <summary>
/// The banner editor, shown under a tab that offers a banner (Edit): starts from the banner it is
/// given; randomize draws another, save posts AllianceChangeFlagConfirm (its host reads the banner
/// shown) and cancel posts AllianceChangeFlagCancel, each then hiding the editor.
/// </summary>
public class AllianceBannerMediator : ShowHideMediator<AllianceBannerView>
{
    private string mFlag;

    public override void OnRegister()
    {
        base.OnRegister();
        View.Init();
        View.hdlBtnRandomize = () => View.SetData(View.banner.GetRandomizedFlagStr());
        View.hdlBtnSave = () =>
        {
            App.EventMgr.Post(EventId.AllianceChangeFlagConfirm, null);
            Hide();
        };
        View.hdlBtnCancel = () =>
        {
            App.EventMgr.Post(EventId.AllianceChangeFlagCancel, null);
            Hide();
        };
    }

    public override void OnShow()
    {
        base.OnShow();
        View.SetData(mFlag);
    }

    /// <summary>
    /// Shows the editor under parent, in the host's view, at that banner; it is made there on first
    /// use.
    /// </summary>
    public static void Edit(GUIView host, GameObject parent, string flag)
    {
        AllianceBannerMediator shown = parent.GetComponentInChildren<AllianceBannerMediator>(true);
        if (shown != null)
        {
            shown.mFlag = flag;
            shown.Show();
            return;
        }
        App.TaskMgr.Exec(App.GUIMgr.AddSubviewCoroutine(host, parent, GUIViewId.AllianceBannerView, Vector3.zero, view =>
        {
            AllianceBannerMediator editor = view.GetComponent<AllianceBannerMediator>();
            editor.mFlag = flag;
            editor.Show();
        }));
    }

    /// <summary>
    /// The banner the editor under parent shows while it is open there, else null.
    /// </summary>
    public static string EditedFlag(GameObject parent)
    {
        AllianceBannerView editor = parent.GetComponentInChildren<AllianceBannerView>();
        return editor != null ? editor.banner.GetFlagStr() : null;
    }
}
