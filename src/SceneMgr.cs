using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Switches between the registered scenes. A switch posts SceneWillExit with the scene being left,
/// leaves it, ends the login music and loads the engine scene of the new id; once that is loaded it
/// enters the new scene with its argument, which starts its own music, and posts SceneSwitched with
/// the new id and that argument.
/// </summary>
public class SceneMgr : MonoBehaviour
{
    private Dictionary<SceneId, Type> mSceneTypes = new Dictionary<SceneId, Type>();
    private SceneBase mCurScene;
    private SceneId mCurSceneId = SceneId.scn_loading;
    private SceneId mPrevSceneId = SceneId.scn_loading;
    private int mSwitchCount = 0;

    public SceneId CurrentSceneId
    {
        get { return mCurSceneId; }
    }

    public SceneId PrevSceneId
    {
        get { return mPrevSceneId; }
    }

    public SceneBase CurrentScene
    {
        get { return mCurScene; }
    }

    public bool IsInCityScene
    {
        get { return mCurSceneId == SceneId.scn_city; }
    }

    public bool IsInMapScene
    {
        get { return mCurSceneId == SceneId.scn_map; }
    }

    public bool IsInOuterCityScene
    {
        get { return mCurSceneId == SceneId.scn_outer_city; }
    }

    /// <summary>
    /// The battles fought in a city: a city siege and the arena.
    /// </summary>
    public bool IsInCityBattleScene
    {
        get { return mCurSceneId == SceneId.scn_pvp_city || mCurSceneId == SceneId.scn_pvp_arena; }
    }

    public bool IsInBattleScene
    {
        get
        {
            return IsInCityBattleScene
                || mCurSceneId == SceneId.scn_pve_wild
                || mCurSceneId == SceneId.scn_pvp_wild;
        }
    }

    /// <summary>
    /// A second registration of an id replaces the first.
    /// </summary>
    public void RegisterScene(SceneId sceneId, Type sceneType)
    {
        mSceneTypes[sceneId] = sceneType;
    }

    public void SwitchToScene(SceneId sceneId, object arg = null)
    {
        if (mCurScene != null)
        {
            App.EventMgr.Post(EventId.SceneWillExit, mCurSceneId);
            mCurScene.Leave();
            mCurScene = null;
        }
        App.SoundMgr.Stop("bgm_login");
        mPrevSceneId = mCurSceneId;
        mCurSceneId = sceneId;
        ++mSwitchCount;

        Application.LoadLevel(sceneId.ToString());
        StartCoroutine(EnterAfterLoad(mSwitchCount, sceneId, arg));
    }

    /// <summary>
    /// The engine loads the level at the end of the frame and clears what the old scene held, so
    /// the new scene is entered on the next frame; a later switch made meanwhile wins.
    /// </summary>
    private IEnumerator EnterAfterLoad(int switchCount, SceneId sceneId, object arg)
    {
        yield return null;
        if (switchCount != mSwitchCount)
        {
            yield break;
        }
        mCurScene = Activator.CreateInstance(mSceneTypes[sceneId]) as SceneBase;
        mCurScene.Enter(sceneId, arg);
        App.EventMgr.Post(EventId.SceneSwitched, new Tupple<SceneId, object>(sceneId, arg));
    }

    /// <summary>
    /// Enters the current scene again with a new argument, e.g. the next battle of a report.
    /// </summary>
    public void ReloadScene(object arg)
    {
        SwitchToScene(mCurSceneId, arg);
    }

    /// <summary>
    /// The game restarts from the loading scene: the current scene is left without events, and no
    /// scene is current.
    /// </summary>
    public void OnRestart()
    {
        ++mSwitchCount;
        if (mCurScene != null)
        {
            mCurScene.Leave();
            mCurScene = null;
        }
        mCurSceneId = SceneId.scn_loading;
        mPrevSceneId = SceneId.scn_loading;
    }
}
