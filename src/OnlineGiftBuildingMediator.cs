/*
 * Drives the online gift car through four states: Hide, PlayEnter, ShowReward and PlayOut.
 * Heartbeats, gift events and opening call UpdateState, which reads the gift's remaining time. It
 * starts the enter animation as the countdown nears zero, or shows the car once the left time is
 * -1. The component's two finish callbacks move PlayEnter to ShowReward and PlayOut to Hide. A
 * successful claim schedules the exit 3 seconds later, and during the first-time experience
 * UpdateState does nothing.
 */
using UnityEngine;

public class OnlineGiftBuildingMediator : CityBuildingMediator
{

    enum AnimaStateType
    {
        Hide,
        PlayEnter,
        ShowReward,
        PlayOut,
    }
    private CityBuildingOnlineGift onlineGift;

    private bool mIsInFte = false;
    private AnimaStateType mCurState = AnimaStateType.Hide;
    /// <summary>
    /// int.MinValue means no delay timer is pending; it stops the exit from being scheduled twice
    /// and tells OnRemove whether to cancel.
    /// </summary>
    private int mDelayTimerId = int.MinValue;

    public override void OnRegister()
    {
        base.OnRegister();
        onlineGift = gameObject.GetComponent<CityBuildingOnlineGift>();
        onlineGift.Init(
            () =>
            {
                // Each finish callback acts only if the matching animation state is still current.
                if (mCurState == AnimaStateType.PlayEnter)
                {
                    EnterCarStatic();
                }
            },
            () =>
            {
                if (mCurState == AnimaStateType.PlayOut)
                {
                    EnterCarHide();
                }
            });

        AddListener(EventId.HeartBeat, OnHeartBeat);
        AddListener(EventId.OnlineGift, param =>
        {
            UpdateState();
        });

        AddListener(EventId.FTEFinish, param =>
        {
            onlineGift.SetAllState(true);
            UpdateState();
        });

        // 收集奖励后,延迟3秒播放离开动画.
        AddListener(EventId.RequestOnLineGiftSuccess, param =>
        {
            if (mCurState == AnimaStateType.ShowReward && mDelayTimerId == int.MinValue)
            {
                mDelayTimerId = TimerManager.Instance().DelayCallFunc(dt =>
                {
                    mDelayTimerId = int.MinValue;
                    onlineGift.ShowCarOut();
                    mCurState = AnimaStateType.PlayOut;
                }, 3.0f);
            }
        });
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        if (AppEnv.IsFTE)
        {
            OnEnterFte();
        }
        // isInit lets this first update force the car hidden when the countdown is far from done.
        UpdateState(true);
    }

    public override void OnRemove()
    {
        if (mDelayTimerId != int.MinValue)
        {
            TimerManager.Instance().DestroyTimer(mDelayTimerId);
        }
        base.OnRemove();
    }

    void OnHeartBeat(object param)
    {
        UpdateState();
    }
    private void OnEnterFte()
    {
        onlineGift.SetAllState(false);
    }

    private void EnterCarStatic()
    {
        onlineGift.ShowCarStatic();
        mCurState = AnimaStateType.ShowReward;
    }

    private void EnterCarHide()
    {
        onlineGift.SetCarState(false);
        mCurState = AnimaStateType.Hide;
    }

    void UpdateState(bool isInit = false)
    {
        if (AppEnv.IsFTE)
        {
            return;
        }

        long timeLeft = App.ProxyMgr.OnlineGiftProxy.GetLeftTime();
        // A left time of -2 leaves both the state and the claim flag untouched.
        if (timeLeft == -2L)
        {
            return;
        }

        //领取时间
        if (timeLeft == -1L)
        {
            // The car is switched to static unless it is already entering or showing, and the
            // claim flag is always set.
            if (mCurState != AnimaStateType.ShowReward &&
                mCurState != AnimaStateType.PlayEnter)
            {
                // 倒计时结束
                EnterCarStatic();
            }
            onlineGift.SetClaimState(true);
        }
        else
        {
            //至少播放一次进入动画
            if (timeLeft <= onlineGift.PlayEnterTime * 1000.0f)
            {
                if (mCurState != AnimaStateType.PlayEnter &&
                    mCurState != AnimaStateType.ShowReward)
                {
                    // Passes the part of the enter window already elapsed. With PlayEnterTime 2
                    // and 500 ms left, the argument is 2 - 0.5 = 1.5.
                    onlineGift.ShowCarEnter(onlineGift.PlayEnterTime - timeLeft / 1000.0f);
                    mCurState = AnimaStateType.PlayEnter;
                }
            }
            else if (isInit)
            {
                // Only the initial update hides the car here; later heartbeats leave the current
                // state alone.
                EnterCarHide();
            }
            onlineGift.SetClaimState(false);
        }
    }

}
