using UnityEngine;

/// <summary>
/// One game scene as SceneMgr runs it. Entering makes the scene root, an object named after the
/// scene that holds what the scene shows (its view, where the scene has one); leaving destroys it.
/// </summary>
public class SceneBase
{
    protected SceneId mSceneId;
    protected object mEnterArg;
    protected GameObject mRoot;

    public SceneId SceneId
    {
        get { return mSceneId; }
    }

    public object EnterArg
    {
        get { return mEnterArg; }
    }

    public GameObject Root
    {
        get { return mRoot; }
    }

    /// <summary>
    /// The prefab of the scene's view, put under the root on entering; null for none.
    /// </summary>
    protected virtual string ViewPrefabName
    {
        get { return null; }
    }

    public void Enter(SceneId sceneId, object arg)
    {
        mSceneId = sceneId;
        mEnterArg = arg;
        mRoot = new GameObject(sceneId.ToString());
        if (ViewPrefabName != null)
        {
            GameObject prefab = App.ResMgr.LoadSync<GameObject>(ViewPrefabName);
            if (prefab != null)
            {
                GameObject view = Object.Instantiate(prefab) as GameObject;
                view.name = ViewPrefabName;
                view.transform.parent = mRoot.transform;
            }
        }
        OnEnter(arg);
    }

    public void Leave()
    {
        OnLeave();
        if (mRoot != null)
        {
            Object.Destroy(mRoot);
            mRoot = null;
        }
    }

    protected virtual void OnEnter(object arg)
    {
    }

    protected virtual void OnLeave()
    {
    }
}

/// <summary>
/// What the battle scenes are entered with: how the battle runs, who fights, the battle itself and
/// what to call on leaving it.
/// </summary>
public class BattleSceneArg
{
    public BattleV3.RunType retp;
    public string attackerPlayerId = string.Empty;
    public string defenderPlayerId = string.Empty;
    public proto_structs.CampType defenderCampType;
    public proto_structs.Battle battleData;
    public System.Action<bool> exitCallback;
    public int absentAttackerNum;
    public int absentDefenderNum;
    public System.Collections.Generic.List<PlayerBattleStatus> attackers;
    public System.Collections.Generic.List<PlayerBattleStatus> defenders;
    public int roundIndex;
    public bool lastBattle = true;
    public bool showBattleCtrlWhenPlayBack = true;
}
