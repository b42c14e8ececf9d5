/*
 * Shows a world boss tile. Each SetData updates level, health bar and percentage, and compares the
 * new level and health with cached values to decide on a floating damage popup and a
 * death-then-rebirth sequence. A level change is treated as the boss dying: a one-second death
 * effect, then a one-second born effect while the model for the new level is attached from the
 * pool. TimerManager timers alternate the percentage and remaining-time labels and animate the
 * popup; their ids are kept so OnRecycle can destroy them and reset the shell for reuse.
 */
using proto_structs;
using UnityEngine;

public class MapTileShellPVEBoss : MapTileShellBase
{
    /// <summary>
    /// Deathing and DeathToNormal are transient; UpdateState acts only in Normal, so updates
    /// arriving mid-sequence change no state.
    /// </summary>
    private enum BossState
    {
        Deathing,
        DeathToNormal,
        Normal
    }

    /// <summary>
    /// Taken from the attached part in AttachPart; the death effect hides its object and the next
    /// attach shows it again.
    /// </summary>
    private Animator animator;

    public SpriteRenderer lifeRender;
    public TextMesh powerPercentage;
    public TextMesh remainTime;
    public SpriteRenderer sprHurt;
    public GameObject objDeathEffect;
    public GameObject objBornEffect;
    public TextMesh hurt;
    public SpriteRenderer hurtBg;
    public Vector3 hurtPos1;
    public Vector3 hurtPos2;
    public Vector3 hurtPos3;

    private bool mIsBattling = false;

    /// <summary>
    /// MaxValue sentinels mean no data yet; OnRecycle resets the level and disappear time to them.
    /// </summary>
    private uint mLevel = uint.MaxValue;

    //当前剩余血量
    private int mPower = int.MaxValue;
    //最大血量
    private int mAllPower = int.MaxValue;
    private ulong mDisappearTime = ulong.MaxValue;

    /// <summary>
    /// Hurt background's authored scale, saved in Init; the popup grows sprHurt up to it.
    /// </summary>
    private Vector3 mHurtObjScale = Vector3.one;
    private BossState mState = BossState.Normal;
    /// <summary>
    /// Timer ids, -1 while no timer of that kind runs.
    /// </summary>
    private int mSwapShowTimerId = -1;
    private bool mShowPercent = true;
    private int mLifeDecreasedTimerId = -1;
    private int mDeathTimerId = -1;
    private int mBornTimerId = -1;

    public override MapViewTileType ViewTileType
    {
        get { return MapViewTileType.PveBoss; }
    }

    protected override void Init()
    {
        base.Init();
        Utils.SetActive(objDeathEffect, false);
        Utils.SetActive(objBornEffect, false);

        // Saved after the effects are hidden, for use as the popup's full scale.
        mHurtObjScale = hurtBg.transform.localScale;
    }

    public void SetData(MapBossPve pveBossData, bool isNew)
    {
        // Read before overwriting so a level change can be detected.
        uint lastStateLevel = mLevel;
        mLevel = pveBossData.level;
        coord = new Coord((int)pveBossData.x, (int)pveBossData.y);
        SetLevel(mLevel);

        BeginSwapShow();
        //切场景时：就相当于新创建boss
        if (isNew)
        {
            //updatestate显示boss，setremaintime显示剩余时间
            UpdateState(mLevel, false);
            SetRemainTime();
            // A newly created boss gets no damage popup.
            hurtBg.gameObject.SetActive(false);
        }
        else//没切场景
        {
            if (lastStateLevel != mLevel)
            {
                UpdateState(mLevel, true);
                // The popup shows the whole remaining health of the previous level as lost, e.g.
                // 200 of 1000 gives -0.2.
                ShowLifeDecreased(-(float)mPower / (float)mAllPower);
            }
            else
            {
                UpdateState(mLevel, false);
                if (pveBossData.currentPower != mPower)
                {
                    // Only a drop shows the popup, e.g. 800 to 650 of 1000 gives -0.15, shown
                    // ×100; increases are ignored.
                    int hpDecreased = mPower - pveBossData.currentPower;
                    if (hpDecreased > 0)
                    {
                        ShowLifeDecreased(-(float)hpDecreased / (float)(pveBossData.allPower));
                    }
                }
            }
        }

        if (pveBossData.currentPower != mPower)
        {
            Vector3 factor = lifeRender.transform.localScale;
            // The ratio, clamped to 0–1 by Lerp, sets the bar's x scale and, ×100, the percentage
            // text.
            var value = Mathf.Lerp(0, 1, (float)pveBossData.currentPower / pveBossData.allPower);
            factor.x = value;
            lifeRender.transform.localScale = factor;
            powerPercentage.text = Utils.ToFloatString(value * 100);
        }

        // Cached after the comparisons above, which need the previous values.
        mPower = pveBossData.currentPower;
        mAllPower = pveBossData.allPower;
    }

