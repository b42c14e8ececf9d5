// Stand-in for SLua's LuaState, LuaTable, LuaFunction and ByteArray, run on the KeraLua package's
// Lua VM. C# objects cross into Lua as userdata handles kept in a per-state object cache; each
// handle gets the metatable of its type (or of its nearest bound base type).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using LuaInterface;
using NativeFunction = KeraLua.LuaFunction;

namespace SLua
{
    /// <summary>Orders the classes whose static GetBindList the host runs to register bindings.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class LuaBinderAttribute : Attribute
    {
        public int order;

        public LuaBinderAttribute(int order)
        {
            this.order = order;
        }
    }

    /// <summary>Bytes handed to Lua; Lua receives them as a string.</summary>
    public class ByteArray
    {
        public byte[] data;

        public ByteArray(byte[] data)
        {
            this.data = data;
        }
    }

    public class LuaState : IDisposable
    {
        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        static readonly Dictionary<LuaCSFunction, NativeFunction> natives = new Dictionary<LuaCSFunction, NativeFunction>();

        // Kept by the host: lua.FromIntPtr(handle) finds this object again while it lives.
        internal Lua L;
        readonly List<object> objs = new List<object>();
        readonly Stack<int> freeIds = new Stack<int>();
        readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        internal readonly Dictionary<Type, int> typeMeta = new Dictionary<Type, int>();
        internal readonly Dictionary<Type, int> typeRec = new Dictionary<Type, int>();
        internal readonly ConcurrentQueue<int> deadRefs = new ConcurrentQueue<int>();
        int cacheRef, helperRef, defaultMetaRef, tracebackRef;

        const string Helpers = @"
local error, rawset, setmetatable, tostring = error, rawset, setmetatable, tostring
local function check(ok, ...)
    if ok then return ... end
    error((...), 2)
end
local H = {}
function H.wrap(f) return function(...) return check(f(...)) end end
function H.class(name, rec, ctor, base)
    local methods, get, set = rec.methods, rec.get, rec.set
    local static, sget, sset = rec.static, rec.sget, rec.sset
    local bmeta = base and base.meta
    local bindex, bnewindex = bmeta and bmeta.__index, bmeta and bmeta.__newindex
    local meta = { __name = name }
    meta.__index = function(u, k)
        local v = methods[k]
        if v ~= nil then return v end
        local g = get[k]
        if g then return g(u) end
        if bindex then return bindex(u, k) end
    end
    meta.__newindex = function(u, k, v)
        local s = set[k]
        if s then s(u, v)
        elseif bnewindex then bnewindex(u, k, v)
        else error(tostring(k) .. ' is not a settable member of ' .. name, 2) end
    end
    rec.meta = meta
    local bstatic = base and base.static
    setmetatable(static, {
        __index = function(t, k)
            local g = sget[k]
            if g then return g(t) end
            if bstatic then return bstatic[k] end
        end,
        __newindex = function(t, k, v)
            local s = sset[k]
            if s then s(t, v) else rawset(t, k, v) end
        end,
        __call = ctor })
    return meta
end
return H";

        public LuaState()
        {
            L = new Lua();
            L.OpenLibs();
            states[L.Handle] = this;

            L.NewTable();
            L.NewTable();
            L.PushString("v");
            L.SetField(-2, "__mode");
            L.SetMetaTable(-2);
            cacheRef = L.Ref(LuaRegistry.Index);

            L.GetGlobal("debug");
            L.GetField(-1, "traceback");
            tracebackRef = L.Ref(LuaRegistry.Index);
            L.Pop(1);

            run(Encoding.UTF8.GetBytes(Helpers), "=slua", 1);
            helperRef = L.Ref(LuaRegistry.Index);

            L.NewTable();
            setObjectMeta(L);
            defaultMetaRef = L.Ref(LuaRegistry.Index);
        }

        public IntPtr handle
        {
            get { return L.Handle; }
        }

