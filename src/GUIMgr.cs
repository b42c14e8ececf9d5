using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using EventKit;

/// <summary>
/// The interface manager on the GUIMgr prefab. It keeps the registered dialogs, templates and
/// views, the dialog stack and its queue of open and close requests, the current chrome, the
/// toasters, the scene switcher, the HUD and the drag controllers.
/// </summary>
public partial class GUIMgr : MonoBehaviour, IEventListener
{
    #region nested types

    /// <summary>
    /// How a dialog request waits for the others. Every request waits while a dialog is being
    /// built, opened or taken down (the animation lock). WaitForAnimLockOnly waits for nothing
    /// else, so it may pass requests queued before it. WaitUntilAllClosed also waits until every
    /// close asked for before it is done, its close routine and callback included.
    /// WaitForEndOfQueue waits until every request before it is done. Inherited takes, for an
    /// open, the option the dialog was registered with. IfFailIgnore acts like
    /// WaitForAnimLockOnly, but a close of a dialog that is not open is dropped without an error.
    /// </summary>
    public enum GUIDialogWaitOption
    {
        Inherited = 0,
        IfFailIgnore,
        WaitForAnimLockOnly,
        WaitUntilAllClosed,
        WaitForEndOfQueue,
    }

    public enum SingleClickTriggerType
    {
        BuildingMenuClicked = 0,
        SpendGold,
        EventMenuItemClicked,
    }

    public class GUIDialogTemplateInfo
    {
        public GUIDialogTemplateId templateId;
        public string prefabName;
    }

    public class GUIDialogInfo
    {
        public GUIDialogId dialogId;
        public GUIDialogTemplateId templateId;
        public Type mediatorType;
        public string prefabName;
        public Type paramType = typeof(object);
        public GUIDialogWaitOption waitOption = GUIDialogWaitOption.WaitForAnimLockOnly;
        public bool topOfAll = false;
        public bool hasCloseButton = true;
        public bool hasMask = true;
        public bool closeWhenMaskClicked = true;
        public bool closeOnAndroidEscape = true;
        public bool upperToaster = false;
    }

    public class GUIViewInfo
    {
        public GUIViewId viewId;
        public string prefabName;
        public Type paramType;
        public Type mediatorType;
    }

    /// <summary>
    /// One open dialog on the stack: its template copy, its content and the close routine handed
    /// to OpenDialog.
    /// </summary>
    public class GUIDialogItem
    {
        public GUIDialogId dialogId;
        public GUIDialogInfo info;
        public GUIDialogTemplate template;
        public GUIDialog dialog;
        public object param;
        public IEnumerator afterClose;
        public bool closing;
    }

    public class GUIDialogCloseRequest
    {
        public GUIDialogId dialogId;
        public GUIDialogWaitOption waitOption = GUIDialogWaitOption.Inherited;
        public Action afterClosed;
        /// <summary>
        /// Skips the afterClose routine handed to OpenDialog.
        /// </summary>
        public bool ignoreCloseCallback = false;
        public bool playAnim = true;
    }

    /// <summary>
    /// Posted with EventId.NGUIEvent: the object an NGUI message went to and the message name.
    /// </summary>
    public class NGUIEvent
    {
        public GameObject go;
        public string funcName;

        public NGUIEvent(GameObject go, string funcName)
        {
            this.go = go;
            this.funcName = funcName;
        }
    }

    class DialogRequest
    {
        public bool isOpen;
        public GUIDialogId dialogId;
        public GUIDialogWaitOption waitOption;
        public object param;
        public IEnumerator beforeOpen;
        public IEnumerator afterClose;
        public GUIDialogCloseRequest closeRequest;
    }

    #endregion

    #region layers (filled on the prefab)

    /// <summary>
    /// The root anchor of the screen: views, chrome and scene UI go under it.
    /// </summary>
    public GUIAnchor uiRoot;
    public GameObject chromeContainer;
    public GameObject dialogContainer;
    public GameObject hudContainer;
    public GameObject toasterContainer;
    public GameObject upperToasterContainer;
    public GameObject switcherContainer;
    public GameObject fteContainer;
    public GameObject dragContainer;
    public GameObject screenLoading;
    public GameObject mouseBlocker;
    public UICamera currentCamera;
    public Camera viewCamera;
    /// <summary>
    /// The layout height the screens are drawn for; the width follows the screen's aspect.
    /// </summary>
    public float designHeight = 1334f;

