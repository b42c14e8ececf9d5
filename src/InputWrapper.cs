using UnityEngine;

/// <summary>
/// The engine's pointer as a one-finger touch device for the gestures. Begin reads the pointer at
/// the start of a frame's input handling, End keeps its position to measure the next frame's move.
/// </summary>
public class InputWrapper : IInputDevice
{
    private int mTouchCount;
    private TouchPhase mPhase;
    private Vector2 mPosition;
    private Vector2 mDelta;
    private Vector2 mLastPosition;

    public void Begin()
    {
        mPosition = Input.mousePosition;
        mDelta = mPosition - mLastPosition;
        mTouchCount = 1;
        if (Input.GetMouseButtonDown(0))
        {
            mPhase = TouchPhase.Began;
            mDelta = Vector2.zero;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            mPhase = TouchPhase.Ended;
        }
        else if (Input.GetMouseButton(0))
        {
            mPhase = mDelta == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved;
        }
        else
        {
            mTouchCount = 0;
        }
    }

    public void End()
    {
        mLastPosition = mPosition;
    }

    public int GetTouchCount()
    {
        return mTouchCount;
    }

    public Vector2 GetTouchPosition(int idx)
    {
        return mPosition;
    }

    public Vector2 GetTouchDeltaPosition(int idx)
    {
        return mDelta;
    }

    public TouchPhase GetTouchPhase(int idx)
    {
        return mPhase;
    }
}
