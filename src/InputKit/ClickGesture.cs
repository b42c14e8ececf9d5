using System;
using UnityEngine;

namespace InputKit
{
    /// <summary>
    /// A click is one touch that ends within MoveTolerance pixels of where it began, with no
    /// second touch meanwhile. Update reads the input device once a frame.
    /// </summary>
    public class ClickGesture
    {
        private const float MoveTolerance = 10.0f;

        private IInputDevice _input;
        private bool _tracking = false;
        private Vector2 _downPos;

        public Action<Vector2> ClickHandler;

        public ClickGesture(IInputDevice input)
        {
            _input = input;
        }

        public void Update()
        {
            int touchCount = _input.GetTouchCount();
            if (touchCount > 1)
            {
                // A second finger turns the touch into a pinch.
                _tracking = false;
            }
            if (touchCount != 1)
            {
                return;
            }

            Vector2 pos = _input.GetTouchPosition(0);
            switch (_input.GetTouchPhase(0))
            {
                case TouchPhase.Began:
                    _tracking = true;
                    _downPos = pos;
                    break;
                case TouchPhase.Moved:
                    if ((pos - _downPos).magnitude > MoveTolerance)
                    {
                        _tracking = false;
                    }
                    break;
                case TouchPhase.Ended:
                    if (_tracking && (pos - _downPos).magnitude <= MoveTolerance && ClickHandler != null)
                    {
                        ClickHandler(pos);
                    }
                    _tracking = false;
                    break;
                case TouchPhase.Canceled:
                    _tracking = false;
                    break;
            }
        }
    }
}