    public override void OnHeartBeat()
    {
        SetRemainTime();
    }
    //设置剩余时间，显示消失时间还是试手后的时间/boss状态的时间
    private void SetRemainTime()
    {
        //获得服务器当前时间戳
        ulong nowAt = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        //如果当前boss消失时间为最大值
        if (mDisappearTime == ulong.MaxValue)
        {
            //获得服务器时间
            System.DateTime dt = App.ProxyMgr.ApplicationProxy.ServerDateTime;
            //当前凌晨0点时间戳
            ulong thisDayTimeStamp = nowAt - (ulong)(dt.Hour * 3600 + dt.Minute * 60 + dt.Second);

            //boss持续时间
            ulong bossLastSeconds = ulong.Parse(GDSKit.parameter.GetInstance("world_boss_last_time").parameter_value);
            // Opening hours come as a '|'-separated list; each window runs from that hour after
            // the server's midnight for the configured seconds, e.g. hour 20 and 1800 seconds
            // spans 20:00:00 to 20:30:00.
            string str = GDSKit.parameter.GetInstance("world_boss_open_times").parameter_value;
            string[] hourArray = str.Split('|');
            for (int i = 0; i < hourArray.Length; i++)
            {
                ulong hour = ulong.Parse(hourArray[i]);
                ulong bossBeginTimeStamp = thisDayTimeStamp + hour * 3600;
                ulong bossEndTimeStamp = bossBeginTimeStamp + bossLastSeconds;

                // Inclusive at both ends; the first window containing now fixes the disappear
                // time, which stays cached until recycle.
                if (nowAt >= bossBeginTimeStamp && nowAt <= bossEndTimeStamp)
                {
                    mDisappearTime = bossEndTimeStamp;
                    break;
                }
            }
        }
        //boss消失时间
        if (mDisappearTime == ulong.MaxValue)
        {
            // No window contains now, so zero is shown; once now reaches the disappear time the
            // text is left as it was.
            remainTime.text = TimeFormatter.FormatH2M2S2Colon(0);
        }
        else if (nowAt < mDisappearTime)
        {
            ulong spareSecond = mDisappearTime - nowAt;
            remainTime.text = TimeFormatter.FormatH2M2S2Colon((int)spareSecond);
        }
    }
    //切换显示
    private void BeginSwapShow()
    {
        // One swap timer per shell; later SetData calls keep the running one.
        if (mSwapShowTimerId != -1)
        {
            return;
        }
        mSwapShowTimerId = TimerManager.Instance().RepeatCallFunc(delegate(float dt)
        {
            // Each callback shows one label, hides the other and flips the flag for the next call.
            powerPercentage.gameObject.SetActive(mShowPercent);
            remainTime.gameObject.SetActive(!mShowPercent);
            mShowPercent = !mShowPercent;
        }, 5f, 0f, null, null);
    }
    //显示boss血量减少
    private void ShowLifeDecreased(float value)
    {
        // Value is a negative fraction of max health, shown ×100.
        hurt.text = Utils.ToFloatString(value * 100);
        // A running popup is destroyed first so a new hit restarts the animation.
        if (mLifeDecreasedTimerId > 0)
        {
            TimerManager.Instance().DestroyTimer(mLifeDecreasedTimerId);
            mLifeDecreasedTimerId = -1;
        }
        // The popup lasts 3 seconds: for 0.5 it moves from hurtPos1 to hurtPos2 while growing from
        // zero scale, then for 2.5 it moves on to hurtPos3 and fades; at 1.75 progress is (1.75 -
        // 0.5) / 2.5 = 0.5, so alpha is 0.5.
        float curTime = 0;
        float stateOneTime = 0.5f;
        float totalTime = 3.0f;
        mLifeDecreasedTimerId = TimerManager.Instance().RepeatCallFunc(delegate(float dt)
        {
            //累计经过的时间
            curTime += dt;
            //stateOneTime=0.5，状态一时长为0.5秒，0-0.5秒；
            if (curTime < stateOneTime)
            {
                //当前阶段占比
                float stateOnePercent = curTime / stateOneTime;
                //0-0.5秒时间内，从1动画点移动到2动画点，同时逐渐变大
                Vector3 pos = Vector3.Lerp(hurtPos1, hurtPos2, stateOnePercent);
                sprHurt.transform.localPosition = pos;

                Vector3 scale = mHurtObjScale * stateOnePercent;
                sprHurt.transform.localScale = scale;
            }
            //0.5-3秒时间内
            else
            {
                //计算0.5-3秒区间内的进度
                float stateTwoPercent = (curTime - stateOneTime) / (totalTime - stateOneTime);
                //2动画点到3动画点的平均移动
                Vector3 pos = Vector3.Lerp(hurtPos2, hurtPos3, stateTwoPercent);
                sprHurt.transform.localPosition = pos;

                //逐渐变暗消失
                Color fontColor = hurt.color;
                fontColor.a = 1f - stateTwoPercent;
                hurt.color = fontColor;

                Color textureColor = hurtBg.color;
                textureColor.a = 1f - stateTwoPercent;
                hurtBg.color = textureColor;
            }
        }, 0, totalTime,
            new TimerManager.OnBeginTimerDelegate(delegate
            {
                // Begin callback shows the background and restores full alpha, undoing the
                // previous fade.
                hurtBg.gameObject.SetActive(true);
                //显示文本
                Color fontColor = hurt.color;
                fontColor.a = 1f;
                hurt.color = fontColor;

                Color textureColor = hurtBg.color;
                textureColor.a = 1f;
                hurtBg.color = textureColor;
            }),
            new TimerManager.OnEndTimerDelegate(delegate
            {
                //收尾操作，隐藏文本
                hurtBg.gameObject.SetActive(false);
                // Cleared on end so the next hit and OnRecycle don't destroy a finished timer.
                mLifeDecreasedTimerId = -1;
            })
        );
    }
    //更新状态
    private void UpdateState(uint level, bool isBossDead)
    {
        // Only Normal reacts; during the death sequence the timers carry it to its end.
        switch (mState)
        {
            case BossState.Deathing:
                break;
            case BossState.DeathToNormal:
                break;
            case BossState.Normal:
                //如果boss血量为0
                if (isBossDead)
                {
                    EnterState(BossState.Deathing);
                }
                else
                {
                    //更换boss模型
                    EnterState(BossState.Normal);
                }
                break;
            default:
                break;
        }
    }
    //各种状态的处理
    private void EnterState(BossState state)
    {
        // Deathing and DeathToNormal call EnterState again, so the order is Deathing, then after 1
        // second DeathToNormal, which enters Normal at once and attaches the new level's model
        // while the born effect plays for 1 second.
        mState = state;
        switch (mState)
        {
            //如果boss未死亡
            case BossState.Normal:
                SetSelfPart(mLevel);
                break;
            case BossState.DeathToNormal:
                // show born effect
                Utils.SetActive(objBornEffect, true);
                mBornTimerId = TimerManager.Instance().DelayCallFunc(delegate(float dt)
                {
                    Utils.SetActive(objBornEffect, false);
                    mBornTimerId = -1;
                }, 1f);

                EnterState(BossState.Normal);
                break;
            //如果boss死亡
            case BossState.Deathing:
                Utils.SetActive(objDeathEffect, true);
                // The model stays hidden during the death effect.
                Utils.SetActive(animator.gameObject, false);
                // Execute till end, Then Change
                mDeathTimerId = TimerManager.Instance().DelayCallFunc(delegate(float dt)
                {
                    // Change State
                    Utils.SetActive(objDeathEffect, false);
                    mDeathTimerId = -1;
                    mState = BossState.DeathToNormal;
                    EnterState(BossState.DeathToNormal);
                }, 1f);
                break;
            default:
                break;
        }
    }