        internal static LuaState get(IntPtr l)
        {
            Lua lua = Lua.FromIntPtr(l);
            Lua mainThread = lua.MainThread ?? lua;
            return states[mainThread.Handle];
        }

        public void Dispose()
        {
            if (L == null)
                return;
            IntPtr h = L.Handle;
            L.Close();
            states.Remove(h);
            L = null;
        }

        /// <summary>Runs a chunk of Lua source and returns its result (null, one value, or an array of them).</summary>
        public object doString(string chunk, string chunkName = "chunk")
        {
            return doBuffer(Encoding.UTF8.GetBytes(chunk), "=" + chunkName);
        }

        public object doFile(string fn)
        {
            // The file is read straight from disk at that path; SLua's doFile loads scripts
            // through its loader delegate.
            return doBuffer(File.ReadAllBytes(fn), "@" + fn);
        }

        object doBuffer(byte[] bytes, string chunkName)
        {
            int top = L.GetTop();
            run(bytes, chunkName, -1);
            return popResults(top);
        }

        void run(byte[] bytes, string chunkName, int results)
        {
            if (L.LoadBuffer(bytes, chunkName) != LuaStatus.OK)
            {
                string err = popString(L);
                throw new Exception(err);
            }
            pcall(L.GetTop(), 0, results);
        }

        /// <summary>Calls the function at index func with the nargs arguments above it; a Lua error becomes an exception.</summary>
        internal void pcall(int func, int nargs, int nresults)
        {
            L.RawGetInteger(LuaRegistry.Index, tracebackRef);
            L.Insert(func);
            LuaStatus status = L.PCall(nargs, nresults, func);
            L.Remove(func);
            // A runtime Lua error here becomes an exception carrying the traceback; SLua instead
            // reports it through its error function, and the call gives null.
            if (status != LuaStatus.OK)
            {
                string err = popString(L);
                throw new Exception(err);
            }
        }

        internal object popResults(int top)
        {
            int n = L.GetTop() - top;
            object ret = null;
            if (n == 1)
                ret = toObject(L, -1);
            else if (n > 1)
            {
                object[] rets = new object[n];
                for (int i = 0; i < n; i++)
                    rets[i] = toObject(L, top + 1 + i);
                ret = rets;
            }
            L.SetTop(top);
            return ret;
        }

        public LuaFunction getFunction(string key)
        {
            return getVar(key) as LuaFunction;
        }

        public LuaTable getTable(string key)
        {
            return getVar(key) as LuaTable;
        }

        object getVar(string key)
        {
            freeDeadRefs();
            int top = L.GetTop();
            L.PushGlobalTable();
            foreach (string part in key.Split('.'))
            {
                if (L.Type(-1) != LuaType.Table)
                {
                    L.SetTop(top);
                    return null;
                }
                L.GetField(-1, part);
                L.Remove(-2);
            }
            object ret = toObject(L, -1);
            L.SetTop(top);
            return ret;
        }

        /// <summary>Leaves the table at the dotted global path on the stack, creating missing levels.</summary>
        internal void pushGlobalPath(string path)
        {
            L.PushGlobalTable();
            foreach (string part in path.Split('.'))
            {
                if (L.GetField(-1, part) != LuaType.Table)
                {
                    L.Pop(1);
                    L.NewTable();
                    L.PushCopy(-1);
                    L.SetField(-3, part);
                }
                L.Remove(-2);
            }
        }

        internal void freeDeadRefs()
        {
            int r;
            while (deadRefs.TryDequeue(out r))
                L.Unref(LuaRegistry.Index, r);
        }

        internal static void pushString(Lua L, string s)
        {
            if (s == null)
                L.PushNil();
            else
                L.PushBuffer(Encoding.UTF8.GetBytes(s));
        }