    public GameObject uiContainer
    {
        get { return uiRoot.gameObject; }
    }

    #endregion

    Dictionary<GUIDialogTemplateId, GUIDialogTemplateInfo> _templateInfos = new Dictionary<GUIDialogTemplateId, GUIDialogTemplateInfo>();
    Dictionary<GUIDialogId, GUIDialogInfo> _dialogInfos = new Dictionary<GUIDialogId, GUIDialogInfo>();
    Dictionary<GUIViewId, GUIViewInfo> _viewInfos = new Dictionary<GUIViewId, GUIViewInfo>();
    Dictionary<DragDropController.DragType, DragDropController> _dragControllers = new Dictionary<DragDropController.DragType, DragDropController>();

    List<GUIDialogItem> _dialogStack = new List<GUIDialogItem>();
    List<DialogRequest> _requests = new List<DialogRequest>();
    bool _animLocked = false;
    int _runningRequests = 0;
    int _runningCloses = 0;

    SceneSwitcher _switcher;

    List<Toaster.ToasterInfo> _toasterQueue = new List<Toaster.ToasterInfo>();
    List<Toaster> _shownToasters = new List<Toaster>();
    bool _blockedToasterShowing = false;
    bool _playerLevelup = false;

    float _clickInterval = 0f;
    Dictionary<SingleClickTriggerType, float> _lastClickTimes = new Dictionary<SingleClickTriggerType, float>();

    public Action CitySceneLoadedHandler;

    void Awake()
    {
        // The manager starts with no loading screen and the mouse let through.
        screenLoading.SetActive(false);
        mouseBlocker.SetActive(false);
        App.EventMgr.Register(EventId.HideToaster, this);
        // The manager takes a copy of every tap (NGUI's generic event handler) and posts it as
        // NGUIEvent; OpenNGUIEventListener turns that off while a squad dialog is up, and on again.
        UICamera.genericEventHandler = gameObject;
        App.EventMgr.Register(EventId.OpenNGUIEventListener, this);
        // The empty city-loaded handler the tutorial sets for its city load (FTEModule) goes at the
        // tutorial's end, so the city entered later switches the chrome again (CityView.Start).
        App.EventMgr.Register(EventId.FTEFinish, this);
        // The confirmation the start's errors ask for (App.ShowConfirm, a retry) opens before
        // InitGUITask registers the dialogs after the load, which registers it again.
        RegisterDialogTemplate(new GUIDialogTemplateInfo { templateId = GUIDialogTemplateId.FadeInAndOut, prefabName = "DialogTemplate_FadeInAndOut" });
        RegisterDialog(new GUIDialogInfo { dialogId = GUIDialogId.Confirmation, templateId = GUIDialogTemplateId.FadeInAndOut,
            mediatorType = typeof(ConfirmationMediator), prefabName = "ConfirmationDialog", paramType = null,
            waitOption = GUIDialogWaitOption.WaitUntilAllClosed, topOfAll = true, hasCloseButton = false });
    }

    public void OnEvent(EventId eventId, object param)
    {
        if (eventId == EventId.HideToaster)
        {
            HideToaster((Toaster.ToasterType)param);
        }
        else if (eventId == EventId.OpenNGUIEventListener)
        {
            UICamera.genericEventHandler = (bool)param ? gameObject : null;
        }
        else if (eventId == EventId.FTEFinish)
        {
            CitySceneLoadedHandler = null;
        }
    }

    /// <summary>
    /// The copy of a tap NGUI hands its generic event handler: posted with the tapped object.
    /// </summary>
    void OnClick()
    {
        App.EventMgr.Post(EventId.NGUIEvent, new NGUIEvent(UICamera.currentTouch.current, "OnClick"));
    }

    #region registration

    public void RegisterDialogTemplate(GUIDialogTemplateInfo info)
    {
        _templateInfos[info.templateId] = info;
    }

    public void RegisterDialog(GUIDialogInfo info)
    {
        GUIDialogInfo registered;
        if (_dialogInfos.TryGetValue(info.dialogId, out registered) && registered.prefabName != info.prefabName)
        {
            DebugLogger.LogError("dialog registered twice: " + info.dialogId, DebuggerType.Common);
        }
        _dialogInfos[info.dialogId] = info;
    }

    public void RegisterView(GUIViewInfo info)
    {
        _viewInfos[info.viewId] = info;
    }

