/*
 * Toaster announcing a newly gained general. Init looks up the general's stats by name, starts
 * loading a Spine skeleton that is kept fully transparent, fills in the name label and quality
 * sprite, and puts child particle renderers at sorting order 6000. Show first runs the reveal: it
 * waits for the skeleton, plays both animators and a sound, and colours the skeleton from the
 * texture while the animation runs. It then hands over to the base Show. isEffectAniming covers
 * that span, so clicks are ignored until the reveal ends. OnDestroy unloads the skeleton prefab
 * only if the load callback recorded its name.
 */
using System;
using System.Collections;

using UnityEngine;
using GDSKit;

public class GainGeneralToaster : Toaster
{
    /// <summary>
    /// 界面控件
    /// </summary>
    // 名字王冠
    public GameObject bgGeneralName;
    // 名字
    public UILabel lblGeneralName;
    // 名字品质
    public UISprite sprGeneralQuality;
    // 英雄半身像
    public LoadTexture generalTexture;
    // 强光星星
    public GameObject flare;

    public Animator gnrAnimator;
    public Animator shadowAnimator;

    // 武将品质颜色提取器
    public GeneralColor generalColor;

    /// <summary>
    /// 骨骼动画
    /// </summary>
    public GameObject spineRoot;
    private GameObject spine;
    private string mLoadedSpineName = string.Empty;
	
	// 特效翻牌中，不接受点击事件
	protected bool isEffectAniming = false;

    // 武将信息
    public class GainGeneralToasterInfo : ToasterInfo
    {
        public string genrealName;
        public GainGeneralToasterInfo(string generalName)
        {
            toasterType = ToasterType.GainGeneral;
            blocked = true;
            genrealName = generalName;
        }
    }

    public override void Init(ToasterInfo toasterInfo)
    {
        base.Init(toasterInfo);

        // toasterInfo must be a GainGeneralToasterInfo; any other type makes the cast yield null
        // and this line throw.
        general_stats genStats = general_stats.GetInstance((toasterInfo as GainGeneralToasterInfo).genrealName);

        // The icon name is lowercased, so an icon "Abc" gives the prefab "Spine_abc".
        string prefabName = "Spine_" + genStats.general_icon.ToLower();
        Utils.AttachSpine(this, this.spineRoot.transform, prefabName, (obj) =>
        {
            this.spine = obj;
            // 先隐藏
            Utils.ModifySkeletonColor(spine, new Color(1, 1, 1, 0));
            // The name is recorded only once loading succeeds, so OnDestroy has nothing to unload
            // if it never did.
            this.mLoadedSpineName = prefabName;
        }
        , true, 6000, true);

        // 设置名字和武将品质
        lblGeneralName.text = DI18n.T("general." + genStats.general_name + ".name");
        lblGeneralName.color = generalColor.GetGeneralColor(genStats.general_quality);
        sprGeneralQuality.spriteName = "general_quality" + genStats.general_quality;

        // 默认隐藏
        gnrAnimator.gameObject.SetActive(false);
        shadowAnimator.gameObject.SetActive(false);

        if(genStats.general_quality >= 4)
        {
            App.GUIMgr.IsShouldPopComment();
        }

			// Uses the same sorting order, 6000, that was passed to AttachSpine above.
			ParticleSystemRenderer[] comps = this.GetComponentsInChildren<ParticleSystemRenderer>();
				foreach (ParticleSystemRenderer par in comps) {
						par.sortingOrder = 6000;
				}
    }

    public override IEnumerator Show(IEnumerator hideHdl, IEnumerator destroyHdl)
	{
        // Set before the reveal and cleared after it, so OnToaskerClick ignores clicks for exactly
        // this span.
        this.isEffectAniming = true;
        yield return this.PlayEffectAnimation();
        this.isEffectAniming = false;

		yield return base.Show(hideHdl, destroyHdl);
	}

    // 播放翻牌动画  
    protected IEnumerator PlayEffectAnimation()
    {
        // 等待骨骼加载完成
        while (this.spine == null)
        {
            // Waits for the AttachSpine callback in Init to set the skeleton.
            yield return null;
        }

        this.gnrAnimator.gameObject.SetActive(true);
        // The general animation starts at normalized time 0, its beginning, while the shadow
        // starts at 1, its end.
        gnrAnimator.Play("An_General", 0, 0);
        this.shadowAnimator.gameObject.SetActive(true);
        shadowAnimator.Play("An_General_guang", 0, 1);
        App.SoundMgr.Play("se_other_gain_general");
        // 显示骨骼动画
        while (gnrAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.999)
        {
            // Once the state has started, each frame copies the texture's current colour onto the
            // skeleton, replacing the transparent colour set in Init.
            if (gnrAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime > 0.001)
            {
                Utils.ModifySkeletonColor(this.spine, this.generalTexture.color);
            }
            yield return null;
        }

        // 显示文字信息
        this.lblGeneralName.gameObject.SetActive(true);
        this.sprGeneralQuality.gameObject.SetActive(true);
        this.bgGeneralName.SetActive(true);

        yield break;
    }

    void OnDestroy()
    {
        if (string.IsNullOrEmpty(this.mLoadedSpineName))
        {
            return;
        }
        App.ResMgr.Unload(this.mLoadedSpineName, typeof(GameObject));
    }

    public override void OnToaskerClick()
    {
        // 翻牌完成前，不接受点击
        if (!this.isEffectAniming)
        {
            // The flare is hidden before the base class handles the click.
            flare.SetActive(false);
            base.OnToaskerClick();
        }
    }
}
