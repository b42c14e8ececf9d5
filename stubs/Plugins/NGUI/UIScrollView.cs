// Stand-in for NGUI's scrolling: UIScrollView (a panel that can be dragged; ResetPosition puts it
// back where it started), UIDragScrollView (forwards drags to a scroll view), UICenterOnChild
// (springs the panel so a child is centred) and SpringPanel (moves a panel to a position over frames).
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    public enum Movement { Horizontal, Vertical, Unrestricted }

    public Movement movement = Movement.Horizontal;
    public OnDragNotification onDragStarted;

    bool mStarted;
    Vector3 mStartPosition;
    Vector2 mStartClipOffset;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }

    public bool canMoveHorizontally { get { return movement != Movement.Vertical; } }

    public bool canMoveVertically { get { return movement != Movement.Horizontal; } }

    void Awake() { Remember(); }

    void Remember()
    {
        if (mStarted) return;
        mStarted = true;
        mStartPosition = transform.localPosition;
        UIPanel p = panel;
        if (p != null) mStartClipOffset = p.clipOffset;
    }

    public void ResetPosition()
    {
        Remember();
        SpringPanel spring = GetComponent<SpringPanel>();
        if (spring != null) spring.enabled = false;
        transform.localPosition = mStartPosition;
        UIPanel p = panel;
        if (p != null) p.clipOffset = mStartClipOffset;
    }
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}

public class UICenterOnChild : MonoBehaviour
{
    public delegate void OnCenterCallback(GameObject centeredObject);
    public delegate bool CenterFilter(GameObject obj);

    const float springStrength = 8f;

    public OnCenterCallback onCenter;
    public CenterFilter centerFilter;

    // Springs the scroll view's panel so that the target sits at the panel's centre.
    public void CenterOn(Transform target)
    {
        if (target == null) return;
        UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
        UIPanel p = sv != null ? sv.panel : null;
        if (p != null)
        {
            Transform pt = p.cachedTransform;
            Vector3 offset = pt.InverseTransformPoint(target.position);
            Vector4 clip = p.baseClipRegion;
            Vector3 center = new Vector3(clip.x + p.clipOffset.x, clip.y + p.clipOffset.y, offset.z);
            Vector3 delta = offset - center;
            if (!sv.canMoveHorizontally) delta.x = 0f;
            if (!sv.canMoveVertically) delta.y = 0f;
            delta.z = 0f;
            SpringPanel.Begin(p.cachedGameObject, pt.localPosition - delta, springStrength);
        }
        if (onCenter != null) onCenter(target.gameObject);
    }
}

public class SpringPanel : MonoBehaviour
{
    Vector3 target = Vector3.zero;
    float strength = 10f;

    // Moves the panel towards the target each frame, closing the gap by 1 - e^(-strength * dt),
    // keeping the clip region where it was; it stops on the target.
    void Update()
    {
        Transform t = transform;
        Vector3 before = t.localPosition;
        float factor = 1f - (float)System.Math.Exp(-strength * Time.deltaTime);
        Vector3 after = Vector3.Lerp(before, target, factor);
        bool done = (after - target).sqrMagnitude < 0.01f;
        if (done) after = target;
        t.localPosition = after;
        UIPanel p = GetComponent<UIPanel>();
        if (p != null)
        {
            Vector3 moved = after - before;
            p.clipOffset = new Vector2(p.clipOffset.x - moved.x, p.clipOffset.y - moved.y);
        }
        if (done) enabled = false;
    }

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }
}
