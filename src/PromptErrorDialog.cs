/// <summary>
/// Shows an error text, sizes the drag area to the label's width and a height of at least 500, and
/// closes on confirm.
/// </summary>
public class PromptErrorDialog : GUIDialog
{
	public UILabel lblConfirm;

	public GUIAnchor dragContent;

	public void OnConfirmClick()
	{
        CloseSelf();
    }
	
	public void SetData(string error)
	{
		this.lblConfirm.text =  error;
		this.dragContent.Size = new UnityEngine.Vector2(lblConfirm.width, UnityEngine.Mathf.Max(lblConfirm.height, 500));
	}
}
