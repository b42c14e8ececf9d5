using System;
using UnityEngine;

namespace InputKit
{
    /// <summary>
    /// A two-finger pinch: every frame in which either of exactly two touches moves, the handler
    /// gets both positions and both changes since the last frame.
    /// </summary>
    public class PinchGesture
    {
        private IInputDevice _input;

        public Action<Vector2, Vector2, Vector2, Vector2> PinchHandler;

        public PinchGesture(IInputDevice input)
        {
            _input = input;
        }

        public void Update()
        {
            if (_input.GetTouchCount() != 2 || PinchHandler == null)
            {
                return;
            }
            if (_input.GetTouchPhase(0) != TouchPhase.Moved && _input.GetTouchPhase(1) != TouchPhase.Moved)
            {
                return;
            }
            PinchHandler(_input.GetTouchPosition(0), _input.GetTouchDeltaPosition(0),
                         _input.GetTouchPosition(1), _input.GetTouchDeltaPosition(1));
        }
    }
}
