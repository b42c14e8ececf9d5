using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The arena team: the player's generals, each a toggle copied from the row template into the
/// grid, on while the general is in the team; and the team's power.
/// </summary>
public class ArenaTeamDialog : PlainDialog
{
    public UILabel lblPower;
    public UIGrid generalGrid;
    public UIToggle generalTemplate;

    private readonly List<UIToggle> mRows = new List<UIToggle>();

    public void SetGenerals(List<string> names, List<bool> inTeam)
    {
        generalTemplate.gameObject.SetActive(false);
        for (int i = mRows.Count; i < names.Count; i++)
        {
            mRows.Add(NGUITools.AddChild(generalGrid.gameObject, generalTemplate.gameObject).GetComponent<UIToggle>());
        }
        for (int i = 0; i < mRows.Count; i++)
        {
            mRows[i].gameObject.SetActive(i < names.Count);
            if (i < names.Count)
            {
                mRows[i].GetComponentInChildren<UILabel>().text = names[i];
                mRows[i].value = inTeam[i];
            }
        }
        generalGrid.Reposition();
    }

    /// <summary>
    /// Whether each general shown is on, in the order shown.
    /// </summary>
    public List<bool> GetChosen(int count)
    {
        List<bool> chosen = new List<bool>();
        for (int i = 0; i < count; i++)
        {
            chosen.Add(mRows[i].value);
        }
        return chosen;
    }
}
