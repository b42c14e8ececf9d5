using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// An experience bar that counts up through levels: given the start level, the experience held at
/// it and the experience each level needs, SetExp takes the experience gained since and shows the
/// experience into the reached level against what that level needs. DeltaLevel is the number of
/// levels gained.
/// </summary>
public class UIExpProgressBarAcc : UIProgressBar
{
    int mOriginLevel;
    int mOriginExp;
    List<int> mExpList = new List<int>();

    int mLevel;
    int mRemainExp;

    public int DeltaLevel
    {
        get { return mLevel - mOriginLevel; }
    }

    public int RemainExp
    {
        get { return mRemainExp; }
    }

    /// <summary>
    /// What the reached level needs; past the end of the list the last entry holds.
    /// </summary>
    public int MaxExp
    {
        get { return mExpList[Mathf.Clamp(mLevel, 0, mExpList.Count - 1)]; }
    }

    public void Init(int level, int exp, List<int> expList)
    {
        mOriginLevel = level;
        mOriginExp = exp;
        mExpList = expList;
        SetExp(0, false);
    }

    /// <summary>
    /// gainedExp may be below zero, which takes levels away again, down to the start level.
    /// </summary>
    public void SetExp(int gainedExp, bool animate)
    {
        mLevel = mOriginLevel;
        mRemainExp = mOriginExp + gainedExp;
        while (mRemainExp >= MaxExp && mLevel < mExpList.Count - 1)
        {
            mRemainExp -= MaxExp;
            ++mLevel;
        }
        while (mRemainExp < 0 && mLevel > mOriginLevel)
        {
            --mLevel;
            mRemainExp += MaxExp;
        }
        mRemainExp = Mathf.Clamp(mRemainExp, 0, MaxExp);
        float target = MaxExp > 0 ? (float)mRemainExp / MaxExp : 1f;
        StopCoroutine(mAnim);
        if (animate && gameObject.activeInHierarchy)
        {
            mAnim = StartCoroutine(AnimateTo(target));
        }
        else
        {
            value = target;
        }
    }

    public float animDuration = 0.3f;
    Coroutine mAnim;

    IEnumerator AnimateTo(float target)
    {
        float from = value;
        for (float t = 0f; t < animDuration; t += Time.deltaTime)
        {
            value = Mathf.Lerp(from, target, t / animDuration);
            yield return null;
        }
        value = target;
    }
}
