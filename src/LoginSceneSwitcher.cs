/*
 * Login-scene loading screen built on SceneSwitcher. Init sets up the login button and version
 * label, sets the switcher type, and registers for six events before the base Init. OnEvent
 * handles the login status, progress bar visibility, progress percent, progress tip text, tip
 * visibility and the main-chrome-loaded signal. It passes anything else to the base class, so
 * SceneSwitchDone still ends the transition. StartAnim shows a random tip, waits at least
 * minLoadingTime seconds and until MainChromeLoaded has arrived, unregisters that event, and then
 * waits in the base class. Remove unregisters the other five events.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 登录场景的场景过渡
/// </summary>
public class LoginSceneSwitcher : SceneSwitcher
{
    public GameObject logo;
    public GameObject loading;//整个loading的东西
    public UILabel lblTips;//提示信息
    public UILabel lblProgress;//加载进度信息
    public GameObject goTips;

    public UISprite loadingTopSp;
    public GameObject progressBar;
    public UISprite loadingLightSp;
    public UIButton button_login;
    public UILabel lbl_version;
    public UILabel lbl_login;

    /// <summary>
    /// 配置项
    /// </summary>
    // 贴士显示间隔（s）
    public int tipSwitchInterval = 2;
    // 淡入淡出时间
    public float fadeDur = 0.5f;

    // 最少logo时间（s）
    private int minLogoTime = 3;
    // 最小loading时间（s）
    private int minLoadingTime = 1;
    // 进度条对应界面图片宽度
    private int defautWidth = 2048;

    /// <summary>
    /// Set by the MainChromeLoaded event and polled by ShowLoading.
    /// </summary>
    private bool loadingComplete = false;
    /// <summary>
    /// Makes the progress sprites get re-enabled only on the first progress update after
    /// ShowProgressBar hid them.
    /// </summary>
    private bool mHasOpenLoadingSp = false;
    private int _tipCount = 20;//tip的数量
    private int _tipCurIndex = -1;//当前显示的tip的Index

    public override void Init()
    {
        this.lbl_login.text = DI18n.T("button.login_game");
        // The button is shown only while the SDK has no user data; the click handler checks again,
        // so a click after login does nothing.
        this.button_login.gameObject.SetActive(PlatformManager.Instance.PlatformSDK.UserData == null);
        UIEventListener.Get(button_login.gameObject).onClick = (GameObject go) =>
        {
            if (PlatformManager.Instance.PlatformSDK.UserData == null)
                PlatformManager.Instance.PlatformSDK.Login();
        };

        this.lbl_version.text = "v " + PlatformManager.Instance.Utils.GetAppVersion();

        _switcherType = SceneSwitcherType.GameLoading;
        // MainChromeLoaded is not removed in Remove; StartAnim unregisters it once loading has
        // completed.
        App.EventMgr.Register(EventId.MainChromeLoaded, this);
        App.EventMgr.Register(EventId.GameLoadingProgressTip, this);
        App.EventMgr.Register(EventId.LoginSceneSwitchAllTip, this);
        App.EventMgr.Register(EventId.GameLoadingProgress, this);
        App.EventMgr.Register(EventId.LoginSceneProgressBar, this);
        App.EventMgr.Register(EventId.LoginSceneStatus, this);
        base.Init();
    }

    public override void Remove()
    {
        base.Remove();
        App.EventMgr.Remove(EventId.GameLoadingProgressTip, this);
        App.EventMgr.Remove(EventId.LoginSceneSwitchAllTip, this);
        App.EventMgr.Remove(EventId.GameLoadingProgress, this);
        App.EventMgr.Remove(EventId.LoginSceneProgressBar, this);
        App.EventMgr.Remove(EventId.LoginSceneStatus, this);
    }

    public override void OnEvent(EventId eventId, object param)
    {
        // 显示登录界面并且隐藏loading界面
        if(eventId == EventId.LoginSceneStatus)
        {
            // Payloads are cast directly: these bool events and the int progress event throw
            // InvalidCastException on any other payload type.
            Utils.SetActive(base.gameObject, (bool)param);
            return;
        }

        // 隐藏进度条
        if (eventId == EventId.LoginSceneProgressBar)
        {
            bool show = (bool)param;
            if (show) ShowProgressBar();
            else HideProgressBar();

            return;
        }

        if (eventId == EventId.GameLoadingProgress)
        {
            int curProgress = (int)param;
            this.ShowLoadingProgress(curProgress);
            return;
        }

        if (eventId == EventId.GameLoadingProgressTip)
        {
            string tip = param as string;
            // A null or empty tip hides the label; otherwise the text is set and its anchor is
            // marked dirty so the layout updates for the new text.
            if (string.IsNullOrEmpty(tip))
            {
                this.lblProgress.gameObject.SetActive(false);
            }
            else
            {
                this.lblProgress.gameObject.SetActive(true);
                this.lblProgress.text = tip;
                this.lblProgress.GetComponent<GUIAnchor>().SetDirty();
            }
            return;
        }

        if (eventId == EventId.LoginSceneSwitchAllTip)
        {
            Utils.SetActive(goTips, (bool)param);
            return;
        }

        if (eventId == EventId.MainChromeLoaded)
        {
            this.loadingComplete = true;
            return;
        }

        // Unhandled events, including SceneSwitchDone, go to the base class, which ends the
        // transition when the type matches.
        base.OnEvent(eventId, param);
    }

    public override IEnumerator StartAnim()
    {
        yield return ShowLoading();
		App.EventMgr.Remove(EventId.MainChromeLoaded, this);
        yield return base.StartAnim();
    }

    IEnumerator ShowLogo()
    {
        yield return Task.Wait(this.minLogoTime);
    }

    IEnumerator ShowLoading()
    {
        App.GUIMgr.uiContainer.GetComponent<GUIAnchor>().ForceUpdateLayouts(true);
        System.Random rand = new System.Random();
        // Next(20) returns 0 to 19, and the key suffix is one higher: index 4 gives
        // "tips.loading-5".
        _tipCurIndex = rand.Next(_tipCount);
        string curIndexStr = (_tipCurIndex + 1)+"";
        this.lblTips.text = DI18n.T("tips.loading-" + curIndexStr);
        this.lblTips.GetComponent<GUIAnchor>().SetDirty();
        loading.SetActive(true);
        // Both conditions must hold: the minimum wait runs first, then the loop polls each frame;
        // if MainChromeLoaded came during the wait, the loop exits at once.
        yield return Task.Wait(this.minLoadingTime);

        while (!this.loadingComplete)
        {
            yield return null;
        }
    }

    void ShowLoadingProgress(int v)
    {
        // Example: 50 gives 0.5 and a width of 1024; 130 gives 2662, which is clamped to 2048; a
        // negative value clamps to 0.
        float percent = v / 100.0f;
        int width = (int)(defautWidth * percent);
        if (width < 0)
        {
            width = 0;
        }
        else if (width > defautWidth)
        {
            width = defautWidth;
        }

        if (this.loadingTopSp != null && loadingLightSp != null)
        {
            if (!mHasOpenLoadingSp)
            {
                Utils.SetActive(this.loadingTopSp.gameObject, true);
                Utils.SetActive(this.loadingLightSp.gameObject, true);
                mHasOpenLoadingSp = true;
            }

            this.loadingTopSp.width = width;
            this.loadingLightSp.width = width;
        }
    }

    private void HideProgressBar()
    {
        Utils.SetActive(progressBar, false);
    }
    private void ShowProgressBar()
    {
        // Hides the login button and shows the bar with its top and light sprites off until the
        // next progress value turns them back on.
        this.button_login.gameObject.SetActive(false);
        Utils.SetActive(this.progressBar, true);
        Utils.SetActive(this.loadingTopSp.gameObject, false);
        Utils.SetActive(this.loadingLightSp.gameObject, false);
        this.mHasOpenLoadingSp = false;
    }
}