    public GUIDialogInfo QueryDialogInfo(GUIDialogId dialogId)
    {
        GUIDialogInfo info = null;
        _dialogInfos.TryGetValue(dialogId, out info);
        return info;
    }

    #endregion

    #region dialogs

    public void OpenDialog(GUIDialogId dialogId, object param = null, IEnumerator beforeOpen = null, IEnumerator afterClose = null, GUIDialogWaitOption waitOption = GUIDialogWaitOption.Inherited)
    {
        DialogRequest request = new DialogRequest();
        request.isOpen = true;
        request.dialogId = dialogId;
        request.param = param;
        request.beforeOpen = beforeOpen;
        request.afterClose = afterClose;
        request.waitOption = waitOption;
        Enqueue(request);
    }

    public void OpenDialog(GUIDialogId dialogId, object param, GUIDialogWaitOption options)
    {
        OpenDialog(dialogId, param, null, null, options);
    }

    public void CloseDialog(GUIDialogId dialogId, Action afterClosed = null, GUIDialogWaitOption ignoreOption = GUIDialogWaitOption.Inherited)
    {
        GUIDialogCloseRequest request = new GUIDialogCloseRequest();
        request.dialogId = dialogId;
        request.afterClosed = afterClosed;
        request.waitOption = ignoreOption;
        CloseDialog(request);
    }

    public void CloseDialog(GUIDialogCloseRequest closeRequest)
    {
        DialogRequest request = new DialogRequest();
        request.isOpen = false;
        request.dialogId = closeRequest.dialogId;
        request.waitOption = closeRequest.waitOption;
        request.closeRequest = closeRequest;
        Enqueue(request);
    }

    /// <summary>
    /// Drops every request still waiting and closes every open dialog, top first, without
    /// animation. afterClosed runs once all are gone.
    /// </summary>
    public void CloseAllDialogs(Action afterClosed = null)
    {
        _requests.Clear();
        for (int i = _dialogStack.Count - 1; i >= 0; --i)
        {
            GUIDialogItem item = _dialogStack[i];
            if (item.closing)
            {
                continue;
            }
            GUIDialogCloseRequest request = new GUIDialogCloseRequest();
            request.dialogId = item.dialogId;
            request.playAnim = false;
            DialogRequest closing = new DialogRequest();
            closing.isOpen = false;
            closing.dialogId = item.dialogId;
            closing.waitOption = GUIDialogWaitOption.WaitForEndOfQueue;
            closing.closeRequest = request;
            _requests.Add(closing);
        }
        if (afterClosed != null)
        {
            StartCoroutine(WaitAllClosed(afterClosed));
        }
        ProcessRequests();
    }

    IEnumerator WaitAllClosed(Action afterClosed)
    {
        while (_dialogStack.Count > 0 || _runningCloses > 0 || HasCloseRequest(_requests.Count))
        {
            yield return null;
        }
        afterClosed();
    }

    /// <summary>
    /// The dialog drawn on top: the last opened of those kept on top of all, else the last
    /// opened. Dialogs being closed are passed over.
    /// </summary>
    public GUIDialogItem GetCurrentDialog()
    {
        GUIDialogItem current = null;
        foreach (GUIDialogItem item in _dialogStack)
        {
            if (!item.closing && (current == null || item.info.topOfAll || !current.info.topOfAll))
            {
                current = item;
            }
        }
        return current;
    }

    public GUIDialogItem GetDialog(GUIDialogId dialogId)
    {
        return _dialogStack.Find(item => item.dialogId == dialogId);
    }

    public bool IsAnyDialogShowing()
    {
        return _dialogStack.Count > 0;
    }

    public void OpenConfirmation(string msg, Action onConfirm = null)
    {
        if (onConfirm == null)
        {
            OpenDialog(GUIDialogId.Confirmation, msg);
        }
        else
        {
            OpenDialog(GUIDialogId.Confirmation, new Tupple<string, Action>(msg, onConfirm));
        }
    }

    /// <summary>
    /// A confirmation queued behind every dialog request before it, so messages that arrive one
    /// after another (server errors, reconnects) are shown one after another.
    /// </summary>
    public void OpenStreamConfirm(string msg, Action onConfirm)
    {
        OpenDialog(GUIDialogId.Confirmation, new Tupple<string, Action>(msg, onConfirm), null, null, GUIDialogWaitOption.WaitForEndOfQueue);
    }

