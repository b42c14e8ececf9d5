/*
 * Shows the player's border fortress score panel. It has a progress bar with reward boxes placed
 * along it by the score each one needs, a ranking list fed from the latest score data, and a list
 * of score rules built from config. SetData must run first: it wires the list view and builds the
 * boxes once. SetDetailInfo and OnRecvClaimAwardInfo then refresh the stored score data and the
 * claimed-reward ids. They share gainAwardRecord and scoreData, which UpdateBox reads to restate
 * every box. Clicking a box opens the collect dialog for its reward id, and the rank button opens
 * the rank reward dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using proto_structs;
using GDSKit;

public class CampWardScoreView : MonoBehaviour
{
    public UILabel lbScoreTitle;
    public UILabel lbScoreValue;
    public UIProgressBar progress;
    public UISprite progressFront;
    public GameObject boxRoot;
    public GameObject boxItemTemplte;
    public UILabel lbInfoTitle;
    public GameObject descItemTemplete;
    public Color descNormalColor;
    public Color descNumColor;
    public float itemVertGap = 15;

    public UILabel lbRank;
    public UILabel lbPlayer;
    public UILabel lbAlliance;
    public UILabel lbScroe;
    public ListView rankList;
    public GameObject campWarRankTemplete;
    public GameObject scroeInfoRoot;

    public UIButton btnRankWard;
    public UILabel lbBtn;

    public Action<string> claimAwardHandler;

    /// <summary>
    /// Inactive rank rows kept for reuse, so scrolling the list does not instantiate a new row for
    /// each index.
    /// </summary>
    private Queue<GameObject> rankPool = new Queue<GameObject>();
    private RpFrontierFortressScoreInfo scoreData;
    /// <summary>
    /// Non-rank rewards sorted by score_needed ascending. Index i matches boxList[i], which
    /// UpdateBox depends on.
    /// </summary>
    private List<GDSKit.border_fortress_reward> rewardGds;

    /// <summary>
    /// Reward ids already claimed. A reached box whose id is here shows as COLLECTED, otherwise as
    /// FINISH.
    /// </summary>
    private List<string> gainAwardRecord = new List<string>();
    private List<DailyActivityRewardItem> boxList = new List<DailyActivityRewardItem>();

    /// <summary>
    /// Guard flags so the list handlers and the boxes are built only once. isInitBox stays false if
    /// InitBox returned early, so a later call retries the build.
    /// </summary>
    private bool IsInitList;
    private bool isInitBox;
    /// <summary>
    /// Sets the localized headers and builds the score rule rows once the component starts.
    /// </summary>
    void Start()
    {
      
        lbBtn.text = DI18n.T("border_fortress.quest.rank_reward");
        lbScoreTitle.text = DI18n.T("border_fortress.quest.score");
        lbInfoTitle.text = DI18n.T("border_fortress.quest.rule");
        lbRank.text = DI18n.T("common.order");
        lbPlayer.text = DI18n.T("common.player_name");
        lbAlliance.text = DI18n.T("common.alliance");
        lbScroe.text = DI18n.T("common.score");
        SetScroeInfoTips();
    }

    /// <summary>
    /// Builds the list and boxes on first use, shows 0 until detail data arrives, and binds the
    /// rank reward button.
    /// </summary>
    public void SetData()
    {
        if (!IsInitList)
        {
            InitListView();
        }
        if (!isInitBox)
        {
            InitBox();
        }
        lbScoreValue.text = "0";
        UIEventListener.Get(btnRankWard.gameObject).onClick = OnRankAwardClick;
    }

    /// <summary>
    /// A null scoreInfo clears the claimed ids and redraws. It leaves scoreData as it was, so the
    /// final label shows the last stored score, or 0 if none was ever stored.
    /// </summary>
    public void SetDetailInfo(RpFrontierFortressScoreInfo scoreInfo)
    {
        if (scoreInfo == null)
        {
            gainAwardRecord.Clear();
            UpdateBox();
            rankList.ReloadData();
            rankList.ResetPosition();
        }
        else
        {
            this.scoreData = scoreInfo;
            this.lbScoreValue.text = scoreData.score.ToString();
            // The claimed ids are copied into the local list rather than kept by reference to
            // scoreData.
            gainAwardRecord.Clear();
            for(int i = 0;i < scoreData.claimedReward.Count;i++)
            {
                string str = scoreData.claimedReward[i];
                gainAwardRecord.Add(str);
            }
            UpdateBox();
            rankList.ReloadData();
        }
        // The score label is written after both branches, so it is set on the null path too.
        ulong scoreValue = (ulong)(scoreData == null ? 0 : scoreData.score);
        this.lbScoreValue.text = scoreValue.ToString();
    }

    /// <summary>
    /// A claim reply carries the full set of claimed ids, so the record is replaced, not appended
    /// to, and the boxes are redrawn.
    /// </summary>
    public void OnRecvClaimAwardInfo(proto_structs.RpClaimFrontierFortressReward vo)
    {
        if (vo == null)
        {
            return;
        }
        gainAwardRecord.Clear();
        gainAwardRecord.AddRange(vo.rewardIds);
        UpdateBox();
    }


    /// <summary>
    /// Wires the list view's callbacks. Rows come from rankPool or a new copy of the template, and
    /// returned rows are hidden and pooled. Each row is 70 high, and the row count follows
    /// scoreData.frontierPlayerRank, or 0 while no data is held.
    /// </summary>
    private void InitListView()
    {
        rankList.getItemHandler = (int index) =>
        {
            GameObject obj = null;
            if (rankPool.Count > 0)
            {
                obj = rankPool.Dequeue();
            }
            else
            {
                obj = Instantiate(campWarRankTemplete);
            }
            obj.SetActive(true);
            return obj;
        };
        rankList.returnItemHandler = (GameObject item, int index) =>
        {
            item.SetActive(false);
            this.rankPool.Enqueue(item);
            return;
        };
        rankList.getItemHeightHandler = (int index) =>
        {
            return 70;
        };
        rankList.getItemCountHandler = () =>
        {
            if (scoreData == null)
            {
                return 0;
            }
            return scoreData.frontierPlayerRank.Count;
        };
        rankList.updateItemDataHandler = (item, index) =>
        {
            if (scoreData == null)
            {
                return;
            }
            CampWarRankItem comp = item.GetComponent<CampWarRankItem>();
            // The rank shown is 1-based, so index 0 displays as rank 1.
            comp.SetData(scoreData.frontierPlayerRank[index], index + 1);
        };
        IsInitList = true;
    }


    /// <summary>
    /// Builds one box per non-rank reward. Each box is centred on the bar at attch.width *
    /// score_needed / maxScore. For example, with a width of 600, a maxScore of 1000, a
    /// score_needed of 250 and a box width of 80, the box sits at 150 - 40 = 110. If maxScore is
    /// not positive, the old boxes are already cleared and the method returns with isInitBox still
    /// false.
    /// </summary>
    private void InitBox()
    {
        List<border_fortress_reward> gds = border_fortress_reward.Find((g) => { return g.is_rank_reward == 0; });
        int length = gds.Count;
        gds.Sort((border_fortress_reward x, border_fortress_reward y) =>
        {
            if (x.score_needed > y.score_needed)
                return 1;
            if (x.score_needed < y.score_needed)
                return -1;
            return 0;
        });
        // Old boxes are cleared before rebuilding so that boxList and the boxRoot children stay in
        // step with rewardGds.
        boxList.Clear();
        Utils.DestroyAllChildren(boxRoot);
        gds.Sort((border_fortress_reward x, border_fortress_reward y) =>
        {
            if (x.score_needed > y.score_needed)
                return 1;
            if (x.score_needed < y.score_needed)
                return -1;
            return 0;
        });
        rewardGds = gds;
        float maxScore = App.ProxyMgr.BorderFortressProxy.GetTotalAwardScore();
        GUIAnchor attch = this.boxRoot.GetComponent<GUIAnchor>();
        if(maxScore <= 0)
        {
            return;
        }
        float pos = 0;
        int playScore = scoreData == null ? 0 : (int)scoreData.score;
        float boxWidth = -1;
        for (int i = 0; i < length; i++)
        {
            // The box art config is picked by 1-based position in the sorted list, not by reward
            // id.
            dailyactivity_reward gdsItem = dailyactivity_reward.GetInstance("dailyactivity_reward_level_" + (i + 1).ToString());
            border_fortress_reward reward = gds[i];
            pos = attch.width * reward.score_needed / maxScore;
            GameObject item = Instantiate(boxItemTemplte);
            // The collider width is read from the first box only, and every box is assumed to
            // share it.
            if(boxWidth < 0)
            {
                BoxCollider collider = item.GetComponent<BoxCollider>();
                boxWidth = collider.size.x;
            }
            DailyActivityRewardItem itemScript = item.GetComponent<DailyActivityRewardItem>();
            itemScript.GdsInfo = gdsItem;
            item.SetActive(true);
            // Shifts left by half the box width, so the box centre, not its left edge, lands on
            // the score position.
            pos -= boxWidth / 2;
            Utils.AddChildAndReset(boxRoot, item);
            item.transform.localPosition = new Vector3(pos, 0, 0);
            UIEventListener.Get(item).onClick = OnAwardBoxClick;
            // The reward id rides on the listener so OnAwardBoxClick can tell which box was
            // clicked.
            UIEventListener.Get(item).parameter = gds[i].reward_id;
            itemScript.lblScore.text = reward.score_needed.ToString();
            DailyActivityData.RewardState state = DailyActivityData.RewardState.UNFINISH;
            if (playScore >= reward.score_needed)
            {
                if (gainAwardRecord.Contains(reward.reward_id))
                { 
                    state = DailyActivityData.RewardState.COLLECTED;
                }
                else
                {
                    state = DailyActivityData.RewardState.FINISH;
                }
            }
            // The second argument flags the last, highest-score box.
            itemScript.SetData(state, (i == length - 1));
            boxList.Add(itemScript);
        }
        progress.value = (float)playScore / maxScore;
        isInitBox = true;
    }

    /// <summary>
    /// Recomputes each existing box's state from the current score and claimed ids. The first call
    /// falls through to InitBox instead, which sets the states itself.
    /// </summary>
    private void UpdateBox()
    {
        if(!isInitBox)
        {
            InitBox();
            return;
        }
        int playScore = scoreData == null ? 0 : (int)scoreData.score;
        for (int i = 0; i < rewardGds.Count; i++)
        {
            DailyActivityRewardItem scrpt = boxList[i];
            DailyActivityData.RewardState state = DailyActivityData.RewardState.UNFINISH;
            if (playScore >= rewardGds[i].score_needed)
            {
                if (gainAwardRecord.Contains(rewardGds[i].reward_id))
                {
                    state = DailyActivityData.RewardState.COLLECTED;
                }
                else
                {
                    state = DailyActivityData.RewardState.FINISH;
                }
            }
            scrpt.SetData(state, i == rewardGds.Count - 1);
        }
        float maxScore = App.ProxyMgr.BorderFortressProxy.GetTotalAwardScore();
        // The bar fill is score / total award score. For example, 300 out of 1200 gives 0.25.
        progress.value = (float)playScore / maxScore;
    }


    /// <summary>
    /// Adds one rule row per score config entry under scroeInfoRoot. Each row is a localized rule
    /// text in descNormalColor followed by "+points" in descNumColor. Rows stack downward from the
    /// template's position. With y = 0, label heights of 40 and a gap of 15, rows land at 0, -55
    /// and -110.
    /// </summary>
    public void SetScroeInfoTips()
    {
        Vector3 tempPos = descItemTemplete.transform.localPosition;
        List<GDSKit.border_fortress_score> data = border_fortress_score.Find((g) => { return true; });
        Dictionary<string, object> param = new Dictionary<string, object>();
        float space = 0f;
        for (int i = 0; i < data.Count; i++)
        {
            GameObject item = Instantiate(descItemTemplete);
            item.SetActive(true);
            CampWarDescItem itemFun = item.GetComponent<CampWarDescItem>();
            param.Clear();
            param.Add("count", data[i].count.ToString());
            string title = Utils.Color2NGUIPrefix(this.descNormalColor) + DI18n.T("border_fortress.quest.rule." + data[i].quest_type, param) + "[-]";
            string score = Utils.Color2NGUIPrefix(this.descNumColor) + "+" + data[i].complete_score.ToString() + "[-]";
            itemFun.lbTip.text = title + " " + score;

            float xPos = tempPos.x;
            float yPos = tempPos.y - space;
            Utils.AddChildAndReset(scroeInfoRoot, item, true, true);
            item.transform.localPosition = new Vector3(xPos, yPos, 0);
            // The offset grows by each row's own label height, so multi-line rule texts push the
            // later rows down further.
            space += itemFun.lbTip.height + itemVertGap;
        }
    }

    private void OnRankAwardClick(GameObject btn)
    {
        List<BorderRankAward> vo = App.ProxyMgr.BorderFortressProxy.GetRankAwards();
        App.GUIMgr.OpenDialog(GUIDialogId.CampWarRankReward, vo);
    }

    /// <summary>
    /// Reads back the reward id that InitBox attached and opens the shared collect dialog with that
    /// id and type "campwar".
    /// </summary>
    private void OnAwardBoxClick(GameObject box)
    {
        UIEventListener listener = UIEventListener.Get(box);
        string rewardId = (string)listener.parameter;
        Dictionary<string, string> param = new Dictionary<string, string>();
        param.Add("reward", rewardId);
        param.Add("type", "campwar");
        App.GUIMgr.OpenDialog(GUIDialogId.DailyActivityCollect, param);
    }
}
