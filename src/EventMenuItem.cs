/*
 * One entry of the event menu. SetData fills the label and icon from an EventMenuItemInfo and
 * stores its click callback, which later gets the channel as its argument. It also picks
 * per-channel predicates for the hint flags. A click passes through the GUI manager's single-click
 * trigger and, unless the event menu is animating, calls the entry callback and then notifies the
 * menu. CloseAnim replays OpenAnim's slide in reverse, so OpenAnim must run first. SetHighlight
 * applies highlight state instantly, while Highlight animates it.
 */
using System;
using System.Collections;
using UnityEngine;

public class EventMenuItem : MonoBehaviour
{
    [HideInInspector]
    public Action<object> notifyViewClicked;
    [HideInInspector]
    public object para;
	[HideInInspector]
	public Action<EventMenuItem> notifyEventMenuClicked;
	[HideInInspector]
	public EventMenuClick eventMenu;
    public UILabel lblMenu;
    public UISprite sprMenuIcon;
    public UISprite sprhighlight;
	public UpgradeHintFlag upgradeHintFlag;
	public EventMenuClick.EventMenuItemInfo menuInfo;
	public UpgradeHintFlag specialNotify;
	
    public int menuIconHeight = 140;

    public float openDuration = 0.2f;
    public float highlightDuration = 0.1f;

    public Vector3 smallScale = new Vector3(1, 1, 1);
    public Vector3 bigScale = new Vector3(1.3f, 1.3f, 1.3f);

    public Color highlightColor;
    public Color normalColor;

    private Vector2 _openPos;
    private BaseAnimation _slideAnim;
    private bool _highlighted = false;

    private bool isAnimating = false;

    public void SetData(EventMenuClick.EventMenuItemInfo info)
    {
        this.menuInfo = info;
        this.lblMenu.text = info.menuDesc;
        this.sprMenuIcon.spriteName = info.menuSprite;
        this.sprMenuIcon.height = this.menuIconHeight;
        this.sprMenuIcon.MakePixelPerfect();

        this.notifyViewClicked = info.onClickHandler;
        // The channel is stored as the argument passed to notifyViewClicked on click.
        this.para = info.channel;
		// Predicates are set only when both flags are assigned. Channels that are not listed leave
		// whatever predicates the flags already hold.
		if (this.upgradeHintFlag && this.specialNotify)
		{
            switch (info.channel)
			{
				case EventMenuMediator.EventMenuChannel.Quest:
                    this.upgradeHintFlag.hdlActive = () => UpgradeHintFunc.GetCompletedQuestsCount() > 0;
                    this.specialNotify.gameObject.SetActive(false);
					break;
				case EventMenuMediator.EventMenuChannel.General:
                    this.upgradeHintFlag.hdlActive = () => UpgradeHintFunc.HasUpgradableGeneral();
                    this.specialNotify.gameObject.SetActive(false);
					break;
				// Alliance is the only channel that shows specialNotify, driven by the alliance
				// gift check.
				case EventMenuMediator.EventMenuChannel.Alliance:
                    this.upgradeHintFlag.hdlActive = UpgradeHintFunc.HasAllianceUpgradableFlag;
                    this.specialNotify.gameObject.SetActive(true);
                    this.specialNotify.hdlActive = UpgradeHintFunc.HasAllianceGiftFlag;
					break;
				case EventMenuMediator.EventMenuChannel.Research:
					this.upgradeHintFlag.hdlActive = UpgradeHintFunc.HasUpgradableResearch;
                    this.specialNotify.gameObject.SetActive(false);
					break;
                case EventMenuMediator.EventMenuChannel.Illustration:
                    this.upgradeHintFlag.hdlActive = () => App.ProxyMgr.IllustrationProxy.IsHaveNewBonusCollection();
                    this.specialNotify.gameObject.SetActive(false);
                    break;
                case EventMenuMediator.EventMenuChannel.CampLeaderShip:
                    this.upgradeHintFlag.hdlActive = () => UpgradeHintFunc.HasUpgradableCampLeadership();
                    this.specialNotify.gameObject.SetActive(false);
                    break;
                case EventMenuMediator.EventMenuChannel.Item:
                    this.upgradeHintFlag.hdlActive = () => App.ProxyMgr.PlayerItemProxy.CanMisteryShopFree();
                    this.specialNotify.gameObject.SetActive(false);
                    break;
				default:
					break;
			}
		}
    }