    public void OpenGoldNotEnough()
    {
        OpenDialog(GUIDialogId.Confirmation, new Tupple<string, string, Action>(DI18n.T("popup.gold_not_enough"), DI18n.T("button.go_to"), () =>
        {
            OpenDialog(GUIDialogId.Payment, null, null, null, GUIDialogWaitOption.WaitUntilAllClosed);
        }));
    }

    public void PopUpReBuildCityDialog()
    {
        if (GetDialog(GUIDialogId.ReBuildCity) == null)
        {
            OpenDialog(GUIDialogId.ReBuildCity);
        }
    }

    const string CommentPoppedKey = "CommentDialogPopped";

    /// <summary>
    /// The rating dialog opens at the first milestone that asks for it and never again.
    /// </summary>
    public void IsShouldPopComment()
    {
        if (PlayerPrefs.GetInt(CommentPoppedKey, 0) == 0)
        {
            PlayerPrefs.SetInt(CommentPoppedKey, 1);
            PlayerPrefs.Save();
            OpenDialog(GUIDialogId.CommentDialog);
        }
    }

    void Enqueue(DialogRequest request)
    {
        _requests.Add(request);
        ProcessRequests();
    }

    bool HasCloseRequest(int before)
    {
        for (int i = 0; i < before && i < _requests.Count; ++i)
        {
            if (!_requests[i].isOpen)
            {
                return true;
            }
        }
        return false;
    }

    GUIDialogWaitOption ResolveOption(DialogRequest request)
    {
        GUIDialogWaitOption option = request.waitOption;
        if (option == GUIDialogWaitOption.Inherited)
        {
            GUIDialogInfo info = QueryDialogInfo(request.dialogId);
            option = (info != null && request.isOpen) ? info.waitOption : GUIDialogWaitOption.WaitForAnimLockOnly;
        }
        if (option == GUIDialogWaitOption.Inherited || option == GUIDialogWaitOption.IfFailIgnore)
        {
            option = GUIDialogWaitOption.WaitForAnimLockOnly;
        }
        return option;
    }

    /// <summary>
    /// A close waits for an open of its dialog asked for before it.
    /// </summary>
    bool CanRun(int index)
    {
        if (_animLocked)
        {
            return false;
        }
        DialogRequest request = _requests[index];
        if (!request.isOpen)
        {
            int open = _requests.FindIndex(r => r.isOpen && r.dialogId == request.dialogId);
            if (open >= 0 && open < index)
            {
                return false;
            }
        }
        switch (ResolveOption(request))
        {
            case GUIDialogWaitOption.WaitForEndOfQueue:
                return index == 0 && _runningRequests == 0;
            case GUIDialogWaitOption.WaitUntilAllClosed:
                return _runningCloses == 0 && !HasCloseRequest(index);
            default:
                return true;
        }
    }

    /// <summary>
    /// Runs the first request whose wait option lets it run now. A run holds the animation lock,
    /// and the requests are looked at again when it ends. An open of a dialog already open is
    /// dropped and logged; a close of one not open is dropped, as the code asks such a close where a
    /// dialog may or may not be open.
    /// </summary>
    void ProcessRequests()
    {
        int i = 0;
        while (i < _requests.Count)
        {
            if (!CanRun(i))
            {
                ++i;
                continue;
            }
            DialogRequest request = _requests[i];
            _requests.RemoveAt(i);
            GUIDialogItem item = GetDialog(request.dialogId);
            if (request.isOpen)
            {
                if (item != null)
                {
                    DebugLogger.LogError("dialog already open: " + request.dialogId, DebuggerType.Common);
                    continue;
                }
                StartCoroutine(OpenDialogCo(request));
                return;
            }
            if (item == null || item.closing)
            {
                continue;
            }
            StartCoroutine(CloseDialogCo(item, request.closeRequest));
            return;
        }
    }

