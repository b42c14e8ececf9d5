/*
 * Runs an endless, wrapping carousel with only three page objects, placed at minus one interval,
 * zero and plus one interval and filled with the previous, current and next list index through
 * update_object_handler. A move takes the page leaving view, tweens the other two by one interval,
 * and puts the taken page, refilled with new data, on the opposite side. DragToLeftHandler or
 * DragToRightHandler is called when the tween ends, and is_moving blocks new moves until then. The
 * count, interval and update delegates must be set before CreatePages.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 左右拖动的 scrollview
/// </summary>
public class MenuDragView : MonoBehaviour
{
    public System.Action DragToLeftHandler;
    public System.Action DragToRightHandler;
    public System.Action<Vector2> OnDragHandler;

    public float tween_duration = 0.2f;
    public GameObject page_template;
    public System.Action<GameObject, int> update_object_handler;
    public System.Func<int> get_list_count_handler;
    public System.Func<int> get_item_interval_handler;

    /// <summary>
    /// Set when a move starts and cleared by the first tween's finish callback. Both tweens fire
    /// onFinished, and the check in the extra actions lets the owner's handler run once per move.
    /// </summary>
    private bool is_moving = false;
    /// <summary>
    /// Always ordered left to right, so index 1 is the centre page.
    /// </summary>
    private List<GameObject> obj_page_list = new List<GameObject>();
    /// <summary>
    /// List index shown on the centre page.
    /// </summary>
    private int cur_index = 0;
    private bool create_complete = false;

    public void CreatePages(int index)
    {
        cur_index = index;
        if (!create_complete)
        {
            // The three pages are created only on the first call; later calls only refill them.
            // With an interval of 1800 they sit at -1800, 0 and 1800.
            for (int i = 0; i < 3; i++)
            {
                GameObject item = GameObject.Instantiate(page_template) as GameObject;
                MenuDragSwitchItem component = item.AddComponent<MenuDragSwitchItem>();

                InitDragItemHandler(component);

                Utils.AddChildAndReset(this.gameObject, item, true);
                Utils.SetActive(item, true);
                item.transform.localPosition = new Vector3(-get_item_interval_handler() + i * get_item_interval_handler(), 0, 0);
                obj_page_list.Add(item);
            }
            create_complete = true;
        }

        for (int i = 0; i < obj_page_list.Count; i++)
        {
            // Page i shows cur_index - 1 + i: for example, cur_index 0 of 4 shows 3, 0 and 1. With
            // one item, all three pages show index 0.
            update_object_handler(obj_page_list[i], GetTrueIndex(cur_index - 1 + i));
        }
    }

    /// <summary>
    /// Wraps by a single step only: any value at or past the count becomes 0 and any negative value
    /// becomes count - 1, so 5 with a count of 4 becomes 0, not 1.
    /// </summary>
    private int GetTrueIndex(int index)
    {
        int total_count = get_list_count_handler();
        if (index >= total_count)
        {
            return 0;
        }
        else if (index < 0)
        {
            return total_count - 1;
        }
        else
        {
            return index;
        }
    }

    public void DragToRightAction()
    {
        if (is_moving)
        {
            return;
        }

        // Moving right brings the previous item to the centre.
        cur_index = GetTrueIndex(cur_index - 1);
        is_moving = true;
        // The right-hand page is leaving view and is recycled as the new left page.
        GameObject tmp_obj = obj_page_list[2];
        obj_page_list.RemoveAt(2);
        for (int i = 0; i < obj_page_list.Count; i++)
        {
            TweenPosition tween_position = obj_page_list[i].GetComponent<TweenPosition>();
            if (tween_position == null)
            {
                tween_position = obj_page_list[i].AddComponent<TweenPosition>();
            }
            tween_position.from = obj_page_list[i].transform.localPosition;
            tween_position.to = obj_page_list[i].transform.localPosition + new Vector3(get_item_interval_handler(), 0, 0);
            tween_position.style = UITweener.Style.Once;
            tween_position.duration = tween_duration;
            tween_position.ResetToBeginning();
            // Removing the opposite handler first stops a page's tween from calling the other
            // direction's callback left over from an earlier move.
            EventDelegate.Remove(tween_position.onFinished, DragToLeftExtraAction);
            EventDelegate.Add(tween_position.onFinished, DragToRightExtraAction);
            tween_position.Play();
        }
        // Reinserting at index 0 restores left-to-right order before the page is placed off the
        // left edge and refilled with the item before the new centre.
        obj_page_list.Insert(0, tmp_obj);
        //换到数据
        tmp_obj.transform.localPosition = new Vector3(-get_item_interval_handler(), tmp_obj.transform.localPosition.y, 0);
        update_object_handler(tmp_obj, GetTrueIndex(cur_index - 1));
    }

    public void DragToLeftAction()
    {
        if (is_moving)
        {
            return;
        }
        // Mirror of DragToRightAction: the left page is recycled to the right and refilled with
        // the item after the new centre.
        cur_index = GetTrueIndex(cur_index + 1);
        is_moving = true;
        GameObject tmp_obj = obj_page_list[0];
        obj_page_list.RemoveAt(0);
        for (int i = 0; i < obj_page_list.Count; i++)
        {
            TweenPosition tween_position = obj_page_list[i].GetComponent<TweenPosition>();
            if (tween_position == null)
            {
                tween_position = obj_page_list[i].AddComponent<TweenPosition>();
            }
            tween_position.from = obj_page_list[i].transform.localPosition;
            tween_position.to = obj_page_list[i].transform.localPosition - new Vector3(get_item_interval_handler(), 0, 0);
            tween_position.duration = tween_duration;
            tween_position.enabled = true;
            tween_position.ResetToBeginning();
            EventDelegate.Remove(tween_position.onFinished, DragToRightExtraAction);
            EventDelegate.Add(tween_position.onFinished, DragToLeftExtraAction);
            tween_position.Play();
        }
        obj_page_list.Add(tmp_obj);
        //换到数据
        tmp_obj.transform.localPosition = new Vector3(get_item_interval_handler(), tmp_obj.transform.localPosition.y, 0);
        update_object_handler(tmp_obj, GetTrueIndex(cur_index + 1));
    }
    private void DragToLeftExtraAction()
    {
        if (is_moving)
        {
            if (DragToLeftHandler != null)
            {
                DragToLeftHandler();
            }
        }
        is_moving = false;
    }

    private void DragToRightExtraAction()
    {
        if (is_moving)
        {
            if (DragToRightHandler != null)
            {
                DragToRightHandler();
            }
        }
        is_moving = false;
    }

    private void OnDragAction(Vector2 delta)
    {
        if (is_moving)
        {
            return;
        }
        // Pages get this callback only when OnDragHandler was non-null at page creation, and drag
        // deltas are dropped while a move is running.
        OnDragHandler(delta);
    }

    private void InitDragItemHandler(MenuDragSwitchItem item)
    {
        // A swipe to the left on any page advances the carousel, and a swipe to the right goes
        // back.
        item.SwitchToLeftHandler = DragToLeftAction;
        item.SwitchToRightHandler = DragToRightAction;
        if (OnDragHandler != null)
        {
            item.OnDragHandler = OnDragAction;
        }
    }

    /// <summary>
    /// Reads from the centre page. Pages exist only after CreatePages, so an earlier call throws
    /// ArgumentOutOfRangeException on the empty list.
    /// </summary>
    public T GetCenterItemComponent<T>()
    {
        return obj_page_list[1].GetComponent<T>();
    }
}
