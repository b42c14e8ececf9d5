/*
 * Lays out one log line at a given width and reports its height as the text height plus the margin
 * above and below.
 */
using UnityEngine;

public class CapitalWarBattleLogItem : MonoBehaviour
{
	public UILabel lblContent;

	private int height;
	public int Height
	{
		get { return height; }
	}

	public void SetData(string log, int margin, int width)
	{
		lblContent.transform.SetLocalY(margin);

		lblContent.width = width;
		lblContent.text = log;

		height = margin + margin + lblContent.height;
	}
}
