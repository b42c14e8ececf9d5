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

        internal static bool Has(Object target, string name) { return Find(target.GetType(), name).Length > 0; }

        // Calls the method with no argument, or with value where it takes one of its type (a method that
        // takes an argument is not called without one); tells whether it was found.
        internal static bool Send(Object target, string name, object value)
        {
            return TryCall(target, name, value, out object _);
        }

        internal static object Call(Object target, string name, object value = null)
        {
            return TryCall(target, name, value, out object result) ? result : null;
        }

        static bool TryCall(Object target, string name, object value, out object result)
        {
            foreach (MethodInfo m in Find(target.GetType(), name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && !ps[0].ParameterType.IsInstanceOfType(value)) continue;
                result = Invoke(target, m, ps.Length == 0 ? null : new[] { value });
                return true;
            }
            result = null;
            return false;
        }

        static object Invoke(Object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            return null;
        }
    }
}
