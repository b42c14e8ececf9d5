using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using SLua;
using UnityEngine;

/// <summary>
/// Owns the game's Lua state: InitAllManager creates it, registers the bound C# types from the
/// bind lists of the classes marked LuaBinderAttribute (in their order), loads the game's scripts
/// from the Lua folder of the data folder (main.lua first, which requires the rest), and posts
/// LuaInitFinish. DestroyAllManager closes it again; until InitAllManager has run,
/// CheckAvailable is false.
/// </summary>
public class LuaGameManager
{
    private const string LUA_FOLDER = "Lua";
    private const string MAIN_SCRIPT = "main.lua";

    private static LuaGameManager sInstance;

    private LuaState mState;

    public static LuaGameManager instance()
    {
        if (sInstance == null)
        {
            sInstance = new LuaGameManager();
        }
        return sInstance;
    }

    public LuaState GetState()
    {
        return mState;
    }

    public bool CheckAvailable()
    {
        return mState != null;
    }

    public void InitAllManager()
    {
        DestroyAllManager();
        mState = new LuaState();
        foreach (Action<IntPtr> reg in GetBindList())
        {
            reg(mState.handle);
        }

        string folder = Path.Combine(Application.streamingAssetsPath, LUA_FOLDER);
        mState.doString("package.path = " + ToLuaString(Path.Combine(folder, "?.lua")) + " .. ';' .. package.path", "LuaGameManager");
        mState.doFile(Path.Combine(folder, MAIN_SCRIPT));
        DebugLogger.Log("Lua state ready", DebuggerType.Common);

        App.EventMgr.Post(EventId.LuaInitFinish);
    }

    public void DestroyAllManager()
    {
        if (mState != null)
        {
            mState.Dispose();
            mState = null;
        }
    }

    /// <summary>
    /// The entries of every bind list in this assembly, lists ordered by their binder's order.
    /// </summary>
    private static List<Action<IntPtr>> GetBindList()
    {
        List<KeyValuePair<int, Type>> binders = new List<KeyValuePair<int, Type>>();
        foreach (Type type in typeof(LuaGameManager).Assembly.GetTypes())
        {
            LuaBinderAttribute binder = type.GetCustomAttribute<LuaBinderAttribute>();
            if (binder != null)
            {
                binders.Add(new KeyValuePair<int, Type>(binder.order, type));
            }
        }
        binders.Sort((a, b) => a.Key.CompareTo(b.Key));

        List<Action<IntPtr>> list = new List<Action<IntPtr>>();
        foreach (KeyValuePair<int, Type> binder in binders)
        {
            list.AddRange((Action<IntPtr>[])binder.Value.GetMethod("GetBindList").Invoke(null, null));
        }
        return list;
    }

    private static string ToLuaString(string s)
    {
        return "'" + s.Replace("\\", "\\\\").Replace("'", "\\'") + "'";
    }
}
