// Stand-in for the Unity engine: finds a script's message methods by name, of any visibility and
// in any base class as Unity does, and calls them; an exception in a message is logged and the
// frame goes on, as in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string), MethodInfo[]> s_Cache = new Dictionary<(Type, string), MethodInfo[]>();

        static MethodInfo[] Find(Type type, string name)
        {
            lock (s_Cache)
            {
                if (s_Cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
                var list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(Flags))
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1
                            && !list.Exists(o => o.GetBaseDefinition() == m.GetBaseDefinition()))
                            list.Add(m);
                found = list.ToArray();
                s_Cache[(type, name)] = found;
                return found;
            }
        }

        internal static bool Has(Object mb, string name) { return Find(mb.GetType(), name).Length > 0; }

        // Calls the method with no argument, or with value where it takes one; tells whether it was found.
        internal static bool Send(Object mb, string name, object value)
        {
            foreach (MethodInfo m in Find(mb.GetType(), name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && value != null && !ps[0].ParameterType.IsInstanceOfType(value)) continue;
                Invoke(mb, m, ps.Length == 0 ? null : new[] { value ?? Default(ps[0].ParameterType) });
                return true;
            }
            return false;
        }

        internal static object Call(Object mb, string name, object value = null)
        {
            foreach (MethodInfo m in Find(mb.GetType(), name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && value != null && !ps[0].ParameterType.IsInstanceOfType(value)) continue;
                return Invoke(mb, m, ps.Length == 0 ? null : new[] { value ?? Default(ps[0].ParameterType) });
            }
            return null;
        }

        static object Default(Type t) { return t.IsValueType ? Activator.CreateInstance(t) : null; }

        static object Invoke(Object mb, MethodInfo m, object[] args)
        {
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            return null;
        }
    }
}
