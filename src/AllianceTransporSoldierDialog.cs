using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sending troops to an alliance stronghold: one row a kind of troop the player has free (how many
/// to send, up to maxTransCnt in all), the total chosen and the march time.
/// </summary>
public class AllianceTransporSoldierDialog : PlainDialog
{
    public UIGrid troopGrid;
    public UILabel lblTotal;
    public UILabel lblTime;
    public long maxTransCnt = 10000;

    private List<long> mCounts = new List<long>();

    public void SetTroops(List<TroopVO> troops)
    {
        mCounts = troops.ConvertAll(t => 0L);
        var rows = UIGridItems.Fill<ArmyOverviewItem>(troopGrid, "ArmyOverviewItem", troops.Count);
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].parentDialog = this;
            rows[i].SetData(troops[i], 0, i);
        }
        lblTotal.text = "0";
    }

    public long Total
    {
        get
        {
            long total = 0;
            mCounts.ForEach(c => total += c);
            return total;
        }
    }

    public void OnSliderValueChanged(long count, int index)
    {
        mCounts[index] = count;
        lblTotal.text = Total.ToString();
    }

    /// <summary>
    /// A march time is shown only while some troops are chosen.
    /// </summary>
    public void ChangeTimeAction()
    {
        lblTime.gameObject.SetActive(Total > 0);
    }
}
