/*
 * Waits for three signals that may arrive in any order: scene switch done, main chrome loaded and
 * switcher animation done. Each handler sets its flag and rechecks, and ContinueLoadChrome runs
 * once all three flags are true.
 */
using UnityEngine;

public class LoadingModule : Module
{
 
    private bool _sceneLoaded;
    private bool _mainChromeLoaded;
    private bool _loadingAnimCompleted;

    public LoadingModule()
    {

    }

    void Start()
    {
        AddListener(EventId.SceneSwitcherDone, OnLoadingAnimCompleted);
        AddListener(EventId.MainChromeLoaded, OnMainChromeLoaded);
        AddListener(EventId.SceneSwitchDone, OnSceneLoaded);
    }

    void Update()
    {

    }

    void OnSceneLoaded(object param)
    {
        _sceneLoaded = true;
        CheckLoadingComplete();
    }

    void OnMainChromeLoaded(object param)
    {
        _mainChromeLoaded = true;
        CheckLoadingComplete();
    }

    void OnLoadingAnimCompleted(object param)
    {
        _loadingAnimCompleted = true;
        CheckLoadingComplete();
    }

    /// <summary>
    /// The flags are never reset, so any of the three events arriving again after completion calls
    /// ContinueLoadChrome again.
    /// </summary>
    void CheckLoadingComplete()
    {
        if(_sceneLoaded && _mainChromeLoaded && _loadingAnimCompleted)
        {
            App.GUIMgr.ContinueLoadChrome();
        }
    }

}
