/*
 * Base class for scene transition screens that listen for events. Init sets _switching and
 * registers for SceneSwitchDone. Show stores the fade handler and runs StartAnim, which in this
 * class only waits while _switching is true. When a SceneSwitchDone event carries this switcher's
 * type, EndAnim clears the flag, unregisters, posts SceneSwitcherDone and asks the GUI manager to
 * hide the switcher. Subclasses extend Init and StartAnim around these base calls, and OnDestroy
 * calls Remove so they can unregister their own events.
 */
using System.Collections;
using UnityEngine;
using EventKit;

public class SceneSwitcher : MonoBehaviour, IEventListener
{
    public enum SceneSwitcherType
    {
        GameLoading = 0,
        EnterBattleLoading = 1,
    }

    protected SceneSwitcherType _switcherType;
    /// <summary>
    /// Starts true, so StartAnim waits even if Init has not run yet.
    /// </summary>
    private bool _switching = true;//开始交换了状态切换
    public IEnumerator fadeAwayHandler = null;

    public static string GetPrefabNameByType(SceneSwitcherType type)
    {
        switch (type)
        {
            case SceneSwitcherType.GameLoading:
            {
                return "LoginSceneSwitcher";
            }
            
            case SceneSwitcherType.EnterBattleLoading:
            {
                return "EnterBattleSwitcher";
            }
        }

        // Any type not listed above gives null.
        return null;
    }

    public SceneSwitcherType SwitcherType
    {
        get
        {
            return _switcherType;
        }
    }

    public virtual void Init()
    {
        _switching = true;
        App.EventMgr.Register(EventId.SceneSwitchDone, this);
    }

    public virtual void Remove()
    {
    }

    public virtual IEnumerator Show(IEnumerator fadeAwayHdl)
    {
        this.fadeAwayHandler = fadeAwayHdl;
        yield return this.StartAnim();
    }

	/// <summary>
	/// 开始动画.
	/// </summary>
    public virtual IEnumerator StartAnim()
    {
        while (_switching)
        {
            yield return null;
        }
    }

	/// <summary>
	/// 结束动画.
	/// </summary>
    public virtual void EndAnim()
    {
		_switching = false;
        App.EventMgr.Remove(EventId.SceneSwitchDone, this);
        App.EventMgr.Post(EventId.SceneSwitcherDone, null);
        App.GUIMgr.HideSwitcher();
    }

    public virtual void OnEvent(EventId eventId, object param)
    {
        if (eventId == EventId.SceneSwitchDone)
        {
            // The payload must be a boxed int; it is unboxed and then converted to the enum, and
            // events for other switcher types are ignored.
            SceneSwitcherType type = (SceneSwitcherType)(int)param;
            if (type == _switcherType)
            {
                this.EndAnim();
            }
        }
    }

	/// <summary>
	/// 当对象销毁时，需要注销此类对外注册的所有事件.
	/// </summary>
    void OnDestroy()
    {
        this.Remove();
    }
}
