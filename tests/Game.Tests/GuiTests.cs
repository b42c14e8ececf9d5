using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The lists the screens hold, driven through the wrappers the screens build them with.
/// </summary>
public class GuiTests : IDisposable
{
    readonly string mDir;

    public GuiTests()
    {
        mDir = Path.Combine(Path.GetTempPath(), "gui-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(mDir);
        EngineHost.Configure(mDir, mDir);
    }

    public void Dispose()
    {
        Directory.Delete(mDir, true);
    }

    class Row : MonoBehaviour
    {
        public object data;
    }

    static GameObject RowTemplate()
    {
        GameObject template = new GameObject("row");
        template.AddComponent<Row>();
        template.SetActive(false);
        return template;
    }

    static List<object> Numbers(int count)
    {
        List<object> list = new List<object>();
        for (int i = 0; i < count; ++i)
        {
            list.Add(i);
        }
        return list;
    }

    static List<object> Shown(Component list)
    {
        List<object> shown = new List<object>();
        foreach (Row row in list.GetComponentsInChildren<Row>())
        {
            shown.Add(row.data);
        }
        shown.Sort();
        return shown;
    }

    /// <summary>
    /// A list clipped by its panel to 250 with rows of 100.
    /// </summary>
    static ListViewWrapper ClippedList(out ListView list)
    {
        list = new GameObject("list").AddComponent<ListView>();
        UIPanel panel = list.gameObject.AddComponent<UIPanel>();
        panel.clipping = UIDrawCall.Clipping.SoftClip;
        panel.baseClipRegion = new Vector4(0, 0, 400, 250);
        ListViewWrapper wrapper = new ListViewWrapper(list, RowTemplate(), 100);
        wrapper.SetDataFunc((go, data) => go.GetComponent<Row>().data = data);
        wrapper.DataList = Numbers(10);
        return wrapper;
    }

    [Fact]
    public void AListHoldsRowsOnlyForWhatItsPanelShowsAndReusesThemWhenScrolled()
    {
        ListView list;
        ClippedList(out list);
        Assert.Equal(new object[] { 0, 1, 2 }, Shown(list));
        Row second = Array.Find(list.GetComponentsInChildren<Row>(), r => 1.Equals(r.data));
        Assert.Equal(new Vector3(0, -100, 0), second.transform.localPosition);

        list.SendMessage("OnDrag", new Vector2(0, 450));
        Assert.Equal(new object[] { 4, 5, 6 }, Shown(list));
        Assert.Equal(3, list.GetComponentsInChildren<Row>(true).Length);

        // Past the end, the list stops at its last rows.
        list.SendMessage("OnDrag", new Vector2(0, 5000));
        Assert.Equal(new object[] { 7, 8, 9 }, Shown(list));
    }

    [Fact]
    public void ReleasingADragAtTheBottomOfTheListAsksForMoreOnlyThere()
    {
        ListView list;
        ListViewWrapper wrapper = ClippedList(out list);
        int asked = 0;
        wrapper.DragEndFromBottom = () => ++asked;

        list.SendMessage("OnDrag", new Vector2(0, 300));
        list.SendMessage("OnPress", false);
        Assert.Equal(0, asked);

        list.SendMessage("OnDrag", new Vector2(0, 900));
        list.SendMessage("OnPress", false);
        Assert.Equal(1, asked);

        // A tap without a drag is no release of a drag.
        list.SendMessage("OnPress", true);
        list.SendMessage("OnPress", false);
        Assert.Equal(1, asked);
    }

    [Fact]
    public void NewDataEmptiesTheListAndTakesItBackToTheTop()
    {
        ListView list;
        ListViewWrapper wrapper = ClippedList(out list);
        list.SendMessage("OnDrag", new Vector2(0, 450));

        wrapper.DataArray = new object[] { "a", "b" };

        Assert.Equal(new object[] { "a", "b" }, Shown(list));
        Row first = Array.Find(list.GetComponentsInChildren<Row>(), r => "a".Equals(r.data));
        Assert.Equal(Vector3.zero, first.transform.localPosition);
    }

    [Fact]
    public void AGridLaysItsCellsOutInColumnsAndTakesBackTheCellsOfOldData()
    {
        GridView grid = new GameObject("grid").AddComponent<GridView>();
        grid.cellWidth = 80;
        grid.horizontalOffset = 30;
        GridViewWrapper wrapper = new GridViewWrapper(grid, RowTemplate());
        wrapper.SetDataFunc((go, data) => go.GetComponent<Row>().data = data);

        wrapper.DataList = Numbers(3);
        Row[] cells = grid.GetComponentsInChildren<Row>();
        Assert.Equal(new object[] { 0, 1, 2 }, Shown(grid));
        Assert.Equal(new Vector3(190, 0, 0), Array.Find(cells, c => (int)c.data == 2).transform.localPosition);

        wrapper.DataList = new List<object> { "x" };
        Assert.Equal(new object[] { "x" }, Shown(grid));
        Assert.Equal(3, grid.GetComponentsInChildren<Row>(true).Length);
    }
}

// The dialog stack tests need GUIMgr in the build, which comes with App and the main chrome:
// define GUIMGR_BUILT in the test project once src/GUIMgr.cs builds.
#if GUIMGR_BUILT
/// <summary>
/// The dialog stack of GUIMgr, set up as InitGUITask.InitGUIMgr and Exec set it up: the GUIMgr
/// prefab made persistent and published as App.GUIMgr, the templates and dialogs registered with
/// the options InitGUITask gives them.
/// </summary>
public class GuiDialogTests : IDisposable
{
    readonly string mDir;
    readonly GUIMgr mGui;
    readonly List<string> mEvents = new List<string>();
    readonly List<string> mErrors = new List<string>();