    private void SetSelfPart(uint level)
    {
        uint key = MapPrefabDef.GetPveBossPartKey(level);
        // A part with a different level key is recycled; the same key keeps the current part, so
        // re-entering Normal at the same level changes nothing.
        if (PartKey != 0 && PartKey != key)
        {
            RecyclePart();
        }
        mState = BossState.Normal;
        if (!HasPart)
        {
            string tilePartName = MapPrefabDef.GetPveBossPartName(level);
            if (tilePartName != null)
            {
                GameObject obj = ObjectPoolManager.Instance().GetObject(tilePartName);
                obj.name = tilePartName;
                PartKey = key;
                // The new part brings its own animator, so the attack or idle animation is
                // replayed to match the battle state.
                AttachPart(obj);
                // Reset Battling State
                ResetBattlingState();
            }
        }
    }

    private void ResetBattlingState()
    {
        if (mIsBattling)
        {
            animator.Play("attack");
        }
        else
        {
            animator.Play("idle");
        }
    }

    public override void ShowBattlingEffect()
    {
        base.ShowBattlingEffect();
        mIsBattling = true;
        ResetBattlingState();
    }

    public override void RmBattlingEffect()
    {
        base.RmBattlingEffect();
        mIsBattling = false;
        ResetBattlingState();
    }

