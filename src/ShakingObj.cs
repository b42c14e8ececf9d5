using UnityEngine;

/// <summary>
/// Moves its object back and forth from where it stands towards a direction, as a pointing arrow
/// does: StartShaking starts it, from the object's place at that moment.
/// </summary>
public class ShakingObj : MonoBehaviour
{
    public float distance = 20f;
    public float period = 0.6f;

    private Vector3 mOrigin;
    private Vector3 mDirection;
    private float mStartTime;
    private bool mShaking = false;

    public void StartShaking(ShowFTEArrow.Direction direction)
    {
        switch (direction)
        {
            case ShowFTEArrow.Direction.ToUp:
                mDirection = Vector3.up;
                break;
            case ShowFTEArrow.Direction.ToDown:
                mDirection = -Vector3.up;
                break;
            case ShowFTEArrow.Direction.ToLeft:
                mDirection = -Vector3.right;
                break;
            default:
                mDirection = Vector3.right;
                break;
        }
        mOrigin = transform.localPosition;
        mStartTime = Time.time;
        mShaking = true;
    }

    private void Update()
    {
        if (!mShaking)
        {
            return;
        }
        // Out over half a period and back over the other half.
        float x = ((Time.time - mStartTime) * 2f / period) % 2f;
        float t = x > 1f ? 2f - x : x;
        transform.localPosition = mOrigin + mDirection * (distance * t);
    }
}
