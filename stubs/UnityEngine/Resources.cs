// Stand-in for the Unity engine: Resources, loading assets by path. The art and prefabs are not
// there: a text asset is read from the data folder (path plus .txt, .csv, .json, .bytes, .lua or
// .xml); a prefab is a blank placeholder (see Placeholders); a ScriptableObject is a blank one
// holding the values its data file (path plus .json, as JsonUtility writes the object) gives; any
// other asset type is a blank object of that type. A loaded asset is kept until unloaded, so
// loading it again gives the same object.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
    public sealed class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;
        public Object asset { get { return m_Asset; } }
    }

    public static class Resources
    {
        static readonly string[] TextExtensions = { ".txt", ".csv", ".json", ".bytes", ".lua", ".xml" };
        static readonly Dictionary<(string, Type), Object> s_Loaded = new Dictionary<(string, Type), Object>();

        internal static void Reset()
        {
            lock (s_Loaded)
            {
                foreach (Object o in s_Loaded.Values)
                {
                    GameObject go = o as GameObject ?? (o as Component)?.gameObject;
                    if (go != null) EngineLoop.Forget(go); else o.m_Destroyed = true;
                }
                s_Loaded.Clear();
            }
            Placeholders.Reset();
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance ?? typeof(Object);
            lock (s_Loaded)
            {
                if (s_Loaded.TryGetValue((path, type), out Object o) && o) return o;
                o = Make(path, type);
                if (o != null) s_Loaded[(path, type)] = o;
                return o;
            }
        }

        public static ResourceRequest LoadAsync(string path) { return LoadAsync(path, typeof(Object)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return LoadAsync(path, typeof(T)); }

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            return new ResourceRequest { m_Asset = Load(path, type), m_IsDone = true };
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            lock (s_Loaded)
                foreach (var kv in new List<KeyValuePair<(string, Type), Object>>(s_Loaded))
                    if (kv.Value == (object)assetToUnload) s_Loaded.Remove(kv.Key);
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { m_IsDone = true }; }

        static Object Make(string path, Type type)
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(TextAsset) || type == typeof(Object))
            {
                string file = FindText(path);
                if (file != null) return new TextAsset(File.ReadAllBytes(file)) { name = name };
                if (type == typeof(TextAsset)) return null;
            }
            if (type == typeof(Object) || type == typeof(GameObject)) return Placeholders.Prefab(name);
            if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject prefab = Placeholders.Prefab(name);
                return prefab.GetComponent(type) ?? (type.IsAbstract ? null : prefab.AddComponent(type));
            }
            if (type.IsAbstract) return null;
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                ScriptableObject blank = ScriptableObject.CreateInstance(type);
                Placeholders.Blank(blank);
                string values = FindText(path);
                if (values != null) Overwrite(blank, File.ReadAllText(values));
                blank.name = name;
                return blank;
            }
            Object asset;
            if (type.GetConstructor(Type.EmptyTypes) != null) asset = (Object)Activator.CreateInstance(type);
            else
            {
                asset = (Object)RuntimeHelpers.GetUninitializedObject(type);
                asset.SetNewId();
            }
            asset.name = name;
            return asset;
        }

        // Each field the JSON object names takes its value, as JsonUtility.FromJsonOverwrite does.
        static void Overwrite(Object asset, string json)
        {
            var options = new JsonSerializerOptions { IncludeFields = true };
            foreach (JsonProperty p in JsonDocument.Parse(json).RootElement.EnumerateObject())
            {
                FieldInfo f = asset.GetType().GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) f.SetValue(asset, p.Value.Deserialize(f.FieldType, options));
            }
        }

        // The data file for a resource path, its letter case ignored as Unity does.
        static string FindText(string path)
        {
            string dir = Application.dataPath;
            string[] parts = path.Split('/');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                dir = Entry(Directory.Exists(dir) ? Directory.GetDirectories(dir) : new string[0], parts[i], "");
                if (dir == null) return null;
            }
            if (!Directory.Exists(dir)) return null;
            string[] files = Directory.GetFiles(dir);
            foreach (string ext in TextExtensions)
            {
                string f = Entry(files, parts[parts.Length - 1], ext);
                if (f != null) return f;
            }
            return null;
        }

        static string Entry(string[] entries, string name, string ext)
        {
            string found = null;
            foreach (string e in entries)
            {
                string n = Path.GetFileName(e);
                if (n == name + ext) return e;
                if (found == null && string.Equals(n, name + ext, StringComparison.OrdinalIgnoreCase)) found = e;
            }
            return found;
        }
    }
}
