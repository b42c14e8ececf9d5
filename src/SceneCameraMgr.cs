/*
 * Pans and zooms the scene camera from drag and pinch gestures and keeps its view inside a
 * rectangle on the ground plane. Awake registers the instance as the static Current, through which
 * other code moves or focuses the camera. A drag pans by the ground-plane difference between the
 * previous and current touch, and a released drag continues as decaying inertia. A pinch pans by
 * the finger midpoint and scales the height between MinCameraY and MaxCameraY. Every move passes
 * through MoveCameraTo, which clamps the view to size and offset and posts
 * CameraMgrInteractiveHandled.
 */
using System.Collections;

using UnityEngine;
using InputKit;

public class SceneCameraMgr : MonoBehaviour
{
    private static SceneCameraMgr _current = null;
    public static SceneCameraMgr Current
    {
        get
        {
            return _current;
        }
    }

    public Camera camera;
    private InputWrapper _input;
    private DragGesture _dragGesture;
    private PinchGesture _pinchGesture;
    private Coroutine _inertiaCoroutine;

    /// <summary>
    /// These define the allowed ground rectangle: X runs from offset.x - size.x/2 to offset.x +
    /// size.x/2, and Z likewise uses size.y and offset.y.
    /// </summary>
    public Vector2 size;
    public Vector2 offset;

    private bool _gestureEnabled = true;

    public float MinCameraY = 10.0f;
    public float MaxCameraY = 22.0f;

    void Awake()
    {
        _current = this;

        if (camera != null)
        {
            MoveCameraTo(camera.transform.localPosition);

            _input = new InputWrapper();

            _dragGesture = new DragGesture(_input);
            _dragGesture.DragBeginHandler = OnDragBegin;
            _dragGesture.DragHandler = OnDrag;
            _dragGesture.DragEndHandler = OnDragEnd;
            _dragGesture.TouchDownHandler = () =>
            {
                // A new touch stops any inertia that is still running.
                if (_inertiaCoroutine != null)
                {
                    StopCoroutine(_inertiaCoroutine);
                    _inertiaCoroutine = null;
                }
            };

            _pinchGesture = new PinchGesture(_input);
            _pinchGesture.PinchHandler = OnPinch;
        }
    }

    void OnDestroy()
    {
        _current = null;
    }

    void LateUpdate()
    {
        if (AppEnv.SceneGestureEnabled && _gestureEnabled)
        {
            _input.Begin();

            _dragGesture.Update();
            _pinchGesture.Update();

            _input.End();
        }
    }

    public void ResetCamera()
    {
        if (camera != null)
        {
            Vector3 localPosition = camera.transform.localPosition;
            Vector3 position = camera.transform.localPosition;
      
            float clampvalue = localPosition.y;

            clampvalue = Mathf.Clamp(clampvalue, MinCameraY, MaxCameraY);

            // Moves the camera along its view line when its height changes. At a 45° pitch,
            // clamping y from 25 to 22 gives deltaZ = -3, so z grows by 3.
            float deltaZ = (clampvalue - position.y) / Mathf.Tan(Mathf.Abs(camera.transform.eulerAngles.x * Mathf.Deg2Rad));
            position.z -= deltaZ;
            position.y = clampvalue;
            position.x = localPosition.x;
            localPosition = position;
            camera.transform.localPosition = localPosition;
        }
    }

    void OnDragBegin(Vector2 orgPos)
    {
        App.EventMgr.Post(EventId.SceneDragBegin, null);
    }

    void OnDrag(Vector2 curPos, Vector2 deltaPos)
    {
        Vector3 pos = ScreenPos2XZPlane(curPos);
        Vector3 prePos = ScreenPos2XZPlane(curPos - deltaPos);

        // While the city info menu is open, a drag closes the menu instead of panning.
        if (!App.GUIMgr.MainChrome.cityInfoMenu.Opened)
        {
            // Adding the previous ground point minus the current one makes the ground follow the
            // finger.
            MoveCameraTo(camera.transform.localPosition + (prePos - pos));
        }
        else
        {
            App.GUIMgr.MainChrome.CloseCityInfoView();
        }
    }

    void OnDragEnd(Vector2 curPos, Vector2 deltaPos)
    {
        _inertiaCoroutine = StartCoroutine(Inertia(curPos, deltaPos));
    }

    IEnumerator Inertia(Vector2 curPos, Vector2 deltaPos)
    {
        while (deltaPos.magnitude > 4.0f)
        {
            OnDrag(curPos, deltaPos);
            // Each frame scales the delta by 1 - 5·dt, about 0.917 at 60 fps, until its magnitude
            // is 4 pixels or less.
            deltaPos *= 1 - Time.deltaTime * 5.0f;
            yield return null;
        }
        App.EventMgr.Post(EventId.SceneDragEnd, null);
        yield break;
    }

