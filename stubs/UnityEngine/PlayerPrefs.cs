// Stand-in for the Unity engine: PlayerPrefs, kept in the file PlayerPrefs.txt in the persistent
// folder (one key a line: type, key and value, escaped), written on every change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        internal static void Load()
        {
            lock (s_Values)
            {
                s_Values.Clear();
                if (!File.Exists(FilePath)) return;
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    string[] p = line.Split('\t');
                    if (p.Length != 3) continue;
                    string key = Uri.UnescapeDataString(p[1]), value = Uri.UnescapeDataString(p[2]);
                    s_Values[key] = p[0] == "i" ? int.Parse(value, CultureInfo.InvariantCulture)
                        : p[0] == "f" ? float.Parse(value, CultureInfo.InvariantCulture) : (object)value;
                }
            }
        }

        public static void Save()
        {
            lock (s_Values)
            {
                var lines = new List<string>();
                foreach (var kv in s_Values)
                {
                    string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                    lines.Add(type + "\t" + Uri.EscapeDataString(kv.Key) + "\t"
                        + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
                }
                Directory.CreateDirectory(Application.persistentDataPath);
                File.WriteAllLines(FilePath, lines);
            }
        }

        static void Set(string key, object value)
        {
            lock (s_Values) s_Values[key] = value;
            // Every change, here and in DeleteKey and DeleteAll, is written to the file at once,
            // while Unity keeps changes in memory until Save is called or the application quits.
            Save();
        }

        static T Get<T>(string key, T defaultValue)
        {
            lock (s_Values) return s_Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static string GetString(string key) { return Get(key, ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }

        public static bool HasKey(string key) { lock (s_Values) return s_Values.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            lock (s_Values) s_Values.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            lock (s_Values) s_Values.Clear();
            Save();
        }
    }
}
