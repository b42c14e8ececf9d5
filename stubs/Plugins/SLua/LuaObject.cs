// Stand-in for SLua's LuaObject, the base of the generated Lua_* binding classes: reading
// arguments from the Lua stack, pushing results, and building each bound type's tables. Run on
// the KeraLua package's Lua VM. Every binding returns a success flag ahead of its results; the Lua
// wrapper that LuaState puts around each registered function turns a false flag into a Lua error.
using System;
using System.Collections;
using System.Linq.Expressions;
using KeraLua;
using LuaInterface;

namespace SLua
{
    public class LuaObject
    {
        static Lua lua(IntPtr l)
        {
            return Lua.FromIntPtr(l);
        }

        public static int error(IntPtr l, Exception e)
        {
            Lua L = lua(l);
            L.PushBoolean(false);
            LuaState.pushString(L, e.ToString());
            return 2;
        }

        public static void pushValue(IntPtr l, object o)
        {
            LuaState.get(l).push(lua(l), o);
        }

        public static void pushEnum(IntPtr l, int e)
        {
            lua(l).PushInteger(e);
        }

        public static object checkSelf(IntPtr l)
        {
            object o = LuaState.get(l).objectAt(lua(l), 1);
            if (o == null)
                throw new Exception("arg 1 expect self, but got null");
            return o;
        }

        public static bool checkType<T>(IntPtr l, int p, out T v)
        {
            Lua L = lua(l);
            if (typeof(T) == typeof(byte[]) && L.Type(p) == LuaType.String)
            {
                v = (T)(object)L.ToBuffer(p, false);
                return true;
            }
            v = (T)convert(LuaState.get(l).toObject(L, p), typeof(T));
            return true;
        }

        public static bool checkEnum<T>(IntPtr l, int p, out T o) where T : struct
        {
            o = (T)Enum.ToObject(typeof(T), (long)lua(l).ToNumber(p));
            return true;
        }

        public static bool checkParams<T>(IntPtr l, int p, out T[] pars)
        {
            int top = lua(l).GetTop();
            pars = new T[Math.Max(0, top - p + 1)];
            for (int i = 0; i < pars.Length; i++)
                checkType(l, p + i, out pars[i]);
            return true;
        }

        public static bool checkDelegate<T>(IntPtr l, int p, out T ua) where T : class
        {
            ua = (T)convert(LuaState.get(l).toObject(lua(l), p), typeof(T));
            return true;
        }

        /// <summary>True when the arguments from index from up to total are exactly of the given types.</summary>
        public static bool matchType(IntPtr l, int total, int from, params Type[] t)
        {
            if (total - from + 1 != t.Length)
                return false;
            Lua L = lua(l);
            for (int i = 0; i < t.Length; i++)
            {
                if (!matchType(L, from + i, t[i]))
                    return false;
            }
            return true;
        }

        static bool matchType(Lua L, int p, Type t)
        {
            if (t == typeof(object))
                return true;
            switch (L.Type(p))
            {
                case LuaType.Nil:
                case LuaType.None:
                    return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
                case LuaType.Boolean:
                    return t == typeof(bool);
                case LuaType.Number:
                    return t.IsPrimitive && t != typeof(bool) || t.IsEnum;
                case LuaType.String:
                    return t == typeof(string);
                case LuaType.Function:
                    return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
                case LuaType.Table:
                    return t == typeof(LuaTable) || t.IsArray || typeof(IList).IsAssignableFrom(t);
                case LuaType.UserData:
                    return t.IsInstanceOfType(LuaState.get(L.Handle).objectAt(L, p));
            }
            return false;
        }

        /// <summary>Converts a value read from Lua to the type a binding asks for.</summary>
        public static object convert(object v, Type t)
        {
            if (v == null)
                return t.IsValueType && Nullable.GetUnderlyingType(t) == null ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(v))
                return v;
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            if (u.IsEnum)
                return Enum.ToObject(u, Convert.ToInt64(v));
            if (v is LuaFunction f && typeof(Delegate).IsAssignableFrom(t))
                return makeDelegate(f, t);
            if (v is LuaTable table && (t.IsArray || typeof(IList).IsAssignableFrom(t)))
                return tableToList(table, t);
            if (v is IConvertible)
                return Convert.ChangeType(v, u);
            throw new InvalidCastException("expect " + t.Name + ", but got " + v.GetType().Name);
        }

