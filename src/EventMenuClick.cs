/*
 * Expandable event menu. A wide layout is slid between initial, open and active positions and
 * paired with a dimming mask, a scroll region and a menu switch. InitMenu wires the switch and
 * click handlers and sizes the layout. AfterAttachGUIView initializes and opens the switch and
 * re-sizes the layout from the attached view. Active runs the slide and the mask fade together,
 * but ActiveImp first waits each frame until ResetContentWidth clears the flag that SetFlags sets.
 * DeactiveImp slides back right, or off to the left, depending on layout width and scroll offset.
 * It then fades the mask, closes the switch and detaches the view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EventMenuClick : ChromeIconsMenuWithPanelOrder
{
	public GameObject scrollRegion;
	public UISprite sprMask;
	public GameObject mask;
    public EventMenuSwitch menuSwitch;

    public Func<List<EventMenuItemInfo>> getInfosHandler;
    

	/// <summary>
	/// Layout width is menuRegionWidth + 2 * headerTailWidth + contentWidth; with these defaults
	/// that is 50 + 600 + 1950 = 2600.
	/// </summary>
	public int menuRegionWidth = 50;
	public int headerTailWidth = 300;
	public int contentWidth = 1950;
	public int contentBorder = 50;
	/// <summary>
	/// Added to activePos.x after it is computed, so the active position sits 30 further left by
	/// default.
	/// </summary>
	public int xOffsetWhileLocked = -30;
    
	public float slideAnimDuration = 0.1f;
	public float hideShowDuration = 0.1f;
    public float posY;
    public UISprite sprTail;
    private Vector2 screenSize;
	private Vector2 initPos;
	private Vector2 openPos;
	private Vector2 activePos;
    private Vector2 leftDeactivePos;
    private GUIAnchor layout;
    /// <summary>
    /// Set by SetFlags and cleared by ResetContentWidth; ActiveImp yields frame by frame while it
    /// is true.
    /// </summary>
    private bool _activeAnimReseting;
	
    /// <summary>
    /// Data for one menu entry: label, sprite name, atlas, channel and an optional click callback.
    /// The constructor leaves highlighted at false.
    /// </summary>
    public class EventMenuItemInfo
    {
        public string menuDesc;
        public string menuSprite;
        public Action<object> onClickHandler;
		public EventMenuMediator.EventMenuChannel channel;
		public UIAtlas atlas;

        public bool highlighted;

        public EventMenuItemInfo(string desc, string spr, UIAtlas menuAtlas, EventMenuMediator.EventMenuChannel arg, Action<object> onClick = null)
        {
            menuDesc = desc;
            menuSprite = spr;
            onClickHandler = onClick;
			channel = arg;
			atlas = menuAtlas;
        }
    }
	
	public override void InitMenu(Chrome chrome)
	{
        base.InitMenu(chrome);
        
        // The parent must be a MainChrome; the switch receives a back reference to this menu.
        this.menuSwitch = (this._parent as MainChrome).eventMenuSwitch;
        this.menuSwitch.eventMenu = this;
        this.scrollRegion.GetComponent<GUIAnchor>().ParentAnchor = chrome.GetComponent<GUIAnchor>();
        this.layout = GetLayoutFromGUIView();

        this.scrollRegion.GetComponent<EventMenuScrollRegion>().onClickHandler = this.OnMaskClick;

        this.mask.GetComponent<GUIAnchor>().ParentAnchor = chrome.GetComponent<GUIAnchor>();

        // Must come after layout is assigned, because ResetContentWidth writes to it; the scroll
        // region then starts hidden.
        this.ResetContentWidth(this.contentWidth, false);
        this.scrollRegion.SetActive(false);
	}
	
	/// <summary>
	/// Fades the mask alpha from 0 to 0.6 when showing, or from 0.6 to 0 when hiding, over
	/// slideAnimDuration. The scroll region toggles before the fade, but the mask object toggles
	/// only after it, so a mask being hidden stays visible through its fade-out.
	/// </summary>
	public IEnumerator ShowMask(bool val)
	{
		BaseAnimation alphaAnim = null;
		if(val)
		{
			this.sprMask.alpha = 0;
		}

        if (val)
        {
            alphaAnim = new FloatPropertyUpdateAnimation(this.sprMask, 0, 0.6f, "alpha", this.slideAnimDuration);
        }
        else
        {
            alphaAnim = new FloatPropertyUpdateAnimation(this.sprMask, 0.6f, 0, "alpha", this.slideAnimDuration);
        }
        alphaAnim.easeType = GoEaseType.Linear;
        scrollRegion.SetActive(val);
		yield return alphaAnim.DoAnimation();
		if(!val)
		{
			this.sprMask.alpha = 0;
		}
        this.mask.SetActive(val);
	}

    public IEnumerator ActiveImp()
    {
        while (this._activeAnimReseting)
        {
            yield return null;
        }

        // Slides from openPos to activePos, then posts EventMenuEndAnimation once the slide has
        // finished.
        var menuSlideAnim = new GUIAnchorSlideAnimation(this.layout, this.openPos, this.activePos, this.slideAnimDuration);
        yield return menuSlideAnim.DoAnimation();
        App.EventMgr.Post(EventId.EventMenuEndAnimation, null);
        yield break;
    }
	
    public void ResetContentWidth(int width, bool activing)
    {
        this.contentWidth = width;
        this.screenSize = App.GUIMgr.ScreenSize;

        this.layout.Width = menuRegionWidth + headerTailWidth * 2 + contentWidth;
        // initPos and openPos get the same value, Width - headerTailWidth; with the defaults that
        // is 2600 - 300 = 2300.
        this.initPos = new Vector2(this.layout.Width - this.headerTailWidth, posY);
        this.openPos = new Vector2(this.layout.Width - this.headerTailWidth, posY);

        // For a 1920-wide screen, a 2600-wide layout gives 680, and a 1500-wide layout gives
        // -(1920 - 1500) / 2 = -210. The offset below then turns these into 650 or -240.
        if (layout.Width > screenSize.x)
        {
            this.activePos = new Vector2(layout.Width - screenSize.x, posY);
        }
        else
        {
            this.activePos = new Vector2((-(screenSize.x - layout.Width)) / 2, posY);
        }

        this.activePos = new Vector2(this.activePos.x + this.xOffsetWhileLocked, this.activePos.y);

        this._activeAnimReseting = false;
        // One full screen width to the left of the origin; SlideToLeft moves the layout there.
        this.leftDeactivePos   = new Vector2(-(screenSize.x), posY);
        this.layout.Position   = activing ? this.openPos : this.initPos;
        sprTail.transform.SetLocalX(this.layout.Width - this.headerTailWidth);
        // The collider matches the layout size, with its centre offset by half so the box spans
        // right and down from the anchor origin.
        var collider = this.scrollRegion.GetComponent<BoxCollider>();
        collider.size = new Vector3(this.layout.Size.x, this.layout.Size.y, 1);
        collider.center = new Vector3(this.layout.Size.x / 2, this.layout.Size.y / -2, 0);
        // Rebuilt on every call so the open and close slides use the newly computed positions.
        this.openingAnim = new GUIAnchorSlideAnimation(this.layout, this.initPos, this.openPos, this.openDuration);
        this.closingAnim = new GUIAnchorSlideAnimation(this.layout, this.openPos, this.initPos, this.closeDuration);
    }
	
	private void OnClickMenuHandler(object sender, EventArgs arg)
	{
        // Runs Active with null arguments through the task manager.
        App.TaskMgr.Exec(this.Active((object[])null));
	}

    public void OnMaskClick()
    {
        // The click is dropped, clearing this alliance flag, when the flag is set. It is also
        // dropped while an FTEMask instance exists or while the menu is mid-transition.
        if (App.ProxyMgr.AllianceProxy.cancelInputFlag)
        {
            // Solve alliance drag bug(hard to debug)
            App.ProxyMgr.AllianceProxy.cancelInputFlag = false;
            return;
        }

        if (SingleInstanceComponent<FTEMask>.Get())
            return;
        if (ActivingDeactiving)
            return;
        App.GUIMgr.MainChrome.CloseEventMenu(null);

        // The mask button stays disabled until Active re-enables it after the next expand.
        var btnScript =  mask.GetComponent<UIButton>();
        if (btnScript != null)
            btnScript.enabled = false;
    }
    
    public IEnumerator SlideToRight()
    {
        // Scales the duration to the scroll offset so the speed matches a full slide: with a 0.1 s
        // duration, positions 1000 apart and an offset of -500, it gives |0.1 / -1000 * -500| =
        // 0.05 s.
        float animDuration = Math.Abs(this.slideAnimDuration / (this.activePos.x - this.openPos.x) * this.scrollRegion.transform.localPosition.x);
        BaseAnimation slideAnim = new GoSlideAnimation(this.scrollRegion, this.scrollRegion.transform.localPosition, new Vector3(0, 0, 0), animDuration);
        slideAnim.easeType = GoEaseType.Linear;
        yield return slideAnim.DoAnimation();

        Vector2 endPos = new Vector2(this.openPos.x, this.openPos.y);
        // After the scroll region is back at 0, the layout slides from activePos to openPos.
        slideAnim = new GUIAnchorSlideAnimation(this.layout, this.activePos, endPos, this.slideAnimDuration);
        yield return slideAnim.DoAnimation();
    }

    public IEnumerator SlideToLeft()
    {
        // Slides from wherever the layout is to leftDeactivePos, then jumps back to initPos,
        // resets the scroll offset and runs the opening slide.
        var slideAnim = new GUIAnchorSlideAnimation(this.layout, this.layout.position, this.leftDeactivePos, this.slideAnimDuration);
        yield return slideAnim.DoAnimation();

        this.layout.Position = this.initPos;
        this.scrollRegion.transform.SetLocalX(0);
        yield return this.openingAnim.DoAnimation();
    }

    /// <summary>
    /// Fades this panel and the switch panel from alpha 1 to 0 at the same time; Show below does
    /// the reverse.
    /// </summary>
    public IEnumerator Hide()
    {
        var panel = this.GetComponent<UIPanel>();
        var switchPanel = this.menuSwitch.GetComponent<UIPanel>();

        MultiTask multiTask = new MultiTask();
        multiTask.AddSubTask(new UIPanelAlphaAnimation(panel, 1, 0, this.hideShowDuration).DoAnimation());
        multiTask.AddSubTask(new UIPanelAlphaAnimation(switchPanel, 1, 0, this.hideShowDuration).DoAnimation());
        return multiTask.Exec();
    }

    public IEnumerator Show()
    {
        var panel = this.GetComponent<UIPanel>();
        var switchPanel = this.menuSwitch.GetComponent<UIPanel>();

        MultiTask multiTask = new MultiTask();
        multiTask.AddSubTask(new UIPanelAlphaAnimation(panel, 0, 1, this.hideShowDuration).DoAnimation());
        multiTask.AddSubTask(new UIPanelAlphaAnimation(switchPanel, 0, 1, this.hideShowDuration).DoAnimation());
        return multiTask.Exec();
    }

    public override void HideTemporally()
    {
        // Temporary hiding and resuming are forwarded to the menu switch as well.
        base.HideTemporally();
        this.menuSwitch.HideTemporally();
    }

    public override void ResumeFromHide()
    {
        base.ResumeFromHide();
        this.menuSwitch.ResumeFromHide();
    }

    protected override IEnumerator AfterAttachGUIView(params object[] args)
    {
        // getInfosHandler must be assigned before the view attaches, since it is invoked here to
        // build the switch entries.
        yield return this.menuSwitch.Init(this.getInfosHandler());

        // Content width becomes the sub view's width plus contentBorder on each side, for example
        // 1800 + 2 * 50 = 1900.
        this.ResetContentWidth((int)this._subView.GetLayoutFromGUIView().Width + (2 * this.contentBorder), true);

        var thisPanel = this.GetComponent<UIPanel>();
        var switchPanel = this.menuSwitch.GetComponent<UIPanel>();
        // Keeps the switch panel drawn one sorting order above this panel.
        switchPanel.sortingOrder = thisPanel.sortingOrder + 1;

        MultiTask switchAndFooterTask = new MultiTask();
        switchAndFooterTask.AddSubTask(this.menuSwitch.Open());

        yield return switchAndFooterTask.Exec();
    }

    protected override Vector2 GetPosition()
    {
        return new Vector2(this.contentBorder, -10);
    }

    protected override void SetFlags(params object[] args)
    {
        this._activeAnimReseting = true;
    }

    protected override IEnumerator Active(params object[] args)
    {
		// Full-screen dialogs are closed and the expand sound plays before the slide and mask fade
		// run together. The mask button is enabled only after both finish.
		App.EventMgr.Post(EventId.CloseFullScreenDialogWhenEventMenuOpen);
        App.SoundMgr.Play("se_other_expand");
        MultiTask activeTask = new MultiTask();
        
        activeTask.AddSubTask(this.ActiveImp());
        activeTask.AddSubTask(this.ShowMask(true));
        yield return activeTask.Exec();
        
        var btnScript =  mask.GetComponent<UIButton>();
        if (btnScript != null)
            btnScript.enabled = true;
    }

    protected override IEnumerator DeactiveImp()
    {
        App.SoundMgr.Play("se_other_fold");
        // The layout's overflow past the screen, halved and negated: a 2600-wide layout on a 1920
        // screen gives -340. The menu slides right when the layout fits the screen or the scroll
        // region sits right of that point, and slides left otherwise.
        var scrollFactor = (layout.Width - screenSize.x) / (-2);
        MultiTask slideTask = new MultiTask();
        if (screenSize.x > layout.Width || 
            scrollRegion.transform.localPosition.x > scrollFactor)
        {
            slideTask.AddSubTask(this.SlideToRight());
        }
        else
        {
            slideTask.AddSubTask(this.SlideToLeft());
        }

        slideTask.AddSubTask(this.ShowMask(false));
        slideTask.AddSubTask(menuSwitch.Close());
        yield return slideTask.Exec();
        // Detaching waits until the slide, the mask fade and the switch close have all finished.
        yield return this.DettachGUIView();
    }
}