        static string popString(Lua L)
        {
            string s = L.ToBuffer(-1, false) is byte[] b ? Encoding.UTF8.GetString(b) : L.TypeName(L.Type(-1));
            L.Pop(1);
            return s;
        }

        /// <summary>Pushes a C# function, wrapped so that its leading success flag becomes the Lua error it stands for.</summary>
        internal void pushFunction(Lua L, LuaCSFunction f, bool flagged)
        {
            NativeFunction native;
            if (!natives.TryGetValue(f, out native))
            {
                native = new NativeFunction(f);
                natives[f] = native;
            }
            if (!flagged)
            {
                L.PushCFunction(native);
                return;
            }
            L.RawGetInteger(LuaRegistry.Index, helperRef);
            L.GetField(-1, "wrap");
            L.Remove(-2);
            L.PushCFunction(native);
            L.Call(1, 1);
        }

        internal void pushHelper(Lua L, string name)
        {
            L.RawGetInteger(LuaRegistry.Index, helperRef);
            L.GetField(-1, name);
            L.Remove(-2);
        }

        internal void setObjectMeta(Lua L)
        {
            pushFunction(L, collect, false);
            L.SetField(-2, "__gc");
            pushFunction(L, tostring, false);
            L.SetField(-2, "__tostring");
        }

        public void push(Lua L, object o)
        {
            switch (o)
            {
                case null:
                    L.PushNil();
                    return;
                case bool b:
                    L.PushBoolean(b);
                    return;
                case string s:
                    pushString(L, s);
                    return;
                case Enum e:
                    L.PushInteger(Convert.ToInt64(e));
                    return;
                case int _: case uint _: case long _: case short _: case ushort _: case byte _: case sbyte _: case char _:
                    L.PushInteger(Convert.ToInt64(o));
                    return;
                case ulong u:
                    L.PushInteger((long)u);
                    return;
                case float _: case double _: case decimal _:
                    L.PushNumber(Convert.ToDouble(o));
                    return;
                case LuaVar v:
                    L.RawGetInteger(LuaRegistry.Index, v.valueref);
                    return;
                case LuaCSFunction f:
                    pushFunction(L, f, true);
                    return;
                case ByteArray ba:
                    L.PushBuffer(ba.data ?? new byte[0]);
                    return;
                case byte[] bytes:
                    L.PushBuffer(bytes);
                    return;
                case Array arr:
                    L.CreateTable(arr.Length, 0);
                    for (int i = 0; i < arr.Length; i++)
                    {
                        push(L, arr.GetValue(i));
                        L.RawSetInteger(-2, i + 1);
                    }
                    return;
            }
            pushObject(L, o);
        }

        void pushObject(Lua L, object o)
        {
            int id;
            L.RawGetInteger(LuaRegistry.Index, cacheRef);
            if (ids.TryGetValue(o, out id))
            {
                if (L.RawGetInteger(-1, id) == LuaType.UserData)
                {
                    L.Remove(-2);
                    return;
                }
                L.Pop(1);
            }
            if (freeIds.Count > 0)
            {
                id = freeIds.Pop();
                objs[id] = o;
            }
            else
            {
                id = objs.Count;
                objs.Add(o);
            }
            ids[o] = id;
            IntPtr mem = L.NewUserData(sizeof(int));
            Marshal.WriteInt32(mem, id);
            L.RawGetInteger(LuaRegistry.Index, metaFor(o.GetType()));
            L.SetMetaTable(-2);
            L.PushCopy(-1);
            L.RawSetInteger(-3, id);
            L.Remove(-2);
        }

        int metaFor(Type t)
        {
            int r;
            for (Type b = t; b != null; b = b.BaseType)
            {
                if (typeMeta.TryGetValue(b, out r))
                {
                    if (b != t)
                        typeMeta[t] = r;
                    return r;
                }
            }
            return defaultMetaRef;
        }

