/*
 * Places the reel sprite at the head position, sizes its width to the distance to the tail, and
 * rotates it to point at the tail.
 */
using UnityEngine;

public class GeneralUIReel : MonoBehaviour
{
    public UISprite sprReel;

    public void SetData(Vector3 headWorldPos, Vector3 tailWorldPos)
    {
        transform.position = headWorldPos;
        // The tail is measured in local space, so scaling is respected; the width is rounded up to
        // whole units.
        Vector2 localVec = transform.InverseTransformPoint(tailWorldPos);
        sprReel.width = Mathf.CeilToInt(localVec.magnitude);
        float angle = Mathf.Atan2(localVec.y, localVec.x) * Mathf.Rad2Deg;
        sprReel.transform.localRotation = Quaternion.Euler(0, 0, angle);
    }
}
