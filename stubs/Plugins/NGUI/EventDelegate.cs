// Stand-in for NGUI's EventDelegate: a callback kept in a list (UIButton.onClick, UIToggle.onChange,
// UIInput.onChange, UITweener.onFinished, ...) and run by Execute. As in NGUI, a callback on a script
// is kept as the script and its method's name, which a prefab sets in the inspector and a copy of the
// object points at the copy's script.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
    public delegate void Callback();

    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;
    Callback mCallback;

    public EventDelegate() { }

    public EventDelegate(Callback call)
    {
        mCallback = call;
        if (call != null && call.Target is MonoBehaviour target)
        {
            mTarget = target;
            mMethodName = call.Method.Name;
        }
    }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
    }

    void Run()
    {
        if (mCallback == null && mTarget != null && !string.IsNullOrEmpty(mMethodName))
        {
            MethodInfo method = null;
            for (System.Type t = mTarget.GetType(); method == null && t != null; t = t.BaseType)
                method = t.GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
            if (method == null)
            {
                Debug.LogError("EventDelegate: " + mTarget.GetType().Name + " has no method " + mMethodName + "()");
                return;
            }
            mCallback = (Callback)System.Delegate.CreateDelegate(typeof(Callback), mTarget, method);
        }
        if (mCallback != null) mCallback();
    }

    // The same callback, or the same method of the same script.
    public override bool Equals(object obj)
    {
        if (obj is Callback call)
            return mCallback == call || mTarget != null && (object)mTarget == call.Target && mMethodName == call.Method.Name;
        EventDelegate other = obj as EventDelegate;
        if (other == null) return false;
        return mTarget != null ? (object)other.mTarget == mTarget && other.mMethodName == mMethodName : other.mCallback == mCallback;
    }

    public override int GetHashCode() { return mTarget != null ? mTarget.GetHashCode() : mCallback == null ? 0 : mCallback.GetHashCode(); }

    // Runs the delegates of the list in order (a copy, so a handler may change the list).
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
            if (del != null) del.Run();
    }

    // Adds the callback unless the list holds it already.
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        foreach (EventDelegate del in list)
            if (del != null && del.Equals(callback)) return del;
        EventDelegate added = new EventDelegate(callback);
        list.Add(added);
        return added;
    }

    public static void Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return;
        list.Clear();
        list.Add(new EventDelegate(callback));
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
        {
            if (list[i] != null && list[i].Equals(callback))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }
}
