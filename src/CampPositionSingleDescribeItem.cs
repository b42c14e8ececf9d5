/*
 * Shows a single description line by setting the label's text.
 */
using UnityEngine;

public class CampPositionSingleDescribeItem : MonoBehaviour {
	public UILabel lbl_desc;

	public void SetDescribe( string text ) {
		lbl_desc.text = text;
	}
}