    IEnumerator OpenDialogCo(DialogRequest request)
    {
        GUIDialogInfo info = QueryDialogInfo(request.dialogId);
        if (info == null)
        {
            DebugLogger.LogError("dialog not registered: " + request.dialogId, DebuggerType.Common);
            ProcessRequests();
            yield break;
        }
        _animLocked = true;
        ++_runningRequests;
        GUIDialogTemplateInfo templateInfo = _templateInfos[info.templateId];

        GameObject templateGo = AddChild(dialogContainer, App.ResMgr.LoadSync<GameObject>(templateInfo.prefabName));
        GUIDialogTemplate template = templateGo.GetComponent<GUIDialogTemplate>();
        if (template == null)
        {
            // A template prefab without a template class of its own is a plain template that
            // holds its content at its root.
            template = templateGo.AddComponent<GUIDialogTemplate>();
            template.Content = templateGo.transform;
        }
        GameObject dialogGo = GameObject.Instantiate(App.ResMgr.LoadSync<GameObject>(info.prefabName)) as GameObject;
        GUIDialog dialog = dialogGo.GetComponent<GUIDialog>();
        dialog.dialogId = request.dialogId;

        GUIDialogItem item = new GUIDialogItem();
        item.dialogId = request.dialogId;
        item.info = info;
        item.template = template;
        item.dialog = dialog;
        item.param = request.param;
        item.afterClose = request.afterClose;
        _dialogStack.Add(item);

        template.BeforeAttachToUITree();
        template.AttachContent(dialogGo);
        template.AfterAttachToUITree();
        if (info.hasMask)
        {
            // The mask covers the screen under the dialog and takes the taps that miss it.
            GameObject mask = new GameObject("Mask");
            Utils.AddChildAndReset(templateGo, mask);
            UIEventListener.Get(mask).onClick = go => OnMaskClicked(item);
        }
        if (!info.hasCloseButton)
        {
            template.HideCloseButton();
        }
        else
        {
            // The template's close button closes the dialog; the tutorial points at it, and the
            // guides at the Blur template's by a name of its own.
            GameObject close = new GameObject("CloseButton");
            Utils.AddChildAndReset(templateGo, close);
            close.AddComponent<BoxCollider>();
            FTEMask.AddTrigger(info.templateId == GUIDialogTemplateId.Blur ? FTETriggerDefine.GUIDialogTemplateBlurCloseBtn : FTETriggerDefine.DialogTemplateCloseButton, close);
            UIEventListener.Get(close).onClick = go => CloseDialog(item.dialogId);
        }
        template.UpdateStyle(dialog.style);
        UpdateSortingOrders();

        IMediator mediator = App.Game.AttachMediator(info.mediatorType, dialogGo, request.param);

        if (request.beforeOpen != null)
        {
            yield return request.beforeOpen;
        }
        yield return template.OpeningAnimation();
        mediator.OnOpened();

        _animLocked = false;
        --_runningRequests;
        App.EventMgr.Post(EventId.DialogOpened, request.dialogId);
        ProcessRequests();
    }

    IEnumerator CloseDialogCo(GUIDialogItem item, GUIDialogCloseRequest request)
    {
        _animLocked = true;
        ++_runningRequests;
        ++_runningCloses;
        item.closing = true;
        GameObject dialogGo = item.dialog.gameObject;
        App.Game.BeforeRemoveMediator(dialogGo);
        if (request.playAnim)
        {
            yield return item.template.ClosingAnimation();
        }
        App.Game.RemoveMediator(dialogGo);
        _dialogStack.Remove(item);
        NGUITools.Destroy(item.template.gameObject);
        UpdateSortingOrders();

        // The dialog is gone: requests that wait only for the animations may run while the close
        // routines below are still going.
        _animLocked = false;
        App.EventMgr.Post(EventId.DialogClosed, item.dialogId);
        ProcessRequests();
        if (item.afterClose != null && !request.ignoreCloseCallback)
        {
            yield return item.afterClose;
        }
        if (request.afterClosed != null)
        {
            request.afterClosed();
        }
        --_runningCloses;
        --_runningRequests;
        ProcessRequests();
    }

    /// <summary>
    /// Dialogs take the sorting bands in stack order; those kept on top of all start at the top
    /// band, whatever opened after them.
    /// </summary>
    void UpdateSortingOrders()
    {
        int normal = 0;
        int top = 0;
        foreach (GUIDialogItem item in _dialogStack)
        {
            int order;
            if (item.info.topOfAll)
            {
                order = GUIDepthDef.TopDialogOrder + (top++) * GUIDepthDef.DialogOrderStep;
            }
            else
            {
                order = GUIDepthDef.DialogStartOrder + (normal++) * GUIDepthDef.DialogOrderStep;
            }
            item.template.SortingOrder = order + GUIDepthDef.DialogTemplateOrderOffset;
            item.dialog.SortingOrder = order + GUIDepthDef.DialogTemplateOrderOffset + 1;
        }
    }

