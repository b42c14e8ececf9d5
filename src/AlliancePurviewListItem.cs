/*
 * Shows one permission row: its name, and one marker per title column that is active only where
 * the matching flag in titleHasPurviewList is true.
 */
using UnityEngine;

public class AlliancePurviewListItem : MonoBehaviour
{
    public UILabel lblPurviewName;

    public GameObject [] objTitleList;

    public void SetData(string purviewName, bool [] titleHasPurviewList)
    {
        lblPurviewName.text = purviewName;
        lblPurviewName.GetComponent<GUIAnchor>().SetDirty();
        // Columns and flags are paired by index, so both arrays must have the same length.
        Utils.Assert(objTitleList.Length == titleHasPurviewList.Length, "Purview title count not equal");
        for (int i = 0; i < objTitleList.Length; i++)
        {
            Utils.SetActive(objTitleList [i], titleHasPurviewList [i]);
        }
    }
}
