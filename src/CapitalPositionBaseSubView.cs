/*
 * Base for tab pages; SetActiveSelfAction shows or hides the page and runs the subclass Init only
 * on first use.
 */
using UnityEngine;

public abstract class CapitalPositionBaseSubView : MonoBehaviour
{
    public bool is_inited = false;

    public void SetActiveSelfAction(bool active_self)
    {
        gameObject.SetActive(active_self);
        if (is_inited == false)
        {
            Init();
            is_inited = true;
        }
    }

    public abstract void Init();
}
