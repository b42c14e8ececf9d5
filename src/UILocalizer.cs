using UnityEngine;

/// <summary>
/// Fills the fixed texts of a prefab: every label under the root whose object is named after a
/// locale key takes that key's text.
/// </summary>
public static class UILocalizer
{
    public static void LocalizeByName(Transform root)
    {
        foreach (UILabel label in root.GetComponentsInChildren<UILabel>(true))
        {
            string text;
            if (DI18n.Lookup(label.gameObject.name, out text))
            {
                label.text = text;
            }
        }
    }
}
