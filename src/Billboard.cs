/*
 * Turns this object to face the same way as FacingCamera, once at Start and then every frame while
 * the editor is not in play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Billboard : MonoBehaviour
{

    public Camera FacingCamera;

    // Use this for initialization
    void Start()
    {
        LookAtCamera();
    }

    // Update is called once per frame
    void Update()
    {
        if (!Application.isPlaying)
        {
            LookAtCamera();
        }
    }

    void LookAtCamera()
    {
        if (null != FacingCamera)
        {
            // The object looks at a point one camera-forward step ahead of itself, using the
            // camera's up, so it takes the camera's orientation instead of pointing at the camera.
            transform.LookAt(transform.position + FacingCamera.transform.rotation * Vector3.forward, FacingCamera.transform.rotation * Vector3.up);
        }
    }
}
