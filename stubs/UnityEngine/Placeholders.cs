// Stand-in for the Unity engine: the blank placeholder prefab given for a prefab that is not
// there. It is a template outside the scene (Instantiate makes the live copy): a GameObject of the
// prefab's name carrying the script of that name where one is loaded, whose public and
// [SerializeField] fields of GameObject and component types hold blank child objects named after
// the fields (the scripts on those are filled the same way, a script type not twice on one path),
// and whose fields of a ScriptableObject type the asset of the type's name, as Resources loads it;
// as in Unity, a field the serializer skips ([NonSerialized]) is left as the script's code sets
// it, and one the inspector hides ([HideInInspector]) refers to no object.
// What the prefab holds beyond that (components on children that the code asks for, a script of
// another name, the concrete type of an abstract field, the length of an array the code indexes,
// the clips an Animator has, the values it sets, the objects its fields point at, the handlers its
// buttons call) is listed in the data folder's
// PlaceholderPrefabs.txt; its top says the format.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    internal static class Placeholders
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        const int MaxDepth = 3;
        const string ManifestFile = "PlaceholderPrefabs.txt";
        static readonly Dictionary<(string, Type), Type> s_Scripts = new Dictionary<(string, Type), Type>();
        static Dictionary<string, List<(string[] path, string[] types)>> s_Manifest;

        // Forgets the manifest, so that the next prefab reads it from the data folder set now.
        internal static void Reset()
        {
            lock (s_Scripts) s_Manifest = null;
        }

        internal static GameObject Prefab(string name)
        {
            var go = new GameObject(name, false);
            Type script = FindScript(name, typeof(MonoBehaviour));
            if (script != null) Fill(go.AddComponent(script), new HashSet<Type> { script });
            var wires = new List<(GameObject, string)>();
            if (Manifest().TryGetValue(name, out var entries))
                foreach (var (path, types) in entries)
                {
                    GameObject at = go;
                    bool made = false;
                    foreach (string part in path)
                    {
                        string childName = Step(part, out int index);
                        Transform child = Find(at.transform, childName, index);
                        // Under an object just made, a field's blank child of that name beside it
                        // moves in: the object stands between the field's parent and its child.
                        if (child == null && made && (child = Find(at.transform.m_Parent, childName, index)) != null)
                        {
                            at.transform.m_Parent.m_Children.Remove(child);
                            child.m_Parent = at.transform;
                            at.transform.m_Children.Add(child);
                        }
                        made = child == null;
                        at = child != null ? child.gameObject : Child(at.transform, childName);
                    }
                    foreach (string typeName in types)
                    {
                        if (typeName.Contains("->"))
                        {
                            wires.Add((at, typeName));
                            continue;
                        }
                        if (typeName.EndsWith("]"))
                        {
                            Elements(name, at, typeName);
                            continue;
                        }
                        if (typeName.Contains('='))
                        {
                            Value(name, at, typeName);
                            continue;
                        }
                        if (typeName.EndsWith(".anim"))
                        {
                            Clip(at, typeName.Substring(0, typeName.Length - ".anim".Length));
                            continue;
                        }
                        Type t = FindScript(typeName, typeof(Component));
                        if (t == null) { Debug.LogError(ManifestFile + ": no component type " + typeName + " for " + name); continue; }
                        Component added = at.GetComponent(t) ?? at.AddComponent(t);
                        if (added is MonoBehaviour listed)
                            Fill(listed, new HashSet<Type> { t });
                        Bind(at, added);
                    }
                }
            foreach (var (at, wire) in wires) Wire(name, at, wire);
            return go;
        }

        // "Component.list -> Script.Method": the event list of that name on the component at that
        // path (added unless there) calls the method of the nearest script of that name at or above
        // the path, as an EventDelegate set in the inspector does.
        static void Wire(string prefab, GameObject at, string entry)
        {
            int arrow = entry.IndexOf("->");
            string from = entry.Substring(0, arrow).Trim(), to = entry.Substring(arrow + 2).Trim();
            int dot = from.LastIndexOf('.'), toDot = to.LastIndexOf('.');
            Type source = dot > 0 ? FindScript(from.Substring(0, dot), typeof(Component)) : null;
            Type target = toDot > 0 ? FindScript(to.Substring(0, toDot), typeof(MonoBehaviour)) : null;
            FieldInfo list = source?.GetField(from.Substring(dot + 1), BindingFlags.Instance | BindingFlags.Public);
            Component script = null;
            for (Transform t = at.transform; target != null && script == null && t != null; t = t.m_Parent)
                script = t.gameObject.GetComponent(target);
            string method = to.Substring(toDot + 1);
            if (list == null || !typeof(IList).IsAssignableFrom(list.FieldType) || script == null
                || target.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
            {
                Debug.LogError(ManifestFile + ": cannot wire " + entry + " at " + string.Join("/", prefab, at.name));
                return;
            }
            Component owner = at.GetComponent(source) ?? at.AddComponent(source);
            var handlers = (IList)list.GetValue(owner);
            handlers.Add(Activator.CreateInstance(list.FieldType.GetGenericArguments()[0], script, method));
        }

        // "member=value": the field or property of that name, on the transform or the first
        // component at that path having it, takes the value the prefab gives it (a number, a word,
        // a vector or colour as its numbers apart by spaces, an array of values apart by ';', null
        // for a field the prefab leaves empty, or, for an object field, the path from the prefab's
        // root to the object it refers to, whose component of the field's type it takes; for a list
        // or array of objects, their paths apart by spaces). The blank child the field held is gone.
        static void Value(string prefab, GameObject at, string entry)
        {
            int eq = entry.IndexOf('=');
            string member = entry.Substring(0, eq).Trim(), text = entry.Substring(eq + 1).Trim();
            var owners = new List<Component> { at.transform };
            owners.AddRange(at.GetComponents<Component>());
            foreach (Component owner in owners)
            {
                FieldInfo f = owner.GetType().GetField(member, BindingFlags.Instance | BindingFlags.Public);
                PropertyInfo p = f == null ? owner.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.Public) : null;
                Type type = f != null ? f.FieldType : p != null && p.CanWrite ? p.PropertyType : null;
                if (type == null) continue;
                Type et = ElementType(type);
                Transform root = at.transform;
                while (root.m_Parent != null) root = root.m_Parent;
                object value;
                if (text == "null" && !type.IsValueType) value = null;
                else if (et != null)
                {
                    string[] items = typeof(Object).IsAssignableFrom(et) ? text.Split(' ', StringSplitOptions.RemoveEmptyEntries) : text.Split(';');
                    IList list = type.IsArray ? Array.CreateInstance(et, items.Length) : (IList)Activator.CreateInstance(type);
                    for (int i = 0; i < items.Length; i++)
                    {
                        object item = typeof(Object).IsAssignableFrom(et) ? Reference(root, items[i], et) : Parse(items[i].Trim(), et);
                        if (type.IsArray) list[i] = item; else list.Add(item);
                    }
                    value = list;
                }
                else if (typeof(Object).IsAssignableFrom(type)) value = Reference(root, text, type);
                else value = Parse(text, type);
                object old = f != null ? f.GetValue(owner) : null;
                if (f != null) f.SetValue(owner, value); else p.SetValue(owner, value);
                Transform blank = old is GameObject g ? g.transform : (old as Component)?.transform;
                if (blank != null && blank.m_Parent == at.transform && blank.gameObject.name == member && !ReferenceEquals(old, value))
                {
                    at.transform.m_Children.Remove(blank);
                    blank.m_Parent = null;
                }
                return;
            }
            Debug.LogError(ManifestFile + ": nothing has " + member + " at " + string.Join("/", prefab, at.name));
        }

        // The object at a path of names from the prefab's root, as the type asks it: the GameObject,
        // or its component of that type.
        static object Reference(Transform root, string path, Type type)
        {
            Transform t = root;
            foreach (string part in path.Split('/'))
                if (t != null) t = Find(t, Step(part, out int index), index);
            if (t == null) Debug.LogError(ManifestFile + ": no object at " + root.gameObject.name + "/" + path);
            return t == null ? null : type == typeof(GameObject) ? t.gameObject : (object)t.GetComponent(type);
        }

        static object Parse(string text, Type type)
        {
            float[] n = type == typeof(Vector3) || type == typeof(Vector2) || type == typeof(Color)
                ? Array.ConvertAll(text.Split(' ', StringSplitOptions.RemoveEmptyEntries), x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)) : null;
            if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n[2]);
            if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
            if (type == typeof(Color)) return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f);
            return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        // The element type of an array or list type, else null.
        static Type ElementType(Type type)
        {
            return type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
        }

        // A component listed on a child named after an empty field of its parent's script fills
        // that field: the concrete type of a field the blank cannot fill (an abstract UIRect); on
        // the i-th child named after a list or array field, its empty i-th element.
        static void Bind(GameObject at, Component added)
        {
            Transform parent = at.transform.m_Parent;
            if (parent == null) return;
            foreach (MonoBehaviour script in parent.gameObject.GetComponents<MonoBehaviour>())
                for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    FieldInfo f = t.GetField(at.name, Fields);
                    object held = f?.GetValue(script);
                    if (f != null && held == null && f.FieldType.IsInstanceOfType(added))
                        f.SetValue(script, added);
                    else if (held is IList items && ElementType(f.FieldType).IsInstanceOfType(added))
                    {
                        int i = parent.m_Children.FindAll(c => c.gameObject.name == at.name).IndexOf(at.transform);
                        if (i < items.Count && items[i] == null) items[i] = added;
                    }
                }
        }

        // "field[N]": the array or list field of that name on a script at that path holds N blank
        // children named after the field, carrying its element type (none for an abstract one,
        // whose elements a line at field[i] gives); or N blank assets named after the field, for an
        // element type of asset such as Sprite; or N default values, for an array of values such
        // as Color.
        static void Elements(string prefab, GameObject at, string entry)
        {
            int open = entry.IndexOf('[');
            string field = open > 0 ? entry.Substring(0, open) : entry;
            if (open > 0 && int.TryParse(entry.Substring(open + 1, entry.Length - open - 2), out int count))
                foreach (MonoBehaviour script in at.GetComponents<MonoBehaviour>())
                    for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                    {
                        FieldInfo f = t.GetField(field, Fields);
                        if (f == null) continue;
                        Type ft = f.FieldType;
                        Type et = ElementType(ft);
                        if (et != null && et.IsValueType && ft.IsArray)
                        {
                            f.SetValue(script, Array.CreateInstance(et, count));
                            return;
                        }
                        if (et == null || !typeof(Object).IsAssignableFrom(et)) break;
                        IList items = ft.IsArray ? Array.CreateInstance(et, count) : (IList)Activator.CreateInstance(ft);
                        for (int i = 0; i < count; i++)
                        {
                            object item;
                            if (et != typeof(GameObject) && !typeof(Component).IsAssignableFrom(et))
                            {
                                var asset = (Object)Activator.CreateInstance(et, true);
                                asset.name = field;
                                item = asset;
                            }
                            else
                            {
                                GameObject go = Child(script.transform, field);
                                item = et == typeof(GameObject) ? go : et.IsAbstract ? null : go.AddComponent(et);
                            }
                            if (item is MonoBehaviour element) Fill(element, new HashSet<Type> { et });
                            if (ft.IsArray) items[i] = item; else items.Add(item);
                        }
                        f.SetValue(script, items);
                        return;
                    }
            Debug.LogError(ManifestFile + ": no array or list of components or assets " + entry + " for " + prefab);
        }

        // "name.anim": the controller of the Animator at that path holds a blank clip of that name, one
        // second long, as the Animator times a state without a clip.
        static void Clip(GameObject at, string clipName)
        {
            Animator animator = at.GetComponent<Animator>() ?? at.AddComponent<Animator>();
            if (animator.runtimeAnimatorController == null) animator.runtimeAnimatorController = new RuntimeAnimatorController();
            var clips = new List<AnimationClip>(animator.runtimeAnimatorController.animationClips);
            clips.Add(new AnimationClip { name = clipName, length = 1f });
            animator.runtimeAnimatorController.animationClips = clips.ToArray();
        }

        // The manifest's lines by prefab, the root's first, then each path after the paths it holds.
        static Dictionary<string, List<(string[] path, string[] types)>> Manifest()
        {
            lock (s_Scripts)
            {
                if (s_Manifest != null) return s_Manifest;
                s_Manifest = new Dictionary<string, List<(string[], string[])>>();
                string file = Path.Combine(Application.dataPath ?? "", ManifestFile);
                if (!File.Exists(file)) return s_Manifest;
                foreach (string raw in File.ReadAllLines(file))
                {
                    string line = raw.Trim();
                    int colon = line.IndexOf(':');
                    if (line.Length == 0 || line.StartsWith("#")) continue;
                    if (colon < 0)
                    {
                        Debug.LogError(ManifestFile + ": no ':' in \"" + line + "\"");
                        continue;
                    }
                    string[] path = line.Substring(0, colon).Trim().Split('/');
                    string[] types = line.Substring(colon + 1).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < types.Length; i++) types[i] = types[i].Trim();
                    if (!s_Manifest.TryGetValue(path[0], out var entries)) s_Manifest[path[0]] = entries = new List<(string[], string[])>();
                    entries.Add((path[1..], types));
                }
                foreach (var entries in s_Manifest.Values)
                    entries.Sort((a, b) => a.path.Length.CompareTo(b.path.Length));
                return s_Manifest;
            }
        }

        // The type of that name deriving from baseType, looked for in the game's assembly first,
        // then in the others.
        static Type FindScript(string name, Type baseType)
        {
            lock (s_Scripts)
            {
                if (s_Scripts.TryGetValue((name, baseType), out Type found)) return found;
                var assemblies = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
                assemblies.Sort((a, b) => (b.GetName().Name == "Assembly-CSharp").CompareTo(a.GetName().Name == "Assembly-CSharp"));
                foreach (Assembly a in assemblies)
                {
                    Type[] types;
                    try { types = a.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (Type t in types)
                        if (t != null && t.Name == name && !t.IsNested && baseType.IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters)
                        {
                            found = t;
                            break;
                        }
                    if (found != null) break;
                }
                s_Scripts[(name, baseType)] = found;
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
                    if (typeof(Object).IsAssignableFrom(ft) && (path == null || f.IsDefined(typeof(HideInInspector), true))) continue;
                    if (ft == typeof(GameObject)) f.SetValue(script, Child(((Component)script).transform, f.Name));
                    else if (ft == typeof(Transform)) f.SetValue(script, Child(((Component)script).transform, f.Name).transform);
                    else if (typeof(Component).IsAssignableFrom(ft))
                    {
                        if (ft.IsAbstract) continue;
                        Component c = Child(((Component)script).transform, f.Name).AddComponent(ft);
                        f.SetValue(script, c);
                        if (c is MonoBehaviour && path.Count < MaxDepth && !path.Contains(ft))
                            Fill(c, new HashSet<Type>(path) { ft });
                    }
                    else if (typeof(ScriptableObject).IsAssignableFrom(ft))
                    {
                        // An asset field points at the asset of its type's name, as loaded (blank).
                        if (!ft.IsAbstract) f.SetValue(script, Resources.Load(ft.Name, ft));
                    }
                    else f.SetValue(script, Serialization.BlankValue(ft, 0));
                }
        }

        // A path step's name; "name[i]" is the i-th child of that name (an array's element).
        static string Step(string part, out int index)
        {
            int open = part.IndexOf('[');
            index = open > 0 ? int.Parse(part[(open + 1)..^1]) : 0;
            return open > 0 ? part.Substring(0, open) : part;
        }

        static Transform Find(Transform parent, string name, int index = 0)
        {
            foreach (Transform c in parent.m_Children)
                if (c.gameObject.name == name && index-- == 0) return c;
            return null;
        }

        static GameObject Child(Transform parent, string name)
        {
            var go = new GameObject(name, false);
            go.transform.m_Parent = parent;
            parent.m_Children.Add(go.transform);
            return go;
        }
    }
}
