/*
 * Stretches a unit quad to fill the parent camera's view.
 */
using UnityEngine;

public class MapMaskSizeConfig : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Camera uiCam = NGUITools.FindInParents<Camera>(this.gameObject);
		// With a 60 degree view, 0.5/tan(30°) ≈ 0.866 is the distance where a height of 1 spans
		// the view.
		var dis = 0.5f / Mathf.Tan (uiCam.fieldOfView / 2f * Mathf.Deg2Rad);
		this.transform.localPosition = new Vector3 (0,0,dis);


		this.transform.localScale = new Vector3 ((float)uiCam.pixelWidth / (float)uiCam.pixelHeight ,1,1);

	}
	

}
