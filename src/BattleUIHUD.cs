/*
 * Floating combat text. AddHUD takes a pooled label, fills it with a negated number or a message
 * and colours it from FontColors. Update then animates every live label each frame from its spawn
 * time, and returns it to its pool once it outlives the curves. Plain numbers use mUsedList and
 * mFreeList and are stacked so newer ones push older ones up. Critical numbers and messages use
 * the separate label lists, are not stacked, and may sit under numParent or fontParent. Pooled
 * labels are only deactivated here, never destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BattleUIHUD : MonoBehaviour
{
	/// <summary>
	/// One pooled label plus its spawn time; movementStart delays the offset and alpha curves by
	/// stay seconds after spawn.
	/// </summary>
	protected class HUDDatas
	{
		public float time;
		public float stay;
		public float offset;
		public float movementStart
		{
			get
			{
				return time + stay;
			}
		}
		public UILabel label;
	}

	public UILabel lblTemp;

	[Tooltip("0=hpRed 1=hpBlue 2=hpGreen 3=bonusTop 4=bonusBottom 5=missTop 6=missBottom")]
	public Color[] FontColors;

	[Tooltip("0=hpSize 1=bonusHpSize 2=FontSize")]
	public int[] FontSize;

	public Transform numParent;

	public Transform fontParent;

	/// <summary>
	/// With the default keys a plain number rises 40 units over 3 s, fades out between 1 s and 3 s,
	/// and scales in over the first 0.25 s.
	/// </summary>
	public AnimationCurve offsetCurve = new AnimationCurve(new Keyframe[]
	{
		new Keyframe(0f, 0f),
		new Keyframe(3f, 40f)
	});

	public AnimationCurve alphaCurve = new AnimationCurve(new Keyframe[]
	{
		new Keyframe(1f, 1f),
		new Keyframe(3f, 0f)
	});

	public AnimationCurve scaleCurve = new AnimationCurve(new Keyframe[]
	{
		new Keyframe(0f, 0f),
		new Keyframe(0.25f, 1f)
	});

	public AnimationCurve fontScaleCurve = new AnimationCurve(new Keyframe[]
	{
		new Keyframe(0f, 0f),
		new Keyframe(0.25f, 1f)
	});

	public AnimationCurve fontAlphaCurve = new AnimationCurve(new Keyframe[]
	{
		new Keyframe(0f, 0f),
		new Keyframe(0.25f, 1f)
	});

	/// <summary>
	/// Active and pooled plain-number entries; GetHUD and DeleteHUD move entries between these two
	/// lists.
	/// </summary>
	private List<BattleUIHUD.HUDDatas> mUsedList = new List<BattleUIHUD.HUDDatas>();

	private List<BattleUIHUD.HUDDatas> mFreeList = new List<BattleUIHUD.HUDDatas>();

	/// <summary>
	/// The same pooling for critical numbers and text messages, which Update does not stack.
	/// </summary>
	private List<BattleUIHUD.HUDDatas> mLabelUsedList = new List<BattleUIHUD.HUDDatas>();

	private List<BattleUIHUD.HUDDatas> mLabelFreeList = new List<BattleUIHUD.HUDDatas>();

	private int counter;

	/// <summary>
	/// Key arrays cached on the first Update; only the last key time of the first three is read, to
	/// find the lifetime.
	/// </summary>
	private UnityEngine.Keyframe[] mOffsets;

	private UnityEngine.Keyframe[] mAlphas;

	private UnityEngine.Keyframe[] mScales;

	private UnityEngine.Keyframe[] mFontScale;

	private UnityEngine.Keyframe[] mFontAlpha;

	/// <summary>
	/// Reuses the last free entry after resetting its text, transform and colour, or else
	/// instantiates a label from lblTemp under numParent. Either way the entry's clock restarts and
	/// it is appended, so the newest entry is always last in mUsedList.
	/// </summary>
	private BattleUIHUD.HUDDatas GetHUD()
	{
		if (this.mFreeList.Count > 0)
		{
			BattleUIHUD.HUDDatas hUDDatas = this.mFreeList[this.mFreeList.Count - 1];
			this.mFreeList.RemoveAt(this.mFreeList.Count - 1);
			hUDDatas.time = Time.realtimeSinceStartup;
			hUDDatas.label.text = string.Empty;
			hUDDatas.label.gameObject.SetActive(true);
			hUDDatas.label.transform.Reset();
			hUDDatas.label.color = Color.white;
			this.mUsedList.Add(hUDDatas);
			return hUDDatas;
		}
		BattleUIHUD.HUDDatas hUDDatas2 = new BattleUIHUD.HUDDatas();
		hUDDatas2.time = Time.realtimeSinceStartup;
		UILabel uILabel = UnityEngine.Object.Instantiate<UILabel>(this.lblTemp);
		uILabel.gameObject.SetActive(true);
		uILabel.transform.SetParent(this.numParent);
		uILabel.transform.Reset();
		hUDDatas2.label = uILabel;
		hUDDatas2.label.name = this.mUsedList.Count.ToString();
		this.mUsedList.Add(hUDDatas2);
		return hUDDatas2;
	}

	/// <summary>
	/// Hides the label and parks it in the free list; the entry passed in should be one currently
	/// in mUsedList.
	/// </summary>
	private void DeleteHUD(BattleUIHUD.HUDDatas hud)
	{
		this.mUsedList.Remove(hud);
		this.mFreeList.Add(hud);
		hud.label.gameObject.SetActive(false);
	}

	/// <summary>
	/// Like GetHUD but for the unstacked lists, and a reused label is reparented, because these
	/// entries can serve either numParent or fontParent.
	/// </summary>
	private BattleUIHUD.HUDDatas GetHUD_NoOffset(Transform parent)
	{
		if (this.mLabelFreeList.Count > 0)
		{
			BattleUIHUD.HUDDatas hUDDatas = this.mLabelFreeList[this.mLabelFreeList.Count - 1];
			this.mLabelFreeList.RemoveAt(this.mLabelFreeList.Count - 1);
			hUDDatas.time = Time.realtimeSinceStartup;
			hUDDatas.label.text = string.Empty;
			hUDDatas.label.gameObject.SetActive(true);
			hUDDatas.label.transform.SetParent(parent);
			hUDDatas.label.transform.Reset();
			hUDDatas.label.color = Color.white;
			this.mLabelUsedList.Add(hUDDatas);
			return hUDDatas;
		}
		BattleUIHUD.HUDDatas hUDDatas2 = new BattleUIHUD.HUDDatas();
		hUDDatas2.time = Time.realtimeSinceStartup;
		UILabel uILabel = UnityEngine.Object.Instantiate<UILabel>(this.lblTemp);
		uILabel.gameObject.SetActive(true);
		uILabel.transform.SetParent(parent);
		uILabel.transform.Reset();
		hUDDatas2.label = uILabel;
		hUDDatas2.label.name = this.mLabelUsedList.Count.ToString();
		this.mLabelUsedList.Add(hUDDatas2);
		return hUDDatas2;
	}

	private void DeleteHUD_NoOffset(BattleUIHUD.HUDDatas hud)
	{
		this.mLabelUsedList.Remove(hud);
		this.mLabelFreeList.Add(hud);
		hud.label.gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows -num, so a value of 250 reads "-250". Crits get the gradient pair and size
	/// FontSize[1]. Other numbers get a solid colour by matching hpColor against the BattleConfig
	/// colours, and keep their reset colour when none matches.
	/// </summary>
	public void AddHUD(int num, Color hpColor, bool isCrit = false)
	{
		int num2 = -num;
		BattleUIHUD.HUDDatas hUD;
		if (isCrit)
		{
			hUD = this.GetHUD_NoOffset(this.numParent);
			hUD.label.applyGradient = true;
			hUD.label.gradientTop = this.FontColors[3];
			hUD.label.gradientBottom = this.FontColors[4];
		}
		else
		{
			hUD = this.GetHUD();
			hUD.label.applyGradient = false;
			if (hpColor == BattleV3.BattleConfig.UI_COLOR_RED)
			{
				hUD.label.color = this.FontColors[0];
			}
			else if (hpColor == BattleV3.BattleConfig.UI_COLOR_BLUE)
			{
				hUD.label.color = this.FontColors[1];
			}
			else if (hpColor == BattleV3.BattleConfig.UI_COLOR_ORANG)
			{
				hUD.label.color = this.FontColors[1];
			}
			else if (hpColor == BattleV3.BattleConfig.UI_COLOR_GERRN)
			{
				hUD.label.color = this.FontColors[2];
			}
		}
		hUD.label.text = num2.ToString();
		hUD.label.fontSize = ((!isCrit) ? this.FontSize[0] : this.FontSize[1]);
	}

	/// <summary>
	/// Text popup under fontParent, always gradient-coloured: crits use entries 3 and 4, others use
	/// 5 and 6, all at FontSize[2].
	/// </summary>
	public void AddHUD(string msg, bool isCrit)
	{
		BattleUIHUD.HUDDatas hUD_NoOffset = this.GetHUD_NoOffset(this.fontParent);
		hUD_NoOffset.label.applyGradient = true;
		hUD_NoOffset.label.text = msg;
		if (isCrit)
		{
			hUD_NoOffset.label.gradientTop = this.FontColors[3];
			hUD_NoOffset.label.gradientBottom = this.FontColors[4];
		}
		else
		{
			hUD_NoOffset.label.gradientTop = this.FontColors[5];
			hUD_NoOffset.label.gradientBottom = this.FontColors[6];
		}
		hUD_NoOffset.label.fontSize = this.FontSize[2];
	}

	private void Update()
	{
		float realtimeSinceStartup = RealTime.time;
		if (this.mOffsets == null)
		{
			this.mOffsets = this.offsetCurve.keys;
			this.mAlphas = this.alphaCurve.keys;
			this.mScales = this.scaleCurve.keys;
			this.mFontScale = this.fontScaleCurve.keys;
			this.mFontAlpha = this.fontAlphaCurve.keys;
		}
		// The lifetime is the latest end time of the offset, alpha and scale curves, so with the
		// defaults it is max(3, 3, 0.25) = 3 s; unstacked labels reuse the same limit.
		float num = this.mOffsets[this.mOffsets.Length - 1].time;
		float num2 = this.mAlphas[this.mAlphas.Length - 1].time;
		float num3 = this.mScales[this.mScales.Length - 1].time;
		float num4 = Mathf.Max(num3, Mathf.Max(num, num2));
		float num5 = 0f;
		// Walks backwards so that DeleteHUD can remove the current entry without skipping the next
		// one.
		for (int i = this.mUsedList.Count; i > 0; i--)
		{
			BattleUIHUD.HUDDatas hUDDatas = this.mUsedList[i - 1];
			float time = realtimeSinceStartup - hUDDatas.movementStart;
			hUDDatas.offset = this.offsetCurve.Evaluate(time);
			hUDDatas.label.alpha = this.alphaCurve.Evaluate(time);
			float num6 = this.scaleCurve.Evaluate(realtimeSinceStartup - hUDDatas.time);
			// Keeps the transform from ever getting a zero scale.
			if (num6 < 0.001f)
			{
				num6 = 0.001f;
			}
			hUDDatas.label.cachedTransform.localScale = new Vector3(num6, num6, num6);
			if (time > num4)
			{
				this.DeleteHUD(hUDDatas);
			}
			else
			{
				hUDDatas.label.enabled = true;
			}
		}
		// Stacks from newest to oldest, placing each label at its own offset or just above the one
		// before, whichever is higher. For example, the newest label with offset 0, scale 1 and
		// size 30 goes to y 0 and the running height becomes 30. The next label, with offset 20,
		// then goes to y 30 and the height becomes 60.
		for (int i = this.mUsedList.Count; i > 0; i--)
		{
			BattleUIHUD.HUDDatas hUDDatas = this.mUsedList[i - 1];
			num5 = Mathf.Max(num5, hUDDatas.offset);
			hUDDatas.label.cachedTransform.localPosition = new Vector3(0f, num5, 0f);
			num5 += Mathf.Round((float)hUDDatas.label.cachedTransform.localScale.y * (float)hUDDatas.label.fontSize);
		}
		// Unstacked labels only fade and scale with the font curves; they stay where the reset
		// transform left them.
		for (int i = this.mLabelUsedList.Count; i > 0; i--)
		{
			BattleUIHUD.HUDDatas hUDDatas = this.mLabelUsedList[i - 1];
			float time = realtimeSinceStartup - hUDDatas.movementStart;
			hUDDatas.label.alpha = this.fontAlphaCurve.Evaluate(time);
			float num7 = this.fontScaleCurve.Evaluate(realtimeSinceStartup - hUDDatas.time);
			if (num7 < 0.001f)
			{
				num7 = 0.001f;
			}
			hUDDatas.label.cachedTransform.localScale = new Vector3(num7, num7, num7);
			if (time > num4)
			{
				this.DeleteHUD_NoOffset(hUDDatas);
			}
			else
			{
				hUDDatas.label.enabled = true;
			}
		}
	}
}
