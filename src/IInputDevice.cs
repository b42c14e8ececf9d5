/*
 * Declares index-based touch queries for count, position, delta and phase.
 */
using UnityEngine;

public interface IInputDevice
{
    int GetTouchCount();
    Vector2 GetTouchPosition(int idx);
    Vector2 GetTouchDeltaPosition(int idx);
    TouchPhase GetTouchPhase(int idx);
}
