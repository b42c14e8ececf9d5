// Stand-in for the Unity engine: the scene and the player loop. It keeps the root objects, the
// awake scripts, the running coroutines and delayed calls, and the objects to destroy, and runs
// one frame in Unity's order: Start, Update, Invoke calls, coroutines, LateUpdate, OnGUI,
// end-of-frame coroutines, then destroys and a requested scene load (one asked for between two
// frames loads before the next).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class EngineLoop
    {
        internal static readonly List<GameObject> Roots = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeCall> s_Invokes = new List<InvokeCall>();
        static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        internal static string s_PendingScene;

        sealed class InvokeCall
        {
            public MonoBehaviour Owner;
            public string Method;
            public float At;
            public float Repeat;
            public bool Cancelled;
        }

        // Drops every object without running its scripts: what a test left behind then equals null.
        internal static void Reset()
        {
            foreach (GameObject root in Roots) Forget(root);
            Roots.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            s_PendingScene = null;
        }

        internal static void Forget(GameObject go)
        {
            foreach (GameObject node in go.transform.SelfAndDescendants())
            {
                foreach (Component c in node.m_Components) c.m_Destroyed = true;
                node.m_Destroyed = true;
            }
        }

        static void Call(MonoBehaviour mb, string message)
        {
            if (!mb.m_Destroyed) Messages.Call(mb, message);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (mb.m_Awoken || mb.m_Destroyed) return;
            mb.m_Awoken = true;
            s_Behaviours.Add(mb);
            Call(mb, "Awake");
            Enable(mb);
        }

        static void Enable(MonoBehaviour mb)
        {
            if (mb.m_Destroyed || mb.m_OnEnableCalled || !mb.m_Enabled || !mb.gameObject.activeInHierarchy) return;
            mb.m_OnEnableCalled = true;
            Call(mb, "OnEnable");
        }

        static void Disable(MonoBehaviour mb)
        {
            if (!mb.m_OnEnableCalled) return;
            mb.m_OnEnableCalled = false;
            Call(mb, "OnDisable");
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (!mb.m_Awoken) return;
            if (mb.m_Enabled) Enable(mb); else Disable(mb);
        }

        static IEnumerable<MonoBehaviour> Scripts(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed) yield return mb;
        }

        // Wakes or enables the scripts of a hierarchy that became active, disables those of one
        // that became inactive (stopping their coroutines).
        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            foreach (GameObject node in go.transform.SelfAndDescendants())
            {
                if (now && !node.activeInHierarchy) continue;
                foreach (MonoBehaviour mb in Scripts(node))
                {
                    if (!now)
                    {
                        Disable(mb);
                        StopCoroutines(mb, c => true);
                    }
                    else if (!mb.m_Awoken) Wake(mb);
                    else Enable(mb);
                }
            }
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if ((object)obj == null || obj.m_Destroyed) return;
            if (obj is GameObject go) { DestroyHierarchy(go); return; }
            if (obj is Transform t) { DestroyHierarchy(t.gameObject); return; }
            if (obj is Component c)
            {
                if (c is MonoBehaviour mb) Retire(mb);
                c.gameObject.m_Components.Remove(c);
            }
            obj.m_Destroyed = true;
        }

        static void Retire(MonoBehaviour mb)
        {
            Disable(mb);
            if (mb.m_Awoken) Call(mb, "OnDestroy");
            mb.m_Destroyed = true;
            StopCoroutines(mb, c => true);
            CancelInvokes(mb, null);
        }

        static void DestroyHierarchy(GameObject go)
        {
            var nodes = new List<GameObject>(go.transform.SelfAndDescendants());
            foreach (GameObject node in nodes)
                foreach (MonoBehaviour mb in Scripts(node)) Disable(mb);
            foreach (GameObject node in nodes)
                foreach (MonoBehaviour mb in Scripts(node)) Retire(mb);
            Transform parent = go.transform.m_Parent;
            if (parent != null) parent.m_Children.Remove(go.transform);
            else Roots.Remove(go);
            Forget(go);
        }

        internal static void StartCoroutine(Coroutine c)
        {
            c.Step();
            if (!c.m_Done) s_Coroutines.Add(c);
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in s_Coroutines)
                if (c.m_Owner == (object)owner && which(c)) c.Stop();
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            s_Invokes.Add(new InvokeCall { Owner = owner, Method = method, At = Time.time + delay, Repeat = repeat });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            foreach (InvokeCall i in s_Invokes)
                if (i.Owner == (object)owner && (method == null || i.Method == method)) i.Cancelled = true;
        }

        static void Each(string message, Func<MonoBehaviour, bool> when)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (!mb.m_Destroyed && when(mb) && Messages.Has(mb, message)) Call(mb, message);
        }

        static void RunStarts()
        {
            while (true)
            {
                MonoBehaviour[] due = s_Behaviours.FindAll(mb => !mb.m_Started && !mb.m_Destroyed && mb.isActiveAndEnabled).ToArray();
                if (due.Length == 0) return;
                foreach (MonoBehaviour mb in due)
                {
                    if (mb.m_Started || mb.m_Destroyed) continue;
                    mb.m_Started = true;
                    if (Messages.Call(mb, "Start") is IEnumerator routine && !mb.m_Destroyed)
                        mb.StartCoroutine(routine);
                }
            }
        }

        static void RunInvokes()
        {
            foreach (InvokeCall i in s_Invokes.ToArray())
            {
                if (i.Cancelled || i.Owner.m_Destroyed || Time.time < i.At) continue;
                if (i.Repeat > 0f) i.At += i.Repeat; else i.Cancelled = true;
                Messages.Send(i.Owner, i.Method, null);
            }
            s_Invokes.RemoveAll(i => i.Cancelled || i.Owner.m_Destroyed);
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
                if (c.WaitsForEndOfFrame == endOfFrame && c.Ready) c.Step();
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        static void RunDestroys()
        {
            foreach (var d in s_Destroys.ToArray())
                if (d.Value <= Time.time)
                {
                    s_Destroys.Remove(d);
                    DestroyNow(d.Key);
                }
        }

        /// <summary>
        /// A load here only destroys the roots not marked DontDestroyOnLoad and sends
        /// OnLevelWasLoaded; it makes none of the new scene's objects, whereas Unity builds the
        /// loaded scene's objects.
        /// </summary>
        static void RunSceneLoad()
        {
            if (s_PendingScene == null) return;
            s_PendingScene = null;
            foreach (GameObject root in Roots.ToArray())
                if (!root.m_DontDestroyOnLoad) DestroyNow(root);
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (!mb.m_Destroyed && mb.gameObject.activeInHierarchy) Messages.Send(mb, "OnLevelWasLoaded", 0);
        }

        internal static void SendToAll(string message, object arg)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (!mb.m_Destroyed && mb.gameObject.activeInHierarchy) Messages.Send(mb, message, arg);
        }

        internal static void Frame()
        {
            // A load asked for between two frames (a host's tap), whose coroutines wait from the
            // frame before, is the one before's too: the scene loads before this frame's scripts.
            RunSceneLoad();
            s_Behaviours.RemoveAll(mb => mb.m_Destroyed);
            RunStarts();
            Each("Update", mb => mb.m_Started && mb.isActiveAndEnabled);
            RunInvokes();
            RunCoroutines(false);
            Each("LateUpdate", mb => mb.m_Started && mb.isActiveAndEnabled);
            // OnGUI runs once per frame here, but Unity calls it once per GUI event, so at least
            // twice a frame (layout and repaint).
            Each("OnGUI", mb => mb.isActiveAndEnabled);
            RunCoroutines(true);
            RunDestroys();
            RunSceneLoad();
        }
    }
}
