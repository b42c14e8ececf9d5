// Stand-in for the Unity engine: the blank placeholder prefab given for a prefab that is not
// there. It is a template outside the scene (Instantiate makes the live copy): a GameObject of the
// prefab's name carrying the script of that name where one is loaded, whose public and
// [SerializeField] fields of GameObject and component types hold blank child objects named after
// the fields (the scripts on those are filled the same way, a script type not twice on one path).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Placeholders
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        const int MaxDepth = 3;
        static readonly Dictionary<string, Type> s_Scripts = new Dictionary<string, Type>();

        internal static GameObject Prefab(string name)
        {
            var go = new GameObject(name, false);
            Type script = FindScript(name);
            if (script != null) Fill(go.AddComponent(script), new HashSet<Type> { script });
            return go;
        }

        // The script of that name, looked for in the game's assembly first, then in the others.
        static Type FindScript(string name)
        {
            lock (s_Scripts)
            {
                if (s_Scripts.TryGetValue(name, out Type found)) return found;
                var assemblies = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
                assemblies.Sort((a, b) => (b.GetName().Name == "Assembly-CSharp").CompareTo(a.GetName().Name == "Assembly-CSharp"));
                foreach (Assembly a in assemblies)
                {
                    Type[] types;
                    try { types = a.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (Type t in types)
                        if (t != null && t.Name == name && !t.IsNested && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters)
                        {
                            found = t;
                            break;
                        }
                    if (found != null) break;
                }
                s_Scripts[name] = found;
                return found;
            }
        }

        // Gives a blank asset's serialized fields what Unity's loader would: "" for a string, an
        // empty array or list, a new serializable object.
        internal static void Blank(ScriptableObject asset) { Fill(asset, null); }

        static void Fill(Object script, HashSet<Type> path)
        {
            for (Type t = script.GetType(); t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Fields))
                {
                    if (!Serialization.IsSerialized(f) || f.GetValue(script) != null) continue;
                    Type ft = f.FieldType;
                    if (typeof(Object).IsAssignableFrom(ft) && path == null) continue;
                    if (ft == typeof(GameObject)) f.SetValue(script, Child((Component)script, f.Name));
                    else if (ft == typeof(Transform)) f.SetValue(script, Child((Component)script, f.Name).transform);
                    else if (typeof(Component).IsAssignableFrom(ft))
                    {
                        if (ft.IsAbstract) continue;
                        Component c = Child((Component)script, f.Name).AddComponent(ft);
                        f.SetValue(script, c);
                        if (c is MonoBehaviour && path.Count < MaxDepth && !path.Contains(ft))
                            Fill(c, new HashSet<Type>(path) { ft });
                    }
                    else f.SetValue(script, Serialization.BlankValue(ft, 0));
                }
        }

        static GameObject Child(Component owner, string name)
        {
            var go = new GameObject(name, false);
            go.transform.m_Parent = owner.transform;
            owner.transform.m_Children.Add(go.transform);
            return go;
        }
    }
}