        static object tableToList(LuaTable table, Type t)
        {
            Type elem = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
            IList list = (IList)Activator.CreateInstance(typeof(System.Collections.Generic.List<>).MakeGenericType(elem));
            for (int i = 1; ; i++)
            {
                object v = table[i];
                if (v == null)
                    break;
                list.Add(convert(v, elem));
            }
            if (!t.IsArray)
                return list;
            Array arr = Array.CreateInstance(elem, list.Count);
            list.CopyTo(arr, 0);
            return arr;
        }

        /// <summary>A delegate of type t whose call runs the Lua function with its arguments.</summary>
        static Delegate makeDelegate(LuaFunction f, Type t)
        {
            var invoke = t.GetMethod("Invoke");
            var pars = Array.ConvertAll(invoke.GetParameters(), p => Expression.Parameter(p.ParameterType, p.Name));
            Expression call = Expression.Call(Expression.Constant(f), typeof(LuaFunction).GetMethod("call"),
                Expression.NewArrayInit(typeof(object), Array.ConvertAll(pars, p => (Expression)Expression.Convert(p, typeof(object)))));
            if (invoke.ReturnType != typeof(void))
                call = Expression.Convert(Expression.Call(typeof(LuaObject).GetMethod("convert"), call, Expression.Constant(invoke.ReturnType)), invoke.ReturnType);
            return Expression.Lambda(t, call, pars).Compile();
        }

        /// <summary>Leaves the record of a bound type on the stack; addMember fills it, createTypeMetatable finishes it.</summary>
        public static void getTypeTable(IntPtr l, string t)
        {
            Lua L = lua(l);
            L.NewTable();
            foreach (string part in new[] { "methods", "get", "set", "static", "sget", "sset" })
            {
                L.NewTable();
                L.SetField(-2, part);
            }
            LuaState.pushString(L, t);
            L.SetField(-2, "name");
        }

        /// <summary>Leaves the global table of an enum on the stack (created when missing); addMember(l, v, name) fills it.</summary>
        public static void getEnumTable(IntPtr l, string t)
        {
            LuaState.get(l).pushGlobalPath(t);
        }

        /// <summary>A method; a name ending in _s is a static of the type, under the name without the suffix.</summary>
        public static void addMember(IntPtr l, LuaCSFunction func)
        {
            string name = func.Method.Name;
            bool isStatic = name.EndsWith("_s");
            setMember(l, isStatic ? "static" : "methods", isStatic ? name.Substring(0, name.Length - 2) : name, func);
        }

        /// <summary>A property or field: getter and setter (either may be null), on instances or on the type.</summary>
        public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool instance)
        {
            if (get != null)
                setMember(l, instance ? "get" : "sget", name, get);
            if (set != null)
                setMember(l, instance ? "set" : "sset", name, set);
        }

        public static void addMember(IntPtr l, int v, string name)
        {
            Lua L = lua(l);
            L.PushInteger(v);
            L.SetField(-2, name);
        }

        static void setMember(IntPtr l, string part, string name, LuaCSFunction func)
        {
            Lua L = lua(l);
            L.GetField(-1, part);
            LuaState.get(l).pushFunction(L, func, true);
            L.SetField(-2, name);
            L.Pop(1);
        }

        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self)
        {
            createTypeMetatable(l, con, self, null);
        }

        /// <summary>
        /// Finishes the record on the stack: the instance metatable (members, then the nearest bound
        /// base type's), the type table published under the record's name, with con as its call.
        /// </summary>
        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self, Type parent)
        {
            Lua L = lua(l);
            LuaState state = LuaState.get(l);
            state.pushHelper(L, "class");
            L.GetField(-2, "name");
            L.PushCopy(-3);
            if (con != null)
                state.pushFunction(L, con, true);
            else
                L.PushNil();
            int baseRec = 0;
            for (Type b = parent; b != null && !state.typeRec.TryGetValue(b, out baseRec); b = b.BaseType)
            {
            }
            if (baseRec != 0)
                L.RawGetInteger(LuaRegistry.Index, baseRec);
            else
                L.PushNil();
            L.Call(4, 1);
            state.setObjectMeta(L);
            state.typeMeta[self] = L.Ref(LuaRegistry.Index);
            L.PushCopy(-1);
            state.typeRec[self] = L.Ref(LuaRegistry.Index);
            L.GetField(-1, "name");
            string name = L.ToString(-1, false);
            L.Pop(1);
            int dot = name.LastIndexOf('.');
            if (dot > 0)
                state.pushGlobalPath(name.Substring(0, dot));
            else
                L.PushGlobalTable();
            L.GetField(-2, "static");
            L.SetField(-2, name.Substring(dot + 1));
            L.Pop(2);
        }
    }

    /// <summary>Lua functions handed to C# as delegates.</summary>
    public class LuaDelegation : LuaObject
    {
    }
}
