using UnityEngine;

/// <summary>
/// The reward of a band of ranks in the camp war.
/// </summary>
public class CampWarRankRewardItem : MonoBehaviour
{
    public UILabel lblRanks;
    public UILabel lblReward;

    public void SetData(BorderRankAward award)
    {
        lblRanks.text = award.startRankIndex == award.endRandkIndex ? award.startRankIndex.ToString() : award.startRankIndex + "-" + award.endRandkIndex;
        lblReward.text = DI18n.T("reward." + award.gds.reward_id);
    }
}
