/*
 * Base for chrome icon menus: it plays optional opening and closing animations, tracks whether the
 * menu is open, and hosts one subview inside a content object. AttachGUIView and SwitchView add a
 * subview through App.GUIMgr, take it as the first child, and lay it out against the content's
 * GUIAnchor. SwitchView first removes all existing subviews and waits until the content is empty.
 * _activing is raised by SwitchView and by the subclass's attach and detach. Two separate hide
 * mechanisms exist: one deactivates the GameObject, the other moves it far away.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class ChromeIconsMenu : GUIView
{
    public BaseAnimation openingAnim;
    public BaseAnimation closingAnim;

    virtual protected void OpenAnimComplete()
    {        
    }

    virtual protected void CloseAnimComplete()
    {
    }    

    /// <summary>
    /// With no animation assigned this finishes at once. Otherwise the completion handler is set
    /// before DoAnimation starts, so OpenAnimComplete fires for this run.
    /// </summary>
    public virtual IEnumerator OpeningAnimation() {
        if (openingAnim == null) {
            yield break;
        }

        openingAnim.completeHandler = OpenAnimComplete;
        yield return openingAnim.DoAnimation();
    }

    public virtual IEnumerator ClosingAnimation() {
        if (closingAnim == null) {
            yield break;
        }

        closingAnim.completeHandler = CloseAnimComplete;
        yield return closingAnim.DoAnimation();
    }

    protected Chrome _parent;

    public virtual void InitMenu(Chrome chrome) {
        _parent = chrome;
    }

    protected bool _opened = false;

    /// <summary>
    /// _opened is set only after the animation coroutine finishes, so a repeated Open is ignored
    /// once the menu is open; Close mirrors this.
    /// </summary>
    public virtual IEnumerator Open(params object[] args) {
        if (_opened) {
            yield break;
        }
        yield return OpeningAnimation();
        _opened = true;
    }

    public virtual IEnumerator Close() {
        if (!_opened) {
            yield break;
        }
        yield return ClosingAnimation();
        _opened = false;
    }

    public virtual bool Opened {
        get {
            return _opened;
        }
    }

    public float openDuration = 0.2f;
    public float closeDuration = 0.1f;
    public GameObject subViewContent;

    protected virtual GameObject GetContent() {
        return subViewContent;
    }

    protected virtual Vector2 GetPosition() {
        return Vector2.zero;
    }

    public GUIViewId subViewID;

    protected GUIView _subView;

    /// <summary>
    /// The new subview is added at (4000, 0, 0) and then taken to be _children[0]. Its layout
    /// Position is then replaced by GetPosition, and its ParentAnchor is set from the content's
    /// GUIAnchor.
    /// </summary>
    public IEnumerator AttachGUIView(GUIViewId viewId, bool topOfAll, params object[] args) {
        GameObject content = GetContent();
        yield return App.GUIMgr.AddSubviewCoroutine(this, content, viewId, new Vector3(4000, 0, 0), null, args);
        _subView = this._children[0];
        this.subViewID = viewId;
        GUIAnchor childLayout = Utils.GetLayoutFromGUIView(_subView);
        childLayout.Position = GetPosition();
        childLayout.ParentAnchor = content.GetComponent<GUIAnchor>();
        yield return AfterAttachGUIView();
    }

    protected virtual IEnumerator AfterAttachGUIView(params object[] args) {
        yield break;
    }

    protected virtual IEnumerator Active(params object[] args) {
        yield break;
    }

    /// <summary>
    /// The attach coroutine is handed to App.TaskMgr rather than yielded on, so Active runs without
    /// waiting here for the attach to finish.
    /// </summary>
    protected IEnumerator AttachGUIViewAndActiveImp(GUIViewId viewId, bool topOfAll, params object[] args) {
        App.TaskMgr.Exec(AttachGUIView(viewId, topOfAll, args));
        yield return Active(args);
    }
    
    virtual protected void SetFlags(params object[] args) {
    }
    
    protected bool _activated = false;
    protected bool _activing = false;

    public bool ActivingDeactiving {
        get {
            return _activing;
        }
    }
    
    public bool Activated {
        get {
            return _activated;
        }
    }
    
    protected virtual IEnumerator AfterDeative() {
        yield break;
    }
    
    protected virtual IEnumerator DeactiveImp() {
        yield break;
    }

    /// <summary>
    /// _activing is raised here, before the coroutine starts, and cleared by SwitchViewCo once the
    /// new subview is laid out.
    /// </summary>
    public void SwitchView(GUIViewId viewId, bool topOfAll, params object[] args) {
        _activing = true;        
        App.TaskMgr.Exec(SwitchViewCo(viewId, topOfAll, args));
    }
    
    private IEnumerator SwitchViewCo(GUIViewId viewId, bool topOfAll, params object[] args) {
        yield return App.GUIMgr.RmvAllSubviewsCoroutine(this);        
        GameObject content = GetContent();
        // Waits frame by frame until every child of the content is gone, so the new subview is
        // only added into an empty content.
        while (0 < content.transform.childCount) {
            yield return null;
        }        
        yield return App.GUIMgr.AddSubviewCoroutine(this, content, viewId, new Vector3(4000, 0, 0), null, args);
        _subView = this._children[0];        
        this.subViewID = viewId;
        GUIAnchor childLayout = Utils.GetLayoutFromGUIView(_subView);
        childLayout.Position = GetPosition();
        childLayout.ParentAnchor = content.GetComponent<GUIAnchor>();
        _activing = false;
    }
    
    protected IEnumerator DettachGUIView() {
        yield return App.GUIMgr.RmvAllSubviewsCoroutine(this);        
    }

    private bool _activeBeforeHide = true;
    private bool _hidden = false;
    /// <summary>
    /// Repeated calls return early, so the saved active state is the one from before the first
    /// hide, not the false set here.
    /// </summary>
    public virtual void HideTemporally()
    {
        if( _hidden )
        {
            return;
        }
        _activeBeforeHide = this.gameObject.activeSelf;
        this.gameObject.SetActive(false);
        _hidden = true;	        
    }

    public virtual void ResumeFromHide()
    {
        if(_hidden)
        {
            _hidden = false;
            this.gameObject.SetActive(_activeBeforeHide);
        }
    }

    bool visible_ = true;
    Vector3 origin_position;
    readonly Vector3 HIDE_POSITION = new Vector3(99999, 99999, 99999);
    /// <summary>
    /// Moves the menu to a far local position instead of deactivating it, so the GameObject stays
    /// active. The original position is saved once and restored by Resume.
    /// </summary>
    public void Hide()
    {
        if(!visible_)
        {
            return;
        }
        visible_ = false;
        origin_position = transform.localPosition;
        transform.localPosition = HIDE_POSITION;
        OnHide();
    }
    public void Resume()
    {
        if(visible_)
        {
            return;
        }
        visible_ = true;
        transform.localPosition = origin_position;
        OnResume();
    }

    public virtual void OnResume(){}
    public virtual void OnHide(){}
}