    /// <summary>
    /// A tap on the mask of the top dialog closes it when the dialog allows that.
    /// </summary>
    void OnMaskClicked(GUIDialogItem item)
    {
        if (item == GetCurrentDialog() && item.info.closeWhenMaskClicked)
        {
            CloseDialog(item.dialogId);
        }
    }

    #endregion

    #region views

    public GUIViewInfo QueryViewInfo(GUIViewId viewId)
    {
        GUIViewInfo info = null;
        _viewInfos.TryGetValue(viewId, out info);
        return info;
    }

    /// <summary>
    /// Loads the view registered for viewId under container, places it at localPos, adds it to
    /// parent's children and attaches its mediator with args as the parameter.
    /// </summary>
    public IEnumerator AddSubviewCoroutine(GUIView parent, GameObject container, GUIViewId viewId, Vector3 localPos, Action<GUIView> onLoaded = null, params object[] args)
    {
        GUIViewInfo info = QueryViewInfo(viewId);
        GUIView view = null;
        bool loaded = false;
        App.ResMgr.LoadAsync<GameObject>(this, info.prefabName, (GameObject prefab) =>
        {
            GameObject go = AddChild(container, prefab);
            go.transform.localPosition = localPos;
            view = go.GetComponent<GUIView>();
            view.viewId = viewId;
            parent.AddChildView(view);
            App.Game.AttachMediator(info.mediatorType, go, args);
            loaded = true;
        });
        // The view is handed on from the next frame, as a load takes one: its objects have started.
        do
        {
            yield return null;
        } while (!loaded);
        if (onLoaded != null)
        {
            onLoaded(view);
        }
        IMediator mediator = view.GetComponent(typeof(IMediator)) as IMediator;
        if (mediator != null)
        {
            mediator.OnOpened();
        }
    }

    public void AddSubview(GUIView parent, GameObject container, GUIViewId viewId, Vector3 localPos, Action<GUIView> onLoaded = null, params object[] args)
    {
        StartCoroutine(AddSubviewCoroutine(parent, container, viewId, localPos, onLoaded, args));
    }

    public void RmvSubview(GUIView parent, GUIViewId viewId)
    {
        GUIView view = parent.ChildrenViews.Find(child => child.viewId == viewId);
        if (view != null)
        {
            RemoveView(parent, view);
        }
    }

    /// <summary>
    /// Every subview goes, with its mediator and its object, whatever the flag (the console passes
    /// false before it attaches the box view of another tab, which takes the old one's place).
    /// </summary>
    public void RmvAllSubviews(GUIView parent, bool destroy = true)
    {
        foreach (GUIView view in parent.ChildrenViews.ToArray())
        {
            RemoveView(parent, view);
        }
    }

    public IEnumerator RmvAllSubviewsCoroutine(GUIView parent)
    {
        foreach (GUIView view in parent.ChildrenViews.ToArray())
        {
            App.Game.BeforeRemoveMediator(view.gameObject);
            yield return view.BeforeRemove();
            RmvAllSubviews(view);
            parent.RemoveChildView(view);
            App.Game.RemoveMediatorAndDestroy(view.gameObject);
        }
    }

    void RemoveView(GUIView parent, GUIView view)
    {
        App.Game.BeforeRemoveMediator(view.gameObject);
        RmvAllSubviews(view);
        parent.RemoveChildView(view);
        App.Game.RemoveMediatorAndDestroy(view.gameObject);
    }

    /// <summary>
    /// Removes the mediators of every dialog, view and chrome under the manager, so none of them
    /// keeps listening once the manager goes.
    /// </summary>
    public void RmAllMediators()
    {
        _requests.Clear();
        foreach (Component c in GetComponentsInChildren(typeof(IMediator), true))
        {
            IMediator mediator = c as IMediator;
            mediator.OnBeforeRemove();
            mediator.OnRemove();
        }
        _dialogStack.Clear();
        _animLocked = false;
    }

    #endregion

    #region login view, switcher, loading, HUD

    GameObject _loginView;

    public void OpenLoginView()
    {
        _loginView = AddChild(uiContainer, App.ResMgr.LoadSync<GameObject>("LoginView"));
        App.Game.AttachMediator(typeof(LoginMediator), _loginView);
    }

