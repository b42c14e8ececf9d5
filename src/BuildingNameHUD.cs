using UnityEngine;

/// <summary>
/// Shows the name of a building.
/// </summary>
public class BuildingNameHUD : BuildingSingleHUD
{
	/// <summary>
	/// The title label.
	/// </summary>
	public UILabel lblBldName;
	
	/// <summary>
	/// The title background.
	/// </summary>
	public UISprite sprBg;
	
	/// <summary>
	/// Sets the data.
	/// </summary>
	/// <param name='data'>
	/// Data.
	/// </param>
	public override void SetData (object data)
	{
		this.lblBldName.text = data as string;
		// The label needs a GUIAnchor. Marking it dirty lets the anchor re-layout for the new text
		// length.
		this.lblBldName.gameObject.GetComponent<GUIAnchor>().SetDirty();
	}
	
	/// <summary>
	/// Sets dragging.
	/// </summary>
	/// <param name="isDragging">If set to <c>true</c> is dragging.</param>
	public override void SetDragging(bool isDragging)
	{
		// Stays visible whether or not dragging.
		this.Visible = true;
	}
}
