// Stand-in for the Unity engine: the base of every engine object. A destroyed object compares equal
// to null and converts to false, as in Unity; Instantiate copies objects and hierarchies, Destroy
// takes effect at the end of the frame, DontDestroyOnLoad keeps a root object across scene loads.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object: ids come from a shared counter, a destroyed object equals null,
    /// and Instantiate, Destroy and the Find calls hand off to the cloner, the engine loop and the
    /// scene roots.
    /// </summary>
    public class Object
    {
        static int s_NextId;
        internal int m_InstanceId = System.Threading.Interlocked.Increment(ref s_NextId);
        internal bool m_Destroyed;
        internal string m_Name;

        public string name
        {
            get { return this is Component c && c.m_GameObject != null ? c.m_GameObject.m_Name : m_Name; }
            set { if (this is Component c && c.m_GameObject != null) c.m_GameObject.m_Name = value; else m_Name = value; }
        }

        public int GetInstanceID() { return m_InstanceId; }

        static bool IsNull(Object o) { return (object)o == null || o.m_Destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null, bn = (object)b == null;
            if (an && bn) return true;
            if (bn) return a.m_Destroyed;
            if (an) return b.m_Destroyed;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other)
        {
            if (other == null) return m_Destroyed;
            return other is Object o && this == o;
        }

        public override int GetHashCode() { return m_InstanceId; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        internal Object CloneShallow() { var o = (Object)MemberwiseClone(); o.SetNewId(); return o; }
        internal void SetNewId() { m_InstanceId = System.Threading.Interlocked.Increment(ref s_NextId); m_Destroyed = false; }

        public static Object Instantiate(Object original) { return Cloner.Clone(original, null); }
        public static Object Instantiate(Object original, Transform parent) { return Cloner.Clone(original, parent); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Cloner.Clone(original, parent); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineLoop.ScheduleDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj) { EngineLoop.DestroyNow(obj); }
        /// <summary>
        /// allowDestroyingAssets is ignored here, unlike Unity, where destroying an asset requires
        /// it to be true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { EngineLoop.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // For a child object this stub marks its root, whereas Unity accepts only root
            // objects.
            if (go != null) go.transform.root.gameObject.m_DontDestroyOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }

        public static Object FindObjectOfType(Type type)
        {
            Object[] all = FindObjectsOfType(type);
            return all.Length > 0 ? all[0] : null;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject root in EngineLoop.Roots.ToArray())
                foreach (GameObject go in root.transform.SelfAndDescendants())
                {
                    if (!go.activeInHierarchy) continue;
                    if (type.IsInstanceOfType(go)) found.Add(go);
                    foreach (Component c in go.m_Components)
                        if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) found.Add(c);
                }
            return found.ToArray();
        }
    }
}
