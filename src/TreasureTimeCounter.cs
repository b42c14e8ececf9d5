/*
 * A small label pair for a treasure countdown. Awake sets the default localized prefix, which
 * SetPrefix can replace. The caller supplies the time text already formatted.
 */
using UnityEngine;

public class TreasureTimeCounter : MonoBehaviour {
    public UILabel lbPrefix;
    public UILabel lbTime;

    void Awake()
    {
        lbPrefix.text = DI18n.T("dialog.treasure.disappear_time");
    }

    public void SetPrefix(string str)
    {
        lbPrefix.text = str;
    }
    public void UpdateTime(string timeStr)
    {
        lbTime.text = timeStr;
    }
}