    class EventLog : EventKit.IEventListener
    {
        public List<string> log;
        public void OnEvent(EventId eventId, object param) { log.Add(eventId + " " + param); }
    }

    public GuiDialogTests()
    {
        mDir = Path.Combine(Path.GetTempPath(), "gui-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(mDir);
        mGui = TestSupport.StartGUI(mDir);

        GUIMgr.GUIDialogTemplateInfo fade = new GUIMgr.GUIDialogTemplateInfo();
        fade.templateId = GUIDialogTemplateId.FadeInAndOut;
        fade.prefabName = "DialogTemplate_FadeInAndOut";
        mGui.RegisterDialogTemplate(fade);
        Register(GUIDialogId.PromptError, "PromptErrorDialog", typeof(PromptErrorMediator), GUIMgr.GUIDialogWaitOption.Inherited);
        Register(GUIDialogId.Confirmation, "ConfirmationDialog", typeof(ConfirmationMediator), GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed);

        EventLog events = new EventLog { log = mEvents };
        App.EventMgr.Register(EventId.DialogOpened, events);
        App.EventMgr.Register(EventId.DialogClosed, events);
        Application.logMessageReceived += OnLog;
    }

    void OnLog(string message, string stack, LogType type)
    {
        if (type == LogType.Error)
        {
            mErrors.Add(message);
        }
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        // The session ends as the player's quit ends it, so the next App.Init opens its log pipes anew.
        App.OnApplicationQuit();
        Directory.Delete(mDir, true);
    }

    GUIMgr.GUIDialogInfo Register(GUIDialogId id, string prefab, Type mediator, GUIMgr.GUIDialogWaitOption wait)
    {
        GUIMgr.GUIDialogInfo info = new GUIMgr.GUIDialogInfo();
        info.dialogId = id;
        info.templateId = GUIDialogTemplateId.FadeInAndOut;
        info.mediatorType = mediator;
        info.prefabName = prefab;
        info.topOfAll = true;
        if (wait != GUIMgr.GUIDialogWaitOption.Inherited)
        {
            info.waitOption = wait;
        }
        mGui.RegisterDialog(info);
        return info;
    }

    static IEnumerator Frames(int count)
    {
        for (int i = 0; i < count; ++i)
        {
            yield return null;
        }
    }

    PromptErrorDialog Prompt
    {
        get { return mGui.GetDialog(GUIDialogId.PromptError).dialog as PromptErrorDialog; }
    }

    [Fact]
    public void OpeningADialogBuildsItInItsTemplateAndItsMediatorGetsTheParameter()
    {
        mGui.OpenDialog(GUIDialogId.PromptError, "disk full");
        EngineHost.RunFrame();

        GUIMgr.GUIDialogItem current = mGui.GetCurrentDialog();
        Assert.Equal(GUIDialogId.PromptError, current.dialogId);
        Assert.Equal(GUIDialogId.PromptError, current.dialog.dialogId);
        Assert.Same(current.template.transform, current.dialog.transform.parent);
        Assert.NotNull(current.dialog.GetComponent<PromptErrorMediator>());
        Assert.Equal("disk full", Prompt.lblConfirm.text);
        Assert.Equal(new[] { "DialogOpened PromptError" }, mEvents);
    }

    [Fact]
    public void ClosingRemovesTheDialogThenRunsItsCloseRoutineThenTheCallback()
    {
        List<string> order = new List<string>();
        mGui.OpenDialog(GUIDialogId.PromptError, "x", null, Routine(() => order.Add("routine")));
        EngineHost.RunFrame();
        GameObject template = mGui.GetCurrentDialog().template.gameObject;

        GUIMgr.GUIDialogCloseRequest request = new GUIMgr.GUIDialogCloseRequest();
        request.dialogId = GUIDialogId.PromptError;
        request.afterClosed = () => order.Add("callback");
        mGui.CloseDialog(request);
        EngineHost.RunFor(0.2f);

        Assert.Null(mGui.GetCurrentDialog());
        Assert.True(template == null);
        Assert.Equal(new[] { "routine", "callback" }, order);
    }

    static IEnumerator Routine(Action done)
    {
        yield return null;
        done();
    }

    [Fact]
    public void AnOpenWaitingUntilAllClosedStartsOnlyAfterTheCloseRoutineButAnimLockOnlyDoesNotWait()
    {
        Register(GUIDialogId.CommonInfoTip, "PromptErrorDialog", typeof(PromptErrorMediator), GUIMgr.GUIDialogWaitOption.Inherited);
        mGui.OpenDialog(GUIDialogId.PromptError, "a", null, Frames(5));
        EngineHost.RunFrame();

        mGui.CloseDialog(GUIDialogId.PromptError);
        mGui.OpenDialog(GUIDialogId.Confirmation, "registered to wait until all closed");
        mGui.OpenDialog(GUIDialogId.CommonInfoTip, "b", null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
        EngineHost.RunFrame();
        Assert.NotNull(mGui.GetDialog(GUIDialogId.CommonInfoTip));
        Assert.Null(mGui.GetDialog(GUIDialogId.Confirmation));

        EngineHost.RunFor(0.5f);
        Assert.Equal(GUIDialogId.Confirmation, mGui.GetCurrentDialog().dialogId);
    }

    [Fact]
    public void WaitForEndOfQueueKeepsItsPlaceBehindEveryEarlierRequest()
    {
        Register(GUIDialogId.CommonInfoTip, "PromptErrorDialog", typeof(PromptErrorMediator), GUIMgr.GUIDialogWaitOption.Inherited);
        Register(GUIDialogId.Announcement, "PromptErrorDialog", typeof(PromptErrorMediator), GUIMgr.GUIDialogWaitOption.Inherited);
        mGui.OpenDialog(GUIDialogId.PromptError, "a", null, Frames(5));
        EngineHost.RunFrame();
        mEvents.Clear();

        mGui.CloseDialog(GUIDialogId.PromptError);
        mGui.OpenDialog(GUIDialogId.Confirmation, "waits for the close routine");
        mGui.OpenDialog(GUIDialogId.Announcement, "waits behind it", null, null, GUIMgr.GUIDialogWaitOption.WaitForEndOfQueue);
        mGui.OpenDialog(GUIDialogId.CommonInfoTip, "b", null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
        EngineHost.RunFor(0.5f);

        Assert.Equal(new[] { "DialogClosed PromptError", "DialogOpened CommonInfoTip", "DialogOpened Confirmation", "DialogOpened Announcement" }, mEvents);
    }

    [Fact]
    public void ACloseAskedForBeforeItsDialogOpenedWaitsForTheOpen()
    {
        mGui.OpenDialog(GUIDialogId.PromptError, "a", Frames(3));
        mGui.CloseDialog(GUIDialogId.PromptError);
        EngineHost.RunFor(0.5f);

        Assert.Equal(new[] { "DialogOpened PromptError", "DialogClosed PromptError" }, mEvents);
        Assert.Empty(mErrors);
    }

    [Fact]
    public void ClosingADialogThatIsNotOpenDoesNothingAndLogsNoError()
    {
        mGui.CloseDialog(GUIDialogId.PromptError);
        EngineHost.RunFor(0.5f);

        Assert.Empty(mEvents);
        Assert.Empty(mErrors);
    }

    [Fact]
    public void TheMaskClosesTheTopDialogOnlyWhenItsDialogAllowsIt()
    {
        mGui.OpenDialog(GUIDialogId.PromptError, "a");
        EngineHost.RunFrame();
        Register(GUIDialogId.CommonInfoTip, "PromptErrorDialog", typeof(PromptErrorMediator), GUIMgr.GUIDialogWaitOption.Inherited).closeWhenMaskClicked = false;
        mGui.OpenDialog(GUIDialogId.CommonInfoTip, "b");
        EngineHost.RunFrame();

        EngineHost.Tap(mGui.GetDialog(GUIDialogId.CommonInfoTip).template.transform.Find("Mask").gameObject);
        EngineHost.Tap(mGui.GetDialog(GUIDialogId.PromptError).template.transform.Find("Mask").gameObject);
        EngineHost.RunFrame();
        Assert.Equal(GUIDialogId.CommonInfoTip, mGui.GetCurrentDialog().dialogId);
        Assert.NotNull(mGui.GetDialog(GUIDialogId.PromptError));
    }

    /// <summary>
    /// A template's close button closes its dialog and is a guide's trigger: the tutorial's on the
    /// templates, the guides' own on the Blur one.
    /// </summary>
    [Fact]
    public void TheCloseButtonClosesItsDialogAndIsTheGuidesTriggerOfItsTemplate()
    {
        mGui.RegisterDialogTemplate(new GUIMgr.GUIDialogTemplateInfo { templateId = GUIDialogTemplateId.Blur, prefabName = "DialogTemplate_Blur" });
        Register(GUIDialogId.CommonInfoTip, "PromptErrorDialog", typeof(PromptErrorMediator), GUIMgr.GUIDialogWaitOption.Inherited).templateId = GUIDialogTemplateId.Blur;
        mGui.OpenDialog(GUIDialogId.PromptError, "a");
        EngineHost.RunFrame();
        mGui.OpenDialog(GUIDialogId.CommonInfoTip, "b");
        EngineHost.RunFrame();

        GameObject close = mGui.GetDialog(GUIDialogId.CommonInfoTip).template.transform.Find("CloseButton").gameObject;
        Assert.Equal(FTETriggerDefine.GUIDialogTemplateBlurCloseBtn, close.GetComponent<FTETrigger>().triggerName);
        Assert.Equal(FTETriggerDefine.DialogTemplateCloseButton,
            mGui.GetDialog(GUIDialogId.PromptError).template.transform.Find("CloseButton").GetComponent<FTETrigger>().triggerName);
        EngineHost.Tap(close);
        EngineHost.RunFor(0.2f);
        Assert.Null(mGui.GetDialog(GUIDialogId.CommonInfoTip));
        Assert.Equal(GUIDialogId.PromptError, mGui.GetCurrentDialog().dialogId);
    }

    [Fact]
    public void TheBackKeyClosesTheTopDialogThatOptsIn()
    {
        mGui.OpenDialog(GUIDialogId.PromptError, "a");
        EngineHost.RunFrame();

        App.OnAndroidEscape();
        EngineHost.RunFrame();

        Assert.Null(mGui.GetCurrentDialog());
    }

    [Fact]
    public void CloseAllDialogsClosesEveryDialogAndDropsTheWaitingRequests()
    {
        Register(GUIDialogId.CommonInfoTip, "PromptErrorDialog", typeof(PromptErrorMediator), GUIMgr.GUIDialogWaitOption.Inherited);
        mGui.OpenDialog(GUIDialogId.PromptError, "a");
        mGui.OpenDialog(GUIDialogId.CommonInfoTip, "b", Frames(3));
        mGui.OpenDialog(GUIDialogId.Confirmation, "never");
        bool done = false;

        mGui.CloseAllDialogs(() => done = true);
        EngineHost.RunFor(0.5f);

        Assert.True(done);
        Assert.False(mGui.IsAnyDialogShowing());
        Assert.DoesNotContain("DialogOpened Confirmation", mEvents);
    }

    [Fact]
    public void ATextToasterShowsItsTextThenGoesByItself()
    {
        EventLog events = new EventLog { log = mEvents };
        App.EventMgr.Register(EventId.ToasterShown, events);
        App.EventMgr.Register(EventId.ToasterHided, events);

        mGui.ShowTextToaster("troops trained");
        EngineHost.RunFrame();
        Assert.Equal("troops trained", mGui.toasterContainer.GetComponentInChildren<TextToaster>().lblDesc.text);

        EngineHost.RunFor(4f);
        Assert.Equal(new[] { "ToasterShown ", "ToasterHided " }, mEvents);
        Assert.Null(mGui.toasterContainer.GetComponentInChildren<TextToaster>());
    }

    [Fact]
    public void ATapOutsideTheTriggerTipsMenuFoldsItsListUnlessTheTapListenerIsOff()
    {
        // Registered as the main chrome attaches it; opening it would read the chrome's tips.
        GameObject menu = GameObject.Instantiate(App.ResMgr.LoadSync<GameObject>("TriggerTipsMenu"));
        TriggerTipsMenu view = menu.GetComponent<TriggerTipsMenu>();
        menu.AddComponent<TriggerTipsMenuMediator>().OnRegister();
        GameObject elsewhere = new GameObject("elsewhere");
        view.SetUnfoldViewStatus(true);

        EngineHost.Tap(view.newMsgTips);
        Assert.True(view.unfoldView.gameObject.activeSelf);

        App.EventMgr.Post(EventId.OpenNGUIEventListener, false);
        EngineHost.Tap(elsewhere);
        Assert.True(view.unfoldView.gameObject.activeSelf);

        App.EventMgr.Post(EventId.OpenNGUIEventListener, true);
        EngineHost.Tap(elsewhere);
        Assert.False(view.unfoldView.gameObject.activeSelf);
    }

    [Fact]
    public void TheLoginViewConnectsToTheServerPickedWithTheMobileIdTyped()
    {
        EventLog events = new EventLog { log = mEvents };
        App.EventMgr.Register(EventId.LoginViewBtnClick, events);
        // The proxies stand, as App.FileDepInit has made them before the login view opens.
        App.ProxyMgr.CreateProxys();
        mGui.OpenLoginView();
        LoginView view = mGui.uiContainer.GetComponentInChildren<LoginView>();

        while (view.lblServer.text != "本机")
        {
            EngineHost.Tap(view.btnServer.gameObject);
        }
        view.inputMobileId.value = "device-1";
        EngineHost.Tap(view.btnLogin.gameObject);
        EngineHost.Tap(view.btnLogin.gameObject);

        Assert.Equal(new[] { "LoginViewBtnClick 127.0.0.1" }, mEvents);
        Assert.Equal("device-1", App.ProxyMgr.ApplicationProxy.mobileId);
    }

    [Fact]
    public void TappingARealmInTheListLogsInWhereThePlayerHasACharacterAndRefusesAFullRealm()
    {
        Register(GUIDialogId.RealmList, "RealmListDialog", typeof(RealmListMediator), GUIMgr.GUIDialogWaitOption.Inherited).hasMask = false;
        List<string> picked = new List<string>();
        EventLog events = new EventLog { log = picked };
        App.EventMgr.Register(EventId.OnRealmListClickLogin, events);
        App.EventMgr.Register(EventId.OnRealmListClickCreate, events);
        proto_structs.Realm full = new proto_structs.Realm { id = 7, name = "full", status = proto_structs.RealmStatus.REALM_STATUS_FULL };
        proto_structs.Realm mine = new proto_structs.Realm { id = 8, name = "mine", hasPlayer = true, status = proto_structs.RealmStatus.REALM_STATUS_FULL };
        mGui.OpenDialog(GUIDialogId.RealmList, new List<proto_structs.Realm> { full, mine });
        EngineHost.RunFrame();
        RealmListItem[] rows = mGui.GetDialog(GUIDialogId.RealmList).dialog.GetComponentsInChildren<RealmListItem>();

        EngineHost.Tap(Array.Find(rows, r => r.lblName.text == "full").gameObject);
        EngineHost.RunFrame();
        Assert.Empty(picked);
        Assert.Equal(GUIDialogId.Confirmation, mGui.GetCurrentDialog().dialogId);

        EngineHost.Tap(Array.Find(rows, r => r.lblName.text == "mine").gameObject);
        EngineHost.RunFrame();
        Assert.Equal(new[] { "OnRealmListClickLogin proto_structs.Realm" }, picked);
        Assert.Null(mGui.GetDialog(GUIDialogId.RealmList));
    }
}
#endif
