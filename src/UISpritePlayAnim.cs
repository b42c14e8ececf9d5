/*
 * Flip-book animation that cycles a UISprite through a list of sprite names at a fixed frame rate.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISpritePlayAnim : MonoBehaviour
{
	public UISprite originSprite;
	public string originSpriteName;
	public int fps;
	public List<string> sprites;
	public float roundDelay;//播放一轮后需延迟的时间
	public float startDelay;//开始播放是需要延时的时间
	
	protected bool mActive = false;
	protected int mIndex = 0;
	private float mDelta = 0;

	#region Unity Event

	void Awake()
	{
		if (originSprite == null)
		{
			originSprite = GetComponent<UISprite>();
		}
		if (originSprite != null)
		{
			originSpriteName = originSprite.spriteName;
		}
		mIndex = 0;
		mDelta = 0;
	}

	void Update()
	{
        if(!mActive || fps <= 0 || originSprite == null)
        {
            return;
        }
		if (sprites == null || sprites.Count <= 0)
		{
			return;
		}
		// Example: fps 10 with 4 frames and roundDelay 0.5 shows each frame for about 0.1 s and
		// holds the last for about 0.6 s before looping.
		if (mDelta <= 0)
		{
			if (mIndex >= sprites.Count)
			{
				mIndex = 0;
			}

			originSprite.spriteName = sprites[mIndex];
			if (mIndex == sprites.Count - 1)
			{
				mDelta += roundDelay;
			}
			mIndex++;

			mDelta += 1f / fps;
		}
		else
		{
			// Counts down with RealTime.deltaTime rather than Time.deltaTime.
			mDelta -= RealTime.deltaTime;
		}
	}

	#endregion

	void Reset()
	{
		if (originSprite != null)
		{
			originSprite.spriteName = originSpriteName;
		}
		mIndex = 0;
		mDelta = 0;
	}

	/// <summary>
	/// Restarting first stops, which restores the original sprite and rewinds to frame 0;
	/// startDelay then delays the first frame.
	/// </summary>
	public void Play()
	{
		if (mActive)
		{
			Stop();
		}
		mActive = true;
		mDelta += startDelay;
	}
	
	public void Stop()
	{
		mActive = false;
		// Reset restores the sprite name captured in Awake.
		Reset();
	}
}
