using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// The rest of GUIMgr: the chrome, the frame of screens around the scene.
/// </summary>
public partial class GUIMgr
{
    Chrome _chrome;
    bool _chromeLoadContinued = false;

    public Chrome Chrome
    {
        get { return _chrome; }
    }

    public MainChrome MainChrome
    {
        get { return _chrome as MainChrome; }
    }

    /// <summary>
    /// Replaces the chrome with one of chromeType. A main chrome posts MainChromeLoaded once built
    /// (the loading screen and the tutorial wait for it); unless immediately, it opens only when
    /// ContinueLoadChrome is called (the loading module calls it once the scene and the loading
    /// animation are done too). Other chromes open at once. onSwitched runs after the opening.
    /// </summary>
    public void SwitchChrome(Chrome.ChromeType chromeType, Action onSwitched = null, bool immediately = false)
    {
        StartCoroutine(SwitchChromeCo(chromeType, onSwitched, immediately));
    }

    IEnumerator SwitchChromeCo(Chrome.ChromeType chromeType, Action onSwitched, bool immediately)
    {
        if (_chrome != null)
        {
            if (!immediately)
            {
                yield return _chrome.ClosingAnimation();
            }
            App.Game.BeforeRemoveMediator(_chrome.gameObject);
            yield return _chrome.BeforeRemove();
            App.Game.RemoveMediatorAndDestroy(_chrome.gameObject);
            _chrome = null;
        }
        _chromeLoadContinued = false;
        GameObject go = AddChild(chromeContainer, App.ResMgr.LoadSync<GameObject>(Chrome.GetPrefabName(chromeType)));
        _chrome = go.GetComponent(Chrome.GetClassType(chromeType)) as Chrome;
        _chrome.type = chromeType;
        _chrome.SortingOrder = GUIDepthDef.ChromeOrder;
        App.Game.AttachMediator(Chrome.GetMediatorType(chromeType), go);
        _chrome.InitChrome();
        if (chromeType == Chrome.ChromeType.MainChrome)
        {
            // Posted a frame after the switch was asked for, as a loaded prefab would be: the
            // tutorial asks for the switch in one step and waits for this in the next.
            yield return null;
            App.EventMgr.Post(EventId.MainChromeLoaded);
            while (!immediately && !_chromeLoadContinued)
            {
                yield return null;
            }
        }
        yield return _chrome.Open();
        if (onSwitched != null)
        {
            onSwitched();
        }
    }

    public void ContinueLoadChrome()
    {
        _chromeLoadContinued = true;
    }

    /// <summary>
    /// Layouts the scripts open are copies of the prefab of that name under the UI root; closing
    /// one destroys it.
    /// </summary>
    public void CloseLuaLayout(string layoutName)
    {
        Transform layout = uiRoot.transform.Find(layoutName + "(Clone)");
        if (layout != null)
        {
            NGUITools.Destroy(layout.gameObject);
        }
    }

    public bool IsCityInfoOpen()
    {
        return MainChrome != null && MainChrome.cityInfoMenu != null && MainChrome.cityInfoMenu.Opened;
    }
}