    public void DestoryLoginView()
    {
        if (_loginView != null)
        {
            App.Game.RemoveMediatorAndDestroy(_loginView);
            _loginView = null;
        }
    }

    /// <summary>
    /// Shows the switcher of the given type over everything; it hides itself through HideSwitcher
    /// when its SceneSwitchDone arrives. fadeAway asks the switcher to fade out at its end.
    /// </summary>
    public void ShowSceneSwitcher(SceneSwitcher.SceneSwitcherType type, bool fadeAway)
    {
        HideSwitcher();
        GameObject go = AddChild(switcherContainer, App.ResMgr.LoadSync<GameObject>(SceneSwitcher.GetPrefabNameByType(type)));
        Utils.MatchSortingOrder(GUIDepthDef.SceneSwitcherOrder, go);
        _switcher = go.GetComponent<SceneSwitcher>();
        _switcher.Init();
        StartCoroutine(_switcher.Show(fadeAway ? FadeAwaySwitcher(_switcher) : null));
    }

    /// <summary>
    /// Fades the switcher's panel out over half a second.
    /// </summary>
    IEnumerator FadeAwaySwitcher(SceneSwitcher switcher)
    {
        UIPanel panel = switcher.GetComponent<UIPanel>();
        if (panel != null)
        {
            yield return new UIPanelAlphaAnimation(panel, panel.alpha, 0f, 0.5f).DoAnimation();
        }
    }

    /// <summary>
    /// Takes the switcher away; it gives up its events as it is destroyed (SceneSwitcher.OnDestroy).
    /// </summary>
    public void HideSwitcher()
    {
        if (_switcher != null)
        {
            NGUITools.Destroy(_switcher.gameObject);
            _switcher = null;
        }
    }

    public void ShowScreenLoading(bool show)
    {
        screenLoading.SetActive(show);
    }

    public bool MouseEnabled
    {
        get { return !mouseBlocker.activeSelf; }
        set { mouseBlocker.SetActive(!value); }
    }

    public IEnumerator ExecMouseDisabledTask(IEnumerator task)
    {
        MouseEnabled = false;
        yield return task;
        MouseEnabled = true;
    }

    public void SetViewCameraActive(bool active)
    {
        viewCamera.gameObject.SetActive(active);
    }

    public bool Is3DTouchEnabled()
    {
        return Input.touchPressureSupported;
    }

    public Vector2 ScreenSize
    {
        get
        {
            float height = designHeight;
            return new Vector2(height * Screen.width / Screen.height, height);
        }
    }

    public Vector2 LogicPosToPixelPos(Vector2 logicPos)
    {
        return logicPos * (Screen.height / ScreenSize.y);
    }

    #endregion

    #region clicks

    public void SetClickFrequencyLimitation(float interval)
    {
        _clickInterval = interval;
    }

    /// <summary>
    /// Runs action unless a click of the same kind ran less than the click limit ago, so a double
    /// tap acts once.
    /// </summary>
    public void TriggerSingleClick(SingleClickTriggerType type, Action action)
    {
        float last;
        if (_lastClickTimes.TryGetValue(type, out last) && Time.realtimeSinceStartup - last < _clickInterval)
        {
            return;
        }
        _lastClickTimes[type] = Time.realtimeSinceStartup;
        action();
    }

    #endregion

    #region toasters

    public void ShowTextToaster(string text, float showDur = -1f, bool upper = false)
    {
        TextToaster.TextToasterInfo info = new TextToaster.TextToasterInfo();
        info.desc = text;
        info.showDur = showDur;
        ShowToaster(info, upper);
    }

    /// <summary>
    /// A toaster that is not blocked shows at once. Blocked ones show one at a time, in the order
    /// they came. They go above the dialogs when asked, or when the top dialog wants its toasters
    /// above it.
    /// </summary>
    public void ShowToaster(Toaster.ToasterInfo info, bool upper = false)
    {
        GUIDialogItem current = GetCurrentDialog();
        info.upper = upper || (current != null && current.info.upperToaster);
        if (info.blocked)
        {
            _toasterQueue.Add(info);
            if (!_blockedToasterShowing)
            {
                StartCoroutine(ShowBlockedToasters());
            }
        }
        else
        {
            StartCoroutine(ShowToasterCo(info));
        }
    }

