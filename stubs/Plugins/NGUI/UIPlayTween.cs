// Stand-in for NGUI's UIPlayTween: plays the tweens of its target (its own object when none is set,
// with the children's when includeChildren is set) that belong to its tween group.
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
    public GameObject tweenTarget;
    public int tweenGroup = 0;
    public bool includeChildren = false;

    public void Play(bool forward)
    {
        GameObject go = tweenTarget != null ? tweenTarget : gameObject;
        UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();
        foreach (UITweener tw in tweens)
            if (tw.tweenGroup == tweenGroup) tw.Play(forward);
    }
}