        internal object objectAt(Lua L, int p)
        {
            IntPtr mem = L.ToUserData(p);
            if (mem == IntPtr.Zero)
                return null;
            int id = Marshal.ReadInt32(mem);
            return id >= 0 && id < objs.Count ? objs[id] : null;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int collect(IntPtr l)
        {
            Lua L = Lua.FromIntPtr(l);
            LuaState state = get(l);
            IntPtr mem = L.ToUserData(1);
            int id = Marshal.ReadInt32(mem);
            object o = state.objs[id];
            int cur;
            if (o != null && state.ids.TryGetValue(o, out cur) && cur == id)
                state.ids.Remove(o);
            state.objs[id] = null;
            state.freeIds.Push(id);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int tostring(IntPtr l)
        {
            Lua L = Lua.FromIntPtr(l);
            object o = get(l).objectAt(L, 1);
            pushString(L, o == null ? "null" : o.ToString());
            return 1;
        }

        /// <summary>The value at p as C# sees it: numbers as double, tables and functions as LuaTable and LuaFunction.</summary>
        public object toObject(Lua L, int p)
        {
            switch (L.Type(p))
            {
                case LuaType.Boolean:
                    return L.ToBoolean(p);
                case LuaType.Number:
                    return L.ToNumber(p);
                case LuaType.String:
                    return Encoding.UTF8.GetString(L.ToBuffer(p, false));
                case LuaType.UserData:
                    return objectAt(L, p);
                case LuaType.LightUserData:
                    return L.ToUserData(p);
                case LuaType.Table:
                    return new LuaTable(this, L, p);
                case LuaType.Function:
                    return new LuaFunction(this, L, p);
            }
            return null;
        }
    }

    /// <summary>A Lua value held in the registry so that C# can keep it; released once C# lets it go.</summary>
    public abstract class LuaVar
    {
        protected LuaState state;
        internal int valueref;

        internal LuaVar(LuaState state, Lua L, int p)
        {
            this.state = state;
            L.PushCopy(p);
            valueref = L.Ref(LuaRegistry.Index);
        }

        ~LuaVar()
        {
            if (state.L != null)
                state.deadRefs.Enqueue(valueref);
        }

        protected object callTop(int top, object[] args)
        {
            Lua L = state.L;
            if (args != null)
            {
                foreach (object a in args)
                    state.push(L, a);
            }
            state.pcall(top + 1, args == null ? 0 : args.Length, -1);
            return state.popResults(top);
        }

    }

    public class LuaFunction : LuaVar
    {
        internal LuaFunction(LuaState state, Lua L, int p) : base(state, L, p)
        {
        }

        /// <summary>Calls the function; returns null, its one result, or an array of its results.</summary>
        public object call(params object[] args)
        {
            Lua L = state.L;
            state.freeDeadRefs();
            int top = L.GetTop();
            L.RawGetInteger(LuaRegistry.Index, valueref);
            return callTop(top, args);
        }
    }

    public class LuaTable : LuaVar
    {
        internal LuaTable(LuaState state, Lua L, int p) : base(state, L, p)
        {
        }

        /// <summary>
        /// This indexer is read-only in this stub, while SLua's LuaTable indexers can also assign.
        /// </summary>
        public object this[int index]
        {
            get { return get(index); }
        }

        object get(object key)
        {
            Lua L = state.L;
            int top = L.GetTop();
            L.RawGetInteger(LuaRegistry.Index, valueref);
            state.push(L, key);
            L.GetTable(-2);
            object ret = state.toObject(L, -1);
            L.SetTop(top);
            return ret;
        }

        /// <summary>Calls the function stored under func with args (a method takes the table itself as its first argument).</summary>
        public object invoke(string func, params object[] args)
        {
            Lua L = state.L;
            state.freeDeadRefs();
            int top = L.GetTop();
            L.RawGetInteger(LuaRegistry.Index, valueref);
            L.GetField(-1, func);
            L.Remove(-2);
            return callTop(top, args);
        }
    }
}
