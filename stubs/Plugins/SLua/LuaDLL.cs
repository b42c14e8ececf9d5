// Stand-in for SLua's LuaInterface layer (the Lua C API as the bindings call it), handed on to the
// KeraLua package's Lua VM.
using System;

namespace LuaInterface
{
    /// <summary>A C# function Lua can call: reads its arguments from the stack of l, returns the count it pushed.</summary>
    public delegate int LuaCSFunction(IntPtr luaState);

    /// <summary>Marks a static method as a native Lua callback (needed on ahead-of-time platforms; a marker here).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr l)
        {
            return KeraLua.Lua.FromIntPtr(l).GetTop();
        }

        public static void lua_pop(IntPtr l, int n)
        {
            KeraLua.Lua.FromIntPtr(l).Pop(n);
        }

        public static void lua_pushstring(IntPtr l, string s)
        {
            SLua.LuaState.pushString(KeraLua.Lua.FromIntPtr(l), s);
        }
    }
}
