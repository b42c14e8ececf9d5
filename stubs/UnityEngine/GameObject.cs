// Stand-in for the Unity engine: GameObject, the holder of a Transform and components. Adding a
// component to an active object in the scene wakes it (Awake, OnEnable) as Unity does; SetActive
// runs OnEnable/OnDisable through the hierarchy; SendMessage calls methods found by name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1,
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_InScene;
        internal bool m_DontDestroyOnLoad;
        Transform m_Transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, bool inScene)
        {
            m_Name = name;
            m_InScene = inScene;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (inScene) EngineLoop.Roots.Add(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }

        /// <summary>
        /// Any string is accepted as a tag here, but Unity throws for a tag that is not defined.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is accepted as a layer here, but Unity keeps a layer in the range 0 to 31 and
        /// reports an error for other values.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get
            {
                if (m_Destroyed || !m_ActiveSelf) return false;
                Transform p = m_Transform.m_Parent;
                return p == null ? m_InScene : p.gameObject.activeInHierarchy;
            }
        }

        // Active counting only this object's own chain of parents, in the scene or not.
        internal bool ActiveInTree
        {
            get
            {
                if (!m_ActiveSelf) return false;
                Transform p = m_Transform.m_Parent;
                return p == null || p.gameObject.ActiveInTree;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            EngineLoop.ActiveChanged(this, was);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject root in EngineLoop.Roots.ToArray())
            {
                if (!root.activeInHierarchy) continue;
                if (name.Contains("/"))
                {
                    string path = name.TrimStart('/');
                    int slash = path.IndexOf('/');
                    if (root.m_Name != path.Substring(0, slash)) continue;
                    Transform t = root.transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    continue;
                }
                foreach (GameObject go in root.transform.SelfAndDescendants())
                    if (go.m_Name == name && go.activeInHierarchy) return go;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return m_Transform;
            // Only the first type named by a RequireComponent is added here, but Unity adds each
            // of the up to three types it names.
            foreach (RequireComponent a in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (a.m_Type0 != null && GetComponent(a.m_Type0) == null) AddComponent(a.m_Type0);
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (c is MonoBehaviour mb && activeInHierarchy) EngineLoop.Wake(mb);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>() { return Cast<T>(GetComponents(typeof(T))); }

        public Component[] GetComponents(Type type)
        {
            return m_Components.FindAll(c => type.IsInstanceOfType(c)).ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }

        // As the engine the game was made with: the object asked and its parents may be hidden; only
        // the hidden objects under it are passed over.
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (GameObject go in m_Transform.SelfAndDescendants())
            {
                if (!includeInactive && !ActiveBelow(go)) continue;
                Component c = go.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        bool ActiveBelow(GameObject go)
        {
            for (Transform t = go.m_Transform; t != m_Transform; t = t.m_Parent)
                if (!t.gameObject.m_ActiveSelf) return false;
            return true;
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return Cast<T>(GetComponentsInChildren(typeof(T), includeInactive)); }
        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var found = new List<Component>();
            foreach (GameObject go in m_Transform.SelfAndDescendants())
                if (includeInactive || go.ActiveInTree) found.AddRange(go.GetComponents(type));
            return found.ToArray();
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!t.gameObject.ActiveInTree) continue;
                Component c = t.gameObject.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        static T[] Cast<T>(Component[] cs) { return Array.ConvertAll(cs, c => (T)(object)c); }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed)
                    received |= Messages.Send(mb, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }
}
