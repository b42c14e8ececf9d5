/*
 * Drives a building badge that swaps, on a repeating timer, between the current mission level
 * number and the icon of the most recent special reward. Init builds the reward item once, resets
 * the swap state and starts the timer, which Cleanup destroys. Visibility combines a stored
 * external flag with the FTE check, and both the Visible setter and UpdateSelf push the result
 * onto the game object.
 */
using UnityEngine;
using GDSKit;

public class CombatCenterHUD : BuildingSingleHUD
{
    /// <summary>
    /// Seconds between calls to UpdateInfo; each call swaps which of the two displays is shown.
    /// </summary>
    public float SWITCH_INTERVAL = 3.0f;

    public DropItem dropItemTemplate;
    public UISprite spriteFrame;
    public UILabel labelCurrentLevel;

    private DropItem dropItem;
    private SortingOrderOffset[] sortingOrders;

    private int timerID;
    private int currentLevel;
    private bool showReward;

    protected bool externalVisible = true;

    private GameLevelProxy proxy;

    public override void Init(object obj)
    {
        base.Init(obj);

        proxy = App.ProxyMgr.GameLevelProxy;

        // The reward item is instantiated only on the first Init and reused afterwards; each Init
        // reparents it under the frame, 120 units above the frame's origin.
        if (dropItem == null)
        {
            dropItem = GameObject.Instantiate(dropItemTemplate.gameObject).GetComponent<DropItem>();
        }
        dropItem.transform.SetParent(spriteFrame.transform);
        dropItem.transform.localPosition = Vector3.up * 120;
        dropItem.transform.localScale = Vector3.one;
        currentLevel = -1;
        showReward = false;

        timerID = TimerManager.Instance().RepeatCallFunc((dt) =>
        {
            UpdateInfo(dt);
        }, SWITCH_INTERVAL, 0);

        externalVisible = this.gameObject.activeSelf;

        dropItem.gameObject.SetActive(false);
        labelCurrentLevel.gameObject.SetActive(false);
        this.UpdateSelf();
    }

    public override void Cleanup()
    {
        base.Cleanup();
        this.sortingOrders = null;
        TimerManager.Instance().DestroyTimer(this.timerID);
    }

    public override void SetDragging(bool isDragging)
    {
        Visible = !isDragging;
    }

    public override void UpdateSelf()
    {
        base.UpdateSelf();

        if (AppEnv.IsFTE && AppEnv.SuppressHUD)
        {
            Utils.SetActive(gameObject, false);
            return;
        }

        this.SyncFinalVisible();
    }

    public override bool Visible
    {
        get
        {
            return !AppEnv.IsFTE && externalVisible;
        }
        set
        {
            externalVisible = value;
            this.SyncFinalVisible();
        }
    }

    void UpdateInfo(float dt)
    {
        // A level of 0 hides the whole frame and returns before the swap, so showReward keeps its
        // value until a nonzero level comes back.
        int level = proxy.GetCurrectMissionLevel();
        Utils.SetActive(spriteFrame.gameObject, (level!= 0));

        if (level == 0) return;

        if(currentLevel != level)
        {
            labelCurrentLevel.text = level.ToString();

            game_level rewardLevel = proxy.GetRecentSpecialRewardLevel();
            Utils.AssertNotNull(rewardLevel);
            // Only the first special reward of the returned level is shown, in the NoCount style.
            game_level.composed_game_level_special_reward reward = rewardLevel.game_level_special_reward[0];
            var itemVO = DropItemVO.CreatDropItemVO((proto_structs.ItemType)reward.reward_type, reward.reward_name,
                reward.reward_quantity, DropItemVO.DropStyle.NoCount, true, false);

            dropItem.SetData(itemVO);

            if (this.sortingOrders == null)
            {
                // The sorting-order components, inactive children included, are collected once and
                // each offset by -1.
                this.sortingOrders = dropItem.GetComponentsInChildren<SortingOrderOffset>(true);
                foreach (SortingOrderOffset sortingOrder in this.sortingOrders)
                {
                    sortingOrder.Offset = -1;
                    sortingOrder.SyncOffset();
                }
            }
        }

        // On the first tick after Init showReward is false, so the level label shows first; the
        // flag then flips, giving label, reward, label and so on at each interval.
        dropItem.gameObject.SetActive(showReward);
        labelCurrentLevel.gameObject.SetActive(!showReward);

        showReward = !showReward;
    }

    private void SyncFinalVisible()
    {
        Utils.SetActive(gameObject, !AppEnv.IsFTE && externalVisible);
    }
    
    public void OnClick()
    {
        if (App.GUIMgr.MainChrome.isEventMenuAnimating) return;
        App.EventMgr.PostLuaEvent("showGameLevelLayout", null);
    }
}