    IEnumerator ShowBlockedToasters()
    {
        _blockedToasterShowing = true;
        while (_toasterQueue.Count > 0)
        {
            Toaster.ToasterInfo info = _toasterQueue[0];
            _toasterQueue.RemoveAt(0);
            yield return ShowToasterCo(info);
        }
        _blockedToasterShowing = false;
    }

    IEnumerator ShowToasterCo(Toaster.ToasterInfo info)
    {
        GameObject container = info.upper ? upperToasterContainer : toasterContainer;
        GameObject go = AddChild(container, App.ResMgr.LoadSync<GameObject>(Toaster.GetPrefabName(info.toasterType)));
        Utils.MatchSortingOrder(info.upper ? GUIDepthDef.UpperOfToasterOrder : GUIDepthDef.ToasterOrder, go);
        Toaster toaster = go.GetComponent<Toaster>();
        _shownToasters.Add(toaster);
        toaster.Init(info);
        App.EventMgr.Post(EventId.ToasterShown);
        yield return toaster.Show(null, null);
        _shownToasters.Remove(toaster);
        NGUITools.Destroy(go);
        App.EventMgr.Post(EventId.ToasterHided);
        // A rating reward's toaster gone, the rating's follow-up dialog opens.
        App.ProxyMgr.CommentProxy.CheckShouldPopGoToCommentDialog();
        if (_playerLevelup && _shownToasters.Count == 0 && _toasterQueue.Count == 0)
        {
            _playerLevelup = false;
            OnLevelupToastersDone();
        }
    }

    /// <summary>
    /// Ends every shown toaster of the type and drops those of the type still waiting.
    /// </summary>
    public void HideToaster(Toaster.ToasterType type)
    {
        _toasterQueue.RemoveAll(info => info.toasterType == type);
        foreach (Toaster toaster in _shownToasters.ToArray())
        {
            if (toaster.Info.toasterType == type)
            {
                toaster.Hide();
            }
        }
    }

    public bool IsShowQuestToaster()
    {
        return _shownToasters.Exists(t => t.Info.toasterType == Toaster.ToasterType.QuestReward)
            || _toasterQueue.Exists(info => info.toasterType == Toaster.ToasterType.QuestReward);
    }

    /// <summary>
    /// Marks a level-up; the unlocks it brings are looked for once the toasters are gone.
    /// </summary>
    public void SetPlayerLevelup(bool levelup)
    {
        _playerLevelup = levelup;
    }

    partial void OnLevelupToastersDone();

    #endregion

    #region drag and drop

    public void RegisterDragController(DragDropController.DragType type, DragDropController controller)
    {
        _dragControllers[type] = controller;
    }

    DragDropController GetDragController(DragDropController.DragType type)
    {
        return _dragControllers[type];
    }

    public void AddDraggable(DragDropController.DragType type, IDraggable draggable)
    {
        GetDragController(type).AddDraggable(draggable);
    }

    public void AddDropable(DragDropController.DragType type, IDroppable dropable)
    {
        GetDragController(type).AddDropable(dropable);
    }

    public void AddDragListener(DragDropController.DragType type, DragDropController.DragHandler listener)
    {
        GetDragController(type).onDrag += listener;
    }

    public void RmvDragListener(DragDropController.DragType type, DragDropController.DragHandler listener)
    {
        GetDragController(type).onDrag -= listener;
    }

    public void AddDropListener(DragDropController.DragType type, DragDropController.DropHandler listener)
    {
        GetDragController(type).onDrop += listener;
    }

    public void RmvDropListener(DragDropController.DragType type, DragDropController.DropHandler listener)
    {
        GetDragController(type).onDrop -= listener;
    }

    public void AddLockListener(DragDropController.DragType type, Action listener)
    {
        GetDragController(type).onLockedDrag += listener;
    }

    public void RmvLockListener(DragDropController.DragType type, Action listener)
    {
        GetDragController(type).onLockedDrag -= listener;
    }

    public void LockDragController(DragDropController.DragType type)
    {
        GetDragController(type).Locked = true;
    }

    public void UnlockDragController(DragDropController.DragType type)
    {
        GetDragController(type).Locked = false;
    }

    public void ClearDragController(DragDropController.DragType type)
    {
        GetDragController(type).Clear();
    }

    #endregion

    GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = GameObject.Instantiate(prefab) as GameObject;
        Utils.AddChildAndReset(parent, go);
        return go;
    }
}
