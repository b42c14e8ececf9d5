/*
 * Battle-entry transition. The two door halves slide to the centre, then a gear sprite spins while
 * the base class waits for the scene switch to finish. After that the black background is hidden
 * and the halves slide back to their starting positions. StartAnim drives this sequence. EndAnim,
 * which the base class calls when a matching SceneSwitchDone event arrives, stops the spin by
 * clearing isWaiting. Update turns the gear only while that flag is set. OpenDoorAnim returns the
 * halves to positions saved by CloseDoorAnim, so the two must run in that order.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 进入战斗的场景过渡
/// </summary>
public class EnterBattleSwitcher : SceneSwitcher
{
    public UISprite sprBlackBg;
    public UISprite sprGear;
    public UISprite sprLeftHalf;
    public UISprite sprRightHalf;

    float rotateSpeed;
    bool isWaiting;
    float angle;
    float lastUpdateTime;

    Vector3 leftHalfPosSaved;
    Vector3 rightHalfPosSaved;

    void Start()
    {
        lastUpdateTime = Time.time;
    }

    void OnDestroy()
    {
        Go.killAllTweensWithTarget(this.sprLeftHalf);
        Go.killAllTweensWithTarget(this.sprRightHalf);
    }

    void Update()
    {
        float curTime = Time.time;
        if (isWaiting)
        {
            // The speed grows by 60 each frame, not each second, and is capped at 1800 (30 * 60)
            // degrees per second; at 60 fps the cap is reached after 30 frames.
            this.rotateSpeed += 60;
            this.rotateSpeed = Mathf.Min(this.rotateSpeed, 30 * 60);
            // lastUpdateTime is refreshed on every frame, even when not waiting, so the first
            // spinning frame only adds one frame's worth of angle.
            this.angle += (curTime - this.lastUpdateTime) * this.rotateSpeed;

            this.sprGear.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, this.angle));
            
        }
        this.lastUpdateTime = curTime;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        // The base OnEvent compares SceneSwitchDone payloads against this value to decide whether
        // to end this switcher.
        this._switcherType = SceneSwitcherType.EnterBattleLoading;
        base.Init();
    }

    /// <summary>
    /// 开门
    /// </summary>
    public override IEnumerator StartAnim()
    {
        yield return this.CloseDoorAnim();
        // The gear starts spinning only once the doors have closed; base.StartAnim then blocks
        // until EndAnim clears _switching.
        this.isWaiting = true;
        yield return base.StartAnim();
        yield return this.OpenDoorAnim();
    }

    /// <summary>
    /// 结束等待
    /// </summary>
    public override void EndAnim()
    {
        base.EndAnim();
        isWaiting = false;
    }

    private IEnumerator CloseDoorAnim()
    {
        // The current positions are saved before tweening to zero so that OpenDoorAnim can restore
        // them.
        this.leftHalfPosSaved = this.sprLeftHalf.transform.localPosition;
        this.rightHalfPosSaved = this.sprRightHalf.transform.localPosition;

        var tween1 = Go.to(this.sprLeftHalf.transform, 0.4f, new GoTweenConfig()
            .localPosition(Vector3.zero)
            .setEaseType(GoEaseType.CubicInOut)
		);
        var tween2 = Go.to(this.sprRightHalf.transform, 0.4f, new GoTweenConfig()
            .localPosition(Vector3.zero)
            .setEaseType(GoEaseType.CubicInOut)
		);

        tween1.play();
        tween2.play();
        // Both tweens are already playing; MultiTask waits until both have completed before the
        // coroutine continues.
        MultiTask task = new MultiTask();
        task.AddSubTask(tween1.waitForCompletion());
        task.AddSubTask(tween2.waitForCompletion());
        yield return task.Exec();
    }

    private IEnumerator OpenDoorAnim()
    {
        // The background is hidden before the doors open, so the scene behind shows through as the
        // halves move apart.
        this.sprBlackBg.enabled = false;

        var tween1 = Go.to(this.sprLeftHalf.transform, 0.4f, new GoTweenConfig()
            .localPosition(this.leftHalfPosSaved)
            .setEaseType(GoEaseType.CubicIn)
		);
        var tween2 = Go.to(this.sprRightHalf.transform, 0.4f, new GoTweenConfig()
            .localPosition(this.rightHalfPosSaved)
            .setEaseType(GoEaseType.CubicIn)
		);

        tween1.play();
        tween2.play();
        MultiTask task = new MultiTask();
        task.AddSubTask(tween1.waitForCompletion());
        task.AddSubTask(tween2.waitForCompletion());
        yield return task.Exec();
    }
}
