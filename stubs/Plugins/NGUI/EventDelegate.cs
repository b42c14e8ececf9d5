// Stand-in for NGUI's EventDelegate: a callback kept in a list (UIButton.onClick, UIToggle.onChange,
// UIInput.onChange, UITweener.onFinished, ...) and run by Execute.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    Callback mCallback;

    public EventDelegate(Callback call) { mCallback = call; }

    void Run()
    {
        if (mCallback != null) mCallback();
    }

    public override bool Equals(object obj)
    {
        if (obj is Callback) return mCallback == (Callback)obj;
        EventDelegate other = obj as EventDelegate;
        return other != null && other.mCallback == mCallback;
    }

    public override int GetHashCode() { return mCallback == null ? 0 : mCallback.GetHashCode(); }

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
