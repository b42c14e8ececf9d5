using System.Text;
using UnityEngine;

/// <summary>
/// A combination of generals in the general's details: its name, the generals it needs, and its
/// effects, those in force first. Its height follows the lines of text, so that the list can be
/// laid out from an item that only measures (SetCountHeight).
/// </summary>
public class GeneralComboTipItem : MonoBehaviour
{
    public UILabel lblName;
    public UILabel lblGenerals;
    public UILabel lblEffects;
    public float headHeight = 80f;
    public float lineHeight = 30f;

    private bool _onlyCountHeight;
    private float _height;

    public void SetCountHeight(bool onlyCount)
    {
        _onlyCountHeight = onlyCount;
    }

    public void SetData(GeneralProxy.GeneralCombInfo info)
    {
        var effects = new StringBuilder();
        int lines = 0;
        foreach (var effect in info.activeEffect)
        {
            effects.AppendLine(DI18n.T("general.combo.effect_active") + " " + effect.need_condition);
            lines++;
        }
        foreach (var effect in info.inactiveEffect)
        {
            effects.AppendLine(DI18n.T("general.combo.effect_inactive") + " " + effect.need_condition);
            lines++;
        }
        _height = headHeight + lines * lineHeight;
        if (_onlyCountHeight)
        {
            return;
        }
        lblName.text = DI18n.T(info.gds.general_composition_name);
        var generals = new StringBuilder();
        foreach (string name in info.gds.composition_general_condition)
        {
            generals.Append(DI18n.T("general." + name + ".name")).Append(' ');
        }
        lblGenerals.text = generals.ToString().TrimEnd();
        lblEffects.text = effects.ToString().TrimEnd();
    }

    public float GetHeight()
    {
        return _height;
    }
}
