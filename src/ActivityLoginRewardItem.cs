using UnityEngine;

/// <summary>
/// One day of the login reward: the day, its reward tile, and whether it is taken (the days
/// logged in before today, and today once claimed).
/// </summary>
public class ActivityLoginRewardItem : MonoBehaviour
{
    public UILabel lblDay;
    public GameObject dropRoot;
    public GameObject objClaimed;
    public GameObject objToday;

    private int _index;
    private DropItem _drop;

    public void Init(int index, GameObject dropItemTemplate)
    {
        _index = index;
        GameObject go = Instantiate(dropItemTemplate) as GameObject;
        Utils.AddChildAndReset(dropRoot, go);
        _drop = go.GetComponent<DropItem>();
    }

    public void UpdateInfo()
    {
        var dict = DI18n.GetCachedReplaceDic();
        dict.Add("day", _index + 1);
        lblDay.text = DI18n.T("activity.login_reward.day", dict);
        _drop.SetData(DropItemVO.CreatDropItemVO(App.ProxyMgr.ActivityLoginProxy.GetReward(_index), DropItemVO.DropStyle.CountBelowIcon));
        var player = App.ProxyMgr.PlayerProxy.player;
        int today = (int)player.accCounts - 1;
        objToday.SetActive(_index == today);
        objClaimed.SetActive(_index < today || (_index == today && player.claimedAcc));
    }
}
