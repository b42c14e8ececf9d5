using UnityEngine;

/// <summary>
/// Loads what the Lua layer shows (its layouts are prefabs) through ResMgr.
/// </summary>
public class LuaResMananger
{
    public static GameObject LoadPrefab(string name)
    {
        return App.ResMgr.LoadSync<GameObject>(name);
    }
}
