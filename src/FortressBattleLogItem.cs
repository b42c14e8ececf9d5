/*
 * Battle-log row whose SetData places the label, sets its width and text, then stores height as
 * twice the margin plus label height: 5 and 20 give 30.
 */
using UnityEngine;

public class FortressBattleLogItem : MonoBehaviour
{
    public UILabel lblContent;

    private int height;

    public int Height 
    {
        get 
        {
            return height;
        }
    }

    public void SetData(string log, int margin, int width)
    {
        lblContent.transform.SetLocalY(margin);
        lblContent.width = width;
        lblContent.text = log;
        height = margin * 2 + lblContent.height;
    }
}