    public void OnItemClick()
    {
        App.GUIMgr.TriggerSingleClick(GUIMgr.SingleClickTriggerType.EventMenuItemClicked, this.ItemClickImp);
    }

    private void ItemClickImp()
    {
        // While the event menu animates, the click is dropped entirely, including the menu
        // notification.
        if (App.GUIMgr.MainChrome.isEventMenuAnimating)
        {
            return;
        }
        
        if (this.notifyViewClicked != null)
        {
			this.notifyViewClicked(this.para);
        }
		// The entry's own callback runs before the event menu is notified.
		if (this.notifyEventMenuClicked != null)
		{
			this.notifyEventMenuClicked(this);
		}
    }
	
    public IEnumerator OpenAnim(Vector2 openPos)
    {
        this._openPos = openPos;

        // Starts at x 0 on the target row, so only x changes during the slide.
        var initPos = new Vector2(0, this._openPos.y);
        this._slideAnim = new GUIAnchorSlideAnimation(this.GetComponent<GUIAnchor>(), initPos, this._openPos, this.openDuration);
        yield return this._slideAnim.DoAnimation();
    }

    public IEnumerator CloseAnim()
    {
        // Reverses the slide stored by OpenAnim; _slideAnim is null until OpenAnim has run.
        yield return this._slideAnim.GetReverseAnimation().DoAnimation();
    }

    public void SetHighlight(bool val)
    {
        this._highlighted = val;
        // Unlike Highlight, these changes apply at once with no animation and no change check.
        this.sprMenuIcon.transform.localScale = val ? this.bigScale : this.smallScale;
        this.lblMenu.transform.localScale = val ? this.bigScale : this.smallScale;
        this.lblMenu.color = val ? this.highlightColor : this.normalColor;
        this.sprhighlight.alpha = val ? 1 : 0;
    }
    
    public bool Highlight(bool val)
    {
        // Returns false and does nothing when the state is unchanged, and true once an animation
        // has been started.
        if (val == this._highlighted)
        {
            return false;
        }

        this._highlighted = val;

        // The first value passed is the start, as in ShowMask's alpha fade. Highlighting therefore
        // fades sprhighlight from 0 to 1 and scales from smallScale to bigScale, and
        // un-highlighting does the reverse.
        var endAlpha = val ? 0f : 1f;
        var curAlpha = val ? 1f : 0f;
        var endScale = val ? this.smallScale : this.bigScale;
        var curScale = val ? this.bigScale : this.smallScale;

        // The label colour switches immediately rather than being animated.
        this.lblMenu.color = val ? this.highlightColor : this.normalColor;

        var taskMgr = new MultiTask();
        taskMgr.AddSubTask(new GoScaleAnimation(this.sprMenuIcon.gameObject, endScale, curScale, highlightDuration).DoAnimation());
        taskMgr.AddSubTask(new GoScaleAnimation(this.lblMenu.gameObject, endScale, curScale, highlightDuration).DoAnimation());
        taskMgr.AddSubTask(new FloatPropertyUpdateAnimation(this.sprhighlight, endAlpha, curAlpha, "alpha", highlightDuration).DoAnimation());
        // The scale and alpha animations run in parallel, wrapped by ExecMouseDisabledTask and
        // handed to the task manager without being awaited here.
        App.TaskMgr.Exec(App.GUIMgr.ExecMouseDisabledTask(taskMgr.Exec()));
        return true;
    }
}
