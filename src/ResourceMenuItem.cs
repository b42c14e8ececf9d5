/*
 * Shows a resource amount as a number label and a fill bar whose color shifts from its starting
 * color toward red as it fills. It can snap to a new value or animate the change. Start records
 * the bar color and the rest position of a small jump sprite. SetData either sets the value at
 * once, or starts a GoKit tween that counts the label up or down from its current text while the
 * sprite bounces and fades. The running tween and its target and capacity are kept, so a repeated
 * call with the same values does not restart it.
 */
using UnityEngine;

public class ResourceMenuItem : MonoBehaviour
{
    public UISprite sprSource;
    public UILabel lblSource;
    public UIProgressBar pgbSource;
    public UISprite sprJump;

    public float valueScrollTime;
    public float beginTime;
    public float jumpOffsetYDec;
    public float jumpOffsetYInc;
    public float jumpTimes;
    public float jumpAlphaDec;
    public float jumpAlphaInc;
    public float jumpReturnPercent;
    public bool isPlayJumpDec = false;

    private Vector3 mOriJumpPos;
    private Color mOriPgbColor = Color.white;
    private GoTween mNumScrollTween;
    private ulong mCurTargetValue;
    private ulong mCurCapacityValue;

    void Start()
    {
        mOriPgbColor = pgbSource.foregroundWidget.color;
        mOriJumpPos = sprJump.transform.localPosition;
    }

    public void SetData(ulong realValue, ulong capacityValue, bool isNeedAni)
    {
        if (!isNeedAni)
        {
            if (mNumScrollTween != null)
            {
                Go.removeTween(mNumScrollTween);
                mNumScrollTween = null;
            }

            // Fill is the plain ratio: 30 of 120 gives 0.25, and the color sits a quarter of the
            // way to red.
            pgbSource.value = (float)realValue / capacityValue;
            pgbSource.foregroundWidget.color = Color.Lerp(mOriPgbColor, Color.red, pgbSource.value);
            lblSource.text = realValue.ToString();
        }
        else
        {
            // The animation starts from whatever number the label shows now, so the label text
            // must parse as an unsigned integer or ulong.Parse throws.
            ulong curValue = ulong.Parse(lblSource.text);
            if (mNumScrollTween != null)
            {
                // A running tween already heading to the same value and capacity is left alone;
                // any other target replaces it.
                if (mCurTargetValue == realValue && mCurCapacityValue == capacityValue)
                {
                    return;
                }
                else 
                {
                    if (mNumScrollTween != null)
                    {
                        Go.removeTween(mNumScrollTween);
                        mNumScrollTween = null;
                    }
                }
            }
            else if (curValue == realValue && mCurCapacityValue == capacityValue)
            {
                return;
            }
            
            mCurTargetValue = realValue;
            mCurCapacityValue = capacityValue;

            // The jump sprite is switched on only for increases; on a decrease with isPlayJumpDec
            // it is moved and faded but not activated here.
            bool isIncrease = curValue < realValue;
            if (isIncrease)
            {
                sprJump.gameObject.SetActive(true);
            }
            GoTweenConfig tweenCfg = new GoTweenConfig();
            FloatCallbackTweenProterty tweenProperty = new FloatCallbackTweenProterty(0.0f, 1.0f, (percent) => 
            {
                // Interpolation runs in float and the label shows the truncated value: from 100 to
                // 200 at percent 0.25 this gives 125.
                float calcValue = NGUIMath.Lerp(curValue, realValue, percent);
                ulong intCalcValue = (ulong)calcValue;
                lblSource.text = intCalcValue.ToString();
                pgbSource.value = calcValue / capacityValue;
                pgbSource.foregroundWidget.color = Color.Lerp(mOriPgbColor, Color.red, pgbSource.value);

                if (isIncrease || (!isIncrease && isPlayJumpDec))
                {
                    // Keeping only the fraction makes a sawtooth that repeats jumpTimes times:
                    // jumpTimes 3 at percent 0.5 gives 1.5, then 0.5.
                    float jumpPercent = percent * jumpTimes;
                    jumpPercent = jumpPercent - (int)jumpPercent;
                    sprJump.alpha = NGUIMath.Lerp(1.0f, isIncrease ? jumpAlphaInc : jumpAlphaDec, jumpPercent);
                    if (isIncrease)
                    {
                        // For increases the sawtooth is scaled and folded back above 1, so the
                        // sprite goes out and returns within one cycle: with jumpReturnPercent 2,
                        // 0.75 becomes 1.5 and then 0.5.
                        jumpPercent *= jumpReturnPercent;
                        if (jumpPercent >= 1.0f)
                        {
                            jumpPercent = 2.0f - jumpPercent;
                        }
                    }

                    Vector3 curJumpPos = Vector3.Lerp(mOriJumpPos, mOriJumpPos + new Vector3(0.0f, isIncrease ? jumpOffsetYInc : jumpOffsetYDec), isIncrease ? 1.0f - jumpPercent : jumpPercent);
                    sprJump.transform.localPosition = curJumpPos;
                }

                if (intCalcValue == realValue || pgbSource.value.Equals(1.0f))
                {
                    sprJump.gameObject.SetActive(false);
                }
            }, false);
            // On completion the label is set to the exact target, because the float interpolation
            // can truncate to just below it. Clearing the tween reference lets the next call start
            // fresh.
            tweenCfg.onCompleteHandler = (obj) =>
            {
                mNumScrollTween = null;
                lblSource.text = realValue.ToString();
                sprJump.gameObject.SetActive(false);
            };
            tweenCfg.addTweenProperty(tweenProperty);
            // Counting waits beginTime, then runs for valueScrollTime.
            tweenCfg.setDelay(beginTime);
            mNumScrollTween = Go.to(transform, valueScrollTime, tweenCfg);
        }
    }
}