    void OnPinch(Vector2 pos0, Vector2 delta0, Vector2 pos1, Vector2 delta1)
    {
        OnDrag((pos0 + pos1) / 2.0f, (delta0 + delta1) / 2.0f);

        float distance0 = (pos0 - pos1).magnitude;
        // This is the finger distance before this frame's motion. Height scales by the old
        // distance over the new one, so spreading from 100 to 200 pixels halves y before clamping.
        float distance1 = (pos0 - delta0 - (pos1 - delta1)).magnitude;
        Vector3 localPosition = camera.transform.localPosition;
        float y = localPosition.y * (distance1 / distance0);
        y = Mathf.Clamp(y, MinCameraY, MaxCameraY);
        float deltaZ = (y - localPosition.y) / Mathf.Tan(Mathf.Abs(camera.transform.eulerAngles.x * Mathf.Deg2Rad));
        localPosition.z -= deltaZ;
        localPosition.y = y;
        MoveCameraTo(localPosition);
    }

    public Vector3 ScreenPos2XZPlane(Vector2 screenPos)
    {
        Plane xz = new Plane(Vector3.up, Vector3.zero);
        float dist = 0.0f;
        Ray ray = camera.ScreenPointToRay(screenPos);
        // A ray parallel to the plane or pointing away from it is logged and returns Vector3.zero.
        if (xz.Raycast(ray, out dist))
        {
            return ray.GetPoint(dist);
        }
        else
        {
            Debug.LogError("Can't cast ");
            return Vector3.zero;
        }
    }

    public Vector3 LookAt(Vector3 position, Vector2 screenPos, float cameraHeight)
    {
        Vector3 pos = ScreenPos2XZPlane(screenPos);
        Vector3 offset = position - pos;
        offset.y = 0;
        Vector3 newpos = camera.transform.localPosition +  offset;
        // Shifts the camera sideways so that position lands at screenPos, then scales its offset
        // from position by cameraHeight over the current height.
        Vector3 lookatpos = (newpos - position) / camera.transform.localPosition.y * cameraHeight + position;
        return lookatpos;
    }

    public Vector3 MoveCameraTo(Vector3 newPos)
    {
        camera.transform.localPosition = newPos;
        float cah = camera.pixelHeight;
        float caw = cah * camera.aspect;
        //the origin is the left bottom corner
        Vector2 scrPos1 = new Vector2(caw, cah);//TopRight
        Vector2 scrPos2 = new Vector2(0, cah);//TopLeft
        Vector2 scrPos3 = new Vector2(0, 0);//BottomLeft
        Vector2 scrPos0 = new Vector2(caw / 2, cah / 2);//Center
        Vector3 worldPos1 = ScreenPos2XZPlane(scrPos1);
        Vector3 worldPos2 = ScreenPos2XZPlane(scrPos2);
        Vector3 worldPos3 = ScreenPos2XZPlane(scrPos3);
        Vector3 worldPos0 = ScreenPos2XZPlane(scrPos0);

        // These are the half-width and half-depths of the visible ground area, measured from the
        // ground point under the screen centre; zdi3 is the camera's z offset from that point.
        float xdi = worldPos1.x - worldPos0.x;
        float zdi = worldPos1.z - worldPos0.z;
        float zdi2 = worldPos0.z - worldPos3.z;
        float zdi3 = newPos.z - worldPos0.z;

        float minX = -size.x / 2 + offset.x;
        float maxX = size.x / 2 + offset.x;
        float minZ = -size.y / 2 + offset.y;
        float maxZ = size.y / 2 + offset.y;

        // Each edge test moves the camera so the overflowing corner sits on the boundary; when
        // both sides overflow, the later test wins.
        if (worldPos2.x < minX)
        {
            newPos.x = minX + xdi;
        }
        if (worldPos1.x > maxX)
        {
            newPos.x = maxX - xdi;
        }
        if (worldPos1.z > maxZ)
        {
            newPos.z = maxZ - zdi + zdi3;
        }
        if (worldPos3.z < minZ)
        {
            newPos.z = minZ + zdi2 + zdi3;
        }
        camera.transform.localPosition = newPos;

        App.EventMgr.Post(EventId.CameraMgrInteractiveHandled, null);
        return newPos;
    }

    /// <summary>
    /// Battle camera start animation
    /// </summary>

    public Vector3 BattleStartPos = new Vector3(-7.5f, 29f, -39f);
    public Vector3 BattleStartEulerAngles = new Vector3(48, 0, 0);

    public Vector3 BattleEndPos = new Vector3(-7.5f, 11.5f, -26.7f);
    public Vector3 BattleEndEulerAngles = new Vector3(35, 0, 0);

    public float BattleStartDuration = 1.8f;
}
