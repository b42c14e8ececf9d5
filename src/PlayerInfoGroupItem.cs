/*
 * A single label/value row; PlayerInfoData carries the title, already translated, and the content
 * text.
 */
using UnityEngine;

public class PlayerInfoGroupItem : MonoBehaviour{

	public UILabel lblFix;
	public UILabel lblContent;
	
	public void SetData(PlayerInfoData info)
	{
		lblFix.text = info.title;
		lblContent.text = info.content;
	}

	public class PlayerInfoData
	{
		public string title;
		public string content;
	}
}
