/*
 * Shows a defense bar with a "current/max" label and, when a defense change is given, an extra
 * line showing that change as a non-positive number.
 */
using UnityEngine;

public class BattleReportCityDefense : MonoBehaviour
{
    public UIProgressBar progressDefense;

    public UISprite progressFore;
    public UILabel labelValue;
    public UILabel labelCut;

    public static Color kProgressColor = new Color(44/255f, 127/255f, 0f, 1f);

    public void SetData(int curValue, int maxValue, int cutValue = 0) 
    {
        labelValue.text = curValue.ToString() + "/" + maxValue.ToString();
        // The bar is filled with the lost share, not the remaining one: current 300 of max 1000
        // gives 0.3, so the bar value is 0.7.
        var percent = curValue / (float)maxValue;
        progressDefense.value = 1 - percent;
        progressFore.color = kProgressColor;

        // A cut of 0 hides the cut label. Any other value is shown negative, so 50 and -50 both
        // display as "-50".
        if (cutValue != 0)
        {
            if (cutValue > 0)
            {
                cutValue = 0 - cutValue;
            }
            Utils.SetActive(labelCut.gameObject, true);
            // 领土战城防衰减：0
            labelCut.text = DI18n.T("dialog.city_defence") + " " + cutValue.ToString();
        }
        else
        {
            Utils.SetActive(labelCut.gameObject, false);
        }
    }

}
