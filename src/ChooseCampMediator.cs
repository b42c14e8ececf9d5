/*
 * Handles the camp choice made after a realm is picked for a new character. OnOpen receives the
 * realm id, initialises the view and hooks OnCampConfirm. On confirm the dialog closes, and the
 * chosen or server-recommended camp is stored on the login proxy. Then either the FTE-skipping
 * user creation event or the FTE camp-finish event is posted. Static helpers keep per-mobile-id,
 * per-realm values in PlayerPrefs: whether the camp was assigned at random and which camp was
 * selected.
 */
using UnityEngine;

public class ChooseCampMediator : Mediator<ChooseCampDialog>
{
    private proto_structs.CampStatus _campChosen;
    private uint _realmChosen;
    private const string RandomChooseCampFlag = "RandomChooseCampFlag";

    public ChooseCampMediator()
    {
    }

    public override void OnRegister()
    {
        base.OnRegister();
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        App.ProxyMgr.LoadingLogProxy.PostLoginLog(
            LoadingLogProxy.LoginLogStep.ChooseCampShow, true, null);

        // The open parameter must be a boxed uint; unboxing any other type throws
        // InvalidCastException.
        _realmChosen = (uint)param;
        View.Init();
        View.confirmHandler = OnCampConfirm;
    }

    public override void OnBeforeRemove()
    {
        View.Dispose();
        base.OnBeforeRemove();
    }

    private void OnCampConfirm(bool is_random, proto_structs.CampType camp)
    {
        View.CloseSelf(GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly, null);

        if (is_random)
        {
            App.ProxyMgr.LoadingLogProxy.PostLoginLog(
                LoadingLogProxy.LoginLogStep.ChooseCampClickRandom, true, null);

            // A random choice takes the recommended camp from the server's camp list and ignores
            // the camp argument.
            proto_structs.CampType camp_type = App.ProxyMgr.LoginProxy.CampList.recommended;
            uint realmId = App.ProxyMgr.LoginProxy.CurrentCreatingRealmId;

            if (App.ProxyMgr.LoginProxy.SkipFTE)
            {
                // 调试模式下支持FTE分阵营
                App.ProxyMgr.LoginProxy.CurrentCampType = camp_type;
                App.EventMgr.Post(EventId.SkipFTECreateUser, null);
                return;
            }
            // Only the random path writes the random flag; the manual path stores the camp but
            // leaves any earlier flag as it was.
            SetRandomChooseFlag(true, App.ProxyMgr.ApplicationProxy.mobileId, realmId);
            SetCurrentSelectedCamp((int)camp_type, App.ProxyMgr.ApplicationProxy.mobileId, realmId);

            App.ProxyMgr.LoginProxy.CurrentCampType = camp_type;
            App.EventMgr.Post(EventId.FteChooseCampFinish, null);
        }
        else
        {
            App.ProxyMgr.LoginProxy.CurrentCampType = camp;

            if (App.ProxyMgr.LoginProxy.SkipFTE)
            {
                // 调试模式下支持FTE分阵营
                App.EventMgr.Post(EventId.SkipFTECreateUser, null);
                return;
            }

            SetCurrentSelectedCamp((int)camp, App.ProxyMgr.ApplicationProxy.mobileId, App.ProxyMgr.LoginProxy.CurrentCreatingRealmId);
            App.EventMgr.Post(EventId.FteChooseCampFinish, null);
        }
    }

#region 随机分配的标记
    /// <summary>
    /// 随机分配的标记
    /// </summary>
    public static void SetRandomChooseFlag(bool flag, string mobileId, uint realmId)
    {
        // The key joins the flag name, mobile id and realm id with underscores, e.g.
        // RandomChooseCampFlag_abc_3 for mobile id abc on realm 3; the value is 1 or 0.
        PlayerPrefs.SetInt(RandomChooseCampFlag + "_" + mobileId + "_" + realmId, flag ? 1 : 0);
    }

    public static bool GetRandomChooseFlag(string mobileId, uint realmId)
    {
        var flag = PlayerPrefs.GetInt(RandomChooseCampFlag + "_" + mobileId + "_" + realmId, 0);
        // A missing key defaults to 0 and reads as false.
        return flag == 1;
    }
    #endregion

#region 阵营选择
    private static string CurrentSelectedCampKey(string mobileId, uint realmId)
    {
        return "CurrentSelectedCamp_" + mobileId + "_" + realmId;
    }

    public static int GetCurrentSelectedCamp(string mobileId, uint realmId)
    {
        var key = CurrentSelectedCampKey(mobileId, realmId);
        return PlayerPrefs.GetInt(key, -1); // -1表示没有选择
    }

    public static void SetCurrentSelectedCamp(int camp, string mobileId, uint realmId)
    {
        var key = CurrentSelectedCampKey(mobileId, realmId);
        // The camp is stored as its CampType value cast to int, under the same per-mobile-id,
        // per-realm key used by GetCurrentSelectedCamp.
        PlayerPrefs.SetInt(key, camp);
    }
#endregion
}
