using UnityEngine;
using GDSKit;

/// <summary>
/// A reward box of the daily activity: the score it needs, and whether it is out of reach, ready
/// to collect or collected; the last box is the big one.
/// </summary>
public class DailyActivityRewardItem : MonoBehaviour
{
    public UILabel lblScore;
    public UISprite sprBox;
    public GameObject objReady;
    public GameObject objCollected;

    [System.NonSerialized]
    public dailyactivity_reward GdsInfo;

    public void SetData(DailyActivityData.RewardState state, bool isLast)
    {
        objReady.SetActive(state == DailyActivityData.RewardState.FINISH);
        objCollected.SetActive(state == DailyActivityData.RewardState.COLLECTED);
        sprBox.spriteName = (isLast ? "dailyactivity_box_big" : "dailyactivity_box") + (state == DailyActivityData.RewardState.COLLECTED ? "_open" : string.Empty);
    }
}
