/*
 * Sizes one rule line to its text. The collider's height becomes the label height plus 30 and
 * offset, its center is moved so the box grows downward, and the widget is set to the same height
 * and position.
 */
using proto_structs;
using UnityEngine;

public class CapitalWarRuleItem : MonoBehaviour
{
    public BoxCollider box_collider;

    public UILabel lbl_content;

    public UIWidget widget;

    public float offset = 0;

    public void SetData(string desc)
    {
        lbl_content.text = desc;
        // For example, a label 60 high with offset 0 gives a height of 90, and a label 120 high
        // gives 150.
        box_collider.size = new Vector3(box_collider.size.x, lbl_content.height + 30 + offset, 0);
        // The center y is (90 - height) / 2, so a height of 90 centers at 0 and a height of 150
        // centers at -30.
        box_collider.center = new Vector3(box_collider.center.x, (-box_collider.size.y + 90) / 2, 0);
        widget.height = (int)box_collider.size.y;
        widget.transform.localPosition = new Vector3(0, box_collider.center.y, 0);
    }
}