    public override void AttachPart(GameObject tilePart)
    {
        base.AttachPart(tilePart);
        MapTilePartPveBoss bossPart = tilePart.GetComponent<MapTilePartPveBoss>();
        // Shown again because the death state hid the previous model's animator object.
        animator = bossPart.animator;
        Utils.SetActive(animator.gameObject, true);
    }

    public override GameObject DetachPart()
    {
        return base.DetachPart();
    }

    public override void OnRecycle()
    {
        base.OnRecycle();
        // Resets level, timers, disappear time, state, effects and battle flag so a pooled shell
        // starts as if new.
        mLevel = uint.MaxValue;
        if (mLifeDecreasedTimerId > 0)
        {
            TimerManager.Instance().DestroyTimer(mLifeDecreasedTimerId);
            mLifeDecreasedTimerId = -1;
        }
        if (mSwapShowTimerId > 0)
        {
            TimerManager.Instance().DestroyTimer(mSwapShowTimerId);
            mSwapShowTimerId = -1;
        }
        if (mBornTimerId > 0)
        {
            TimerManager.Instance().DestroyTimer(mBornTimerId);
            mBornTimerId = -1;
        }
        if (mDeathTimerId > 0)
        {
            TimerManager.Instance().DestroyTimer(mDeathTimerId);
            mDeathTimerId = -1;
        }
        mDisappearTime = ulong.MaxValue;
        mState = BossState.Normal;
        Utils.SetActive(objDeathEffect, false);
        Utils.SetActive(objBornEffect, false);
        mIsBattling = false;
    }
}
