using System;
using UnityEngine;

namespace InputKit
{
    /// <summary>
    /// A one-finger drag. It begins once the touch has moved more than MoveTolerance pixels from
    /// where it went down, reports every move with the change since the last report, and ends when
    /// the touch ends (with the last move's change, so a caller can let the motion run on) or when
    /// a second finger comes down (with no change).
    /// </summary>
    public class DragGesture
    {
        private const float MoveTolerance = 10.0f;

        private IInputDevice _input;
        private bool _touching = false;
        private bool _dragging = false;
        private Vector2 _downPos;
        private Vector2 _lastPos;
        private Vector2 _lastDelta;

        public Action TouchDownHandler;
        public Action<Vector2> DragBeginHandler;
        public Action<Vector2, Vector2> DragHandler;
        public Action<Vector2, Vector2> DragEndHandler;

        public DragGesture(IInputDevice input)
        {
            _input = input;
        }

        public void Update()
        {
            int touchCount = _input.GetTouchCount();
            if (touchCount != 1)
            {
                if (touchCount > 1)
                {
                    EndDrag(_lastPos, Vector2.zero);
                }
                return;
            }

            Vector2 pos = _input.GetTouchPosition(0);
            switch (_input.GetTouchPhase(0))
            {
                case TouchPhase.Began:
                    _touching = true;
                    _dragging = false;
                    _downPos = pos;
                    _lastPos = pos;
                    _lastDelta = Vector2.zero;
                    if (TouchDownHandler != null)
                    {
                        TouchDownHandler();
                    }
                    break;
                case TouchPhase.Moved:
                    if (!_touching)
                    {
                        break;
                    }
                    if (!_dragging && (pos - _downPos).magnitude > MoveTolerance)
                    {
                        _dragging = true;
                        if (DragBeginHandler != null)
                        {
                            DragBeginHandler(_downPos);
                        }
                    }
                    if (_dragging)
                    {
                        _lastDelta = pos - _lastPos;
                        _lastPos = pos;
                        if (DragHandler != null)
                        {
                            DragHandler(pos, _lastDelta);
                        }
                    }
                    break;
                case TouchPhase.Ended:
                case TouchPhase.Canceled:
                    EndDrag(pos, _lastDelta);
                    break;
            }
        }

        private void EndDrag(Vector2 pos, Vector2 delta)
        {
            bool wasDragging = _dragging;
            _touching = false;
            _dragging = false;
            if (wasDragging && DragEndHandler != null)
            {
                DragEndHandler(pos, delta);
            }
        }
    }
}
