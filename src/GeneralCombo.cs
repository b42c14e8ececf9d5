/*
 * Fills two labels from the data passed in: one line per combination name, then one line per flat
 * bonus followed by one line per percentage bonus. Rebirth clicks are forwarded to
 * RebirthClickedHandle when it is set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// The status tab of the generals' hall: the combinations the general belongs to, the attributes
/// they add, and the rebirth button.
/// </summary>
public class GeneralCombo : MonoBehaviour
{
    public UILabel lblCombos;
    public UILabel lblProps;
    public UIButton btnRebirth;

    public Action RebirthClickedHandle;

    void Start()
    {
        UIEventListener.Get(btnRebirth.gameObject).onClick = go =>
        {
            if (RebirthClickedHandle != null)
            {
                RebirthClickedHandle();
            }
        };
    }

    public void SetData(List<GeneralProxy.GeneralCombInfo> combos, Dictionary<string, int> props, Dictionary<string, double> propRatios)
    {
        var text = new StringBuilder();
        foreach (var combo in combos)
        {
            text.AppendLine(DI18n.T(combo.gds.general_composition_name));
        }
        // TrimEnd drops the final line break that AppendLine added.
        lblCombos.text = text.ToString().TrimEnd();
        // Empties the builder so it can be reused for the attributes.
        text.Length = 0;
        foreach (var prop in props)
        {
            text.AppendLine(DI18n.T("general.prop." + prop.Key) + " +" + prop.Value);
        }
        foreach (var ratio in propRatios)
        {
            // A ratio is shown as a percentage with up to two decimals: 0.125 gives "+12.5%" and
            // 0.1 gives "+10%".
            text.AppendLine(DI18n.T("general.prop." + ratio.Key) + " +" + (ratio.Value * 100).ToString("0.##") + "%");
        }
        lblProps.text = text.ToString().TrimEnd();
    }
}
