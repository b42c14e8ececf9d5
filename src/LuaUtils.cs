/// <summary>
/// Helpers the Lua layer needs from C#. A destroyed Unity object stays a live value in Lua, so Lua
/// asks IsNull before it touches an object it kept.
/// </summary>
public class LuaUtils
{
    public static bool IsNull(UnityEngine.Object obj)
    {
        return obj == null;
    }
}
