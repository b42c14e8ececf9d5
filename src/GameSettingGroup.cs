/*
 * Rebuilds all its rows from the given list on every refresh. The old row objects are destroyed,
 * then one row per info is cloned from rowTemplate under rowRoot, labelled, set to the info's
 * checked state and hooked to its handler.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One group of the settings screen: a title and a row per setting, each row a toggle with the
/// setting's name that reports a change to the setting's handler.
/// </summary>
public class GameSettingGroup : MonoBehaviour
{
    public UILabel lblTitle;
    public GameObject rowTemplate;
    public GameObject rowRoot;

    /// <summary>
    /// The rows made by the last refresh, so that the next refresh can destroy them.
    /// </summary>
    private List<GameObject> mRows = new List<GameObject>();

    public void SetData(string groupName, List<GameSettingMgr.GameSettingInfo> infos)
    {
        lblTitle.text = DI18n.T(groupName);
        RefreshGroupData(infos);
    }

    public void RefreshGroupData(List<GameSettingMgr.GameSettingInfo> infos)
    {
        foreach (GameObject row in mRows)
        {
            Destroy(row);
        }
        mRows.Clear();
        foreach (GameSettingMgr.GameSettingInfo info in infos)
        {
            GameObject row = Utils.AddPrefab(rowTemplate, rowRoot, Vector3.zero);
            UILabel label = row.GetComponentInChildren<UILabel>();
            if (label != null)
            {
                label.text = info.name;
            }
            UIToggle toggle = row.GetComponentInChildren<UIToggle>();
            if (toggle != null)
            {
                if (info.isRadio)
                {
                    // Toggles sharing a group number act as radio buttons, with at most one on.
                    toggle.group = info.group;
                }
                // Set before the handler is added, so this initial value does not reach
                // selectHandler through this delegate.
                toggle.value = info.isChecked;
                // A copy for the lambda, so each row's handler sees its own info.
                GameSettingMgr.GameSettingInfo current = info;
                EventDelegate.Add(toggle.onChange, () =>
                {
                    if (current.selectHandler != null)
                    {
                        // UIToggle.current is the toggle that raised the change, which gives its
                        // new value.
                        current.selectHandler(UIToggle.current.value);
                    }
                });
            }
            mRows.Add(row);
        }
    }
}
