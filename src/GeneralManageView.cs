/*
 * Drives the general management screen. Init sets the tab labels, shows or hides the enhance,
 * skill and equipment tabs according to function unlocks, and instantiates the info, skills, combo
 * and equipment panels under their anchors. Tab toggles call OnToggleValueChanged, which runs the
 * skill or combo handler, freezes or restores the spine figure, and ends the one-time tab
 * highlight started by ShowFirstShowEffect. The upgrade hints read the current general through
 * generalInfo at the moment they are evaluated. Star rows and the level-up, evolve, enhance and
 * reborn effects play on request, and OnDisable switches them all off again.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GeneralManageView : GUIView
{

	/// <summary>
	/// Number of star objects that get recoloured; a count above this is shown by switching the
	/// first stars to the upgraded sprite instead of adding more stars.
	/// </summary>
	private const int maxStarObjs = 5;
	private const string starNormal = "general_star1"; 
	private const string starGood = "general_star2";

	public GeneralItemGrid generalGrid;
	public UILabel lblGeneralName;
	public UILabel lblGeneralLevel;
	public LoadTexture texGeneral;
	public UISprite sprGeneralQuality;
	public UISprite sprGeneralScore; //战力
	public Action enterSkillHandler;
	public GameObject levelUpEffectTemplate;
	public GameObject evolveEffectTemplate;
	public GameObject evolveEffectNormlTemplate;
	public GameObject evoleEffectGoodTemplate;
	public GameObject enhanceEffectTemplate;
	public GameObject rebornEffectTemplate;
	public GameObject generalDisplay;
	public GameObject spineRoot;
	public UIGrid starGrid;
	public UISprite recTroop;
	public UILabel lblNoGenerals;
	public UILabel lblNoGeneralContent;
	public GameObject gnrMgrSwapButtons;
	public UIButton btnShare;
	public UIToggle tglCombo;
	public UIToggle tglInfo;
	public UIToggle tglSkill;
	public UIToggle tglEquipment;
	public UIToggle tglEnhance;
	public float scaleEffectTime;
	
	public UpgradeHintFlag levelUpHint;
	public UpgradeHintFlag enhanceHint;
	public UpgradeHintFlag skillHint;
	public UpgradeHintFlag equipmentHint;
	
	/// <summary>
	/// Id of the single timer that ends every first-show highlight. int.MinValue means no timer is
	/// pending, and both ShowFirstShowEffect and DestroyFirstShowEffectTimer test for that value.
	/// </summary>
	private int mFirstShowEffectTimerId = int.MinValue;

	public GameObject generalInfoAnchor;
	public GameObject generalEnhancementAnchor;
	public GameObject generalSkillsAnchor;
	public GameObject generalEquipmentAnchor;
	public GameObject generalComboAnchor;
	public GeneralInfo generalInfo;
	public GeneralEnhancement generalEnhancement;
	public GeneralSkills generalSkills;
	public GeneralEquipment generalEquipment;
	public GeneralCombo generalStatus;
	public GameObject generalSkillsTemplate;
	public GameObject generalEnhancementTemplate;
	public GameObject generalInfoTemplate;
	public GameObject generalStatusTemplate;
	public GameObject generalEquipmentTemplate;
	[HideInInspector]
	public Color[] qualityColors;
	[HideInInspector]
	public SkeletonAnimation spineAnimation;
	
	/// <summary>
	/// Tweens started by ShowFirstShowEffect, kept index-aligned with mEffectFromColor so
	/// StopFirstShowEffect can restore each sprite's starting colour. Both lists are null while no
	/// highlight is running.
	/// </summary>
	private List<TweenColor> mEffectList;                   //第一次显示来回呼吸
	private List<Color> mEffectFromColor;

	private bool isAnimReposition;
	private Transform animStarTran;
	
	/// <summary>
	/// RGB multipliers for the spine skeleton: the first gives full colour, and the second dims the
	/// frozen figure on the equipment tab.
	/// </summary>
	private static float generalNormalColor = 1f;
	private static float generalStaticColor = 0.5647059f;
	
	// Use this for initialization
	public void Init ()
	{
		lblNoGenerals.text = DI18n.T("dialog.general.no.general");
		lblNoGeneralContent.text = DI18n.T("dialog.general.no.select.general");
		UIEventListener.Get(btnShare.gameObject).onClick = OnBtnShareClicked;
		InitSwapButtons();
		// The hint lambdas set up in InitSwapButtons read the generalInfo field when they are
		// evaluated, not when they are created, so they see the panel created here.
		LoadGeneralInfos();
		LoadGeneralSkills();
        LoadGeneralStatus();
        LoadGeneralEquipment();
		// Copies the quality colour table from the grid's item template, so this view uses the
		// same colours as the list items.
		qualityColors = generalGrid.itemTemplate.GetComponent<GeneralItem>().qualityColor;
	}

	public void InitSwapButtons()
	{
		InitStaticLabels();
		
		bool enhanceUnlocked = GameUtils.IsFuncUnlocked("general_enhance");
		bool skillUnlocked = GameUtils.IsFuncUnlocked("general_skill");
		bool equipmentUnlocked = GameUtils.IsFuncUnlocked("equipment");
		
		tglEnhance.gameObject.SetActive(enhanceUnlocked);
		// The player config key is written before the highlight starts. Each tab's first-show
		// highlight therefore plays only while that key is still empty, which is the first time
		// the view is built with the function unlocked.
		if (enhanceUnlocked && string.IsNullOrEmpty(GameUtils.GetPlayerConfig("GeneralViewShowEffectEnhance", string.Empty)))
		{
			GameUtils.WritePlayerConfig("GeneralViewShowEffectEnhance", "true");
			ShowFirstShowEffect(tglEnhance);
		}
		enhanceHint.gameObject.SetActive(enhanceUnlocked);
		// Each hint predicate returns false until generalInfo holds a general with an id.
		enhanceHint.hdlActive = () =>
		{
			if (generalInfo != null && generalInfo.generalVO != null && generalInfo.generalVO.id != null)
			{
				return UpgradeHintFunc.CanGeneralEnhanceOrEnvolve(generalInfo.generalVO.id);
			}
			return false;
		};
		
		tglSkill.gameObject.SetActive(skillUnlocked);
		if (skillUnlocked && string.IsNullOrEmpty(GameUtils.GetPlayerConfig("GeneralViewShowEffectSkill", string.Empty)))
		{
			GameUtils.WritePlayerConfig("GeneralViewShowEffectSkill", "true");
			ShowFirstShowEffect(tglSkill);
		}
		skillHint.gameObject.SetActive(skillUnlocked);
		skillHint.hdlActive = () =>
		{
			if (generalInfo != null && generalInfo.generalVO != null && generalInfo.generalVO.id != null)
			{
				return UpgradeHintFunc.CanGenralSkillLevelUp(generalInfo.generalVO.id);
			}
			return false;
		};
		// levelUpHint has no unlock check here, unlike the enhance, skill and equipment hints.
		levelUpHint.hdlActive = () =>
		{
			if (generalInfo != null && generalInfo.generalVO != null && generalInfo.generalVO.id != null)
			{
				return UpgradeHintFunc.CanGeneralLevelUp(generalInfo.generalVO.id);
			}
			return false;
		};
		
		tglEquipment.gameObject.SetActive(equipmentUnlocked);
		if (equipmentUnlocked && string.IsNullOrEmpty(GameUtils.GetPlayerConfig("GeneralViewShowEffectEquipment", string.Empty)))
		{
			GameUtils.WritePlayerConfig("GeneralViewShowEffectEquipment", "true");
			ShowFirstShowEffect(tglEquipment);
		}
		equipmentHint.gameObject.SetActive(equipmentUnlocked);
		equipmentHint.hdlActive = () =>
		{
			if (generalInfo != null && generalInfo.generalVO != null && generalInfo.generalVO.id != null)
			{
				return UpgradeHintFunc.IsHasEquipmentCanWear(generalInfo.generalVO.id);
			}
			return false;
		};
	}
	
	private void ShowFirstShowEffect(UIToggle tol)
	{
		// Only the first call starts the timer. Tabs highlighted before it fires share it and are
		// stopped together.
		if (mFirstShowEffectTimerId == int.MinValue)
		{
			mFirstShowEffectTimerId = TimerManager.Instance().DelayCallFunc(dt=> 
			{
				StopFirstShowEffect();
			}, scaleEffectTime); 
		}
		
		if (mEffectList == null)
		{
			mEffectList = new List<TweenColor>();
			mEffectFromColor = new List<Color>();
		}
		
		// Expects each toggle to have a TweenColor child that carries a UISprite. The sprite's
		// current colour is saved before Play so it can be restored later.
		TweenColor effect = tol.GetComponentInChildren<TweenColor>();
		UISprite sprite = effect.GetComponent<UISprite>();
		mEffectFromColor.Add(sprite.color);
		effect.Play();
		mEffectList.Add(effect);
	}
	
	private void StopFirstShowEffect()
	{
		// Restores each saved colour and disables each tween. Nulling both lists lets the next
		// ShowFirstShowEffect start fresh. With no highlight running, a call only clears a pending
		// timer.
		if (mEffectList != null)
		{
			for (int i = 0; i < mEffectList.Count; ++i)
			{
				UISprite sprite = mEffectList[i].GetComponent<UISprite>();
				sprite.color = mEffectFromColor[i];
				mEffectList[i].enabled = false;
			}
			
			mEffectList = null;
			mEffectFromColor = null;
		}
		
		DestroyFirstShowEffectTimer();
	}
	
	private void DestroyFirstShowEffectTimer()
	{
		// Destroys the timer only if one is pending, then resets the id so a later
		// ShowFirstShowEffect can start a new timer.
		if (mFirstShowEffectTimerId != int.MinValue)
		{
			TimerManager.Instance().DestroyTimer(mFirstShowEffectTimerId);
			mFirstShowEffectTimerId = int.MinValue;
		}
	}
	
	private void InitStaticLabels()
	{
		// Every UILabel under each toggle, at any depth, receives the same localized text.
		var listLabels = tglInfo.GetComponentsInChildren<UILabel>();
		foreach (var one in listLabels)
		{
			one.text = DI18n.T("button.upgrade");
		}
		listLabels = tglEnhance.GetComponentsInChildren<UILabel>();
		foreach (var one in listLabels)
		{
			one.text = DI18n.T("button.increase_star");
		}
		listLabels = tglSkill.GetComponentsInChildren<UILabel>();
		foreach (var one in listLabels)
		{
			one.text = DI18n.T("button.skill");
		}
		listLabels = tglEquipment.GetComponentsInChildren<UILabel>();
		foreach (var one in listLabels)
		{
			one.text = DI18n.T("button.equipment");
		}
		listLabels = tglCombo.GetComponentsInChildren<UILabel>();
		foreach (var one in listLabels)
		{
			one.text = DI18n.T("button.status");
		}
	}

	public void LoadGeneralStatus()
	{
		// Each panel is instantiated under its anchor at local y -5000, and its component is
		// cached in the matching field.
		GameObject GeneralStatus = Utils.AddPrefab(generalStatusTemplate, generalComboAnchor, new Vector3(0, -5000, 0));
		generalStatus = GeneralStatus.GetComponent<GeneralCombo>();
	}

	public void LoadGeneralEquipment()
	{
		GameObject GeneralEquipment = Utils.AddPrefab(generalEquipmentTemplate, generalEquipmentAnchor, new Vector3(0, -5000, 0));
		generalEquipment = GeneralEquipment.GetComponent<GeneralEquipment>();
	}

	public void LoadGeneralEnhancement(Action callback)
	{
		// Unlike the other loaders, this one is public, is not called from Init, and calls
		// callback synchronously once generalEnhancement is set.
		GameObject GeneralEnhancement = Utils.AddPrefab(generalEnhancementTemplate, generalEnhancementAnchor, new Vector3(0, -5000, 0));
		generalEnhancement = GeneralEnhancement.GetComponent<GeneralEnhancement>();
		callback();
	}

	private void LoadGeneralInfos()
	{
		GameObject GeneralInfos = Utils.AddPrefab(generalInfoTemplate, generalInfoAnchor, new Vector3(0, -5000, 0));
		generalInfo = GeneralInfos.GetComponent<GeneralInfo>();
	}

	private void LoadGeneralSkills()
	{
		GameObject GeneralSkills = Utils.AddPrefab(generalSkillsTemplate, generalSkillsAnchor, new Vector3(0, -5000, 0));
		generalSkills = GeneralSkills.GetComponent<GeneralSkills>();
	}

    public Action UpdateCombHandle;

	public void OnToggleValueChanged()  //相当于OnToggleTabChange,改变tab的显示
	{
		// Skill takes priority: when the skill toggle is on, the combo branch is skipped even if
		// tglCombo is also on. The combo anchor is activated before UpdateCombHandle runs, so the
		// panel is active when it receives data.
		if(tglSkill.value && enterSkillHandler != null)
        {
			enterSkillHandler();
		}
		else if (tglCombo.value && UpdateCombHandle != null)
        {
            generalComboAnchor.SetActive(true);
            UpdateCombHandle();
        }
		// Runs on every tab change. Leaving the equipment tab unfreezes the figure, and any change
		// ends the first-show highlight early.
		SetGeneralAnimationState();

		StopFirstShowEffect();
	}

	public void SetGeneralAnimationState()
	{
		// Does nothing until spineAnimation has been assigned.
		if(spineAnimation != null)
		{
			if(tglEquipment.value)
			{
				// timeScale 0 pauses the animation in place. Applying the same multiplier to R, G
				// and B darkens the figure without shifting its hue.
				spineAnimation.timeScale = 0;
				spineAnimation.skeleton.R = generalStaticColor;
				spineAnimation.skeleton.G = generalStaticColor;
				spineAnimation.skeleton.B = generalStaticColor;
			}
			else
			{
				spineAnimation.timeScale = 1;
				spineAnimation.skeleton.R = generalNormalColor;
				spineAnimation.skeleton.G = generalNormalColor;
				spineAnimation.skeleton.B = generalNormalColor;
			}
		}
	}
	
	public void PlayLevelUpEffect()
	{
		// Deactivating before activating restarts the effect object, even if it is still showing
		// from the previous call.
		levelUpEffectTemplate.SetActive(false);
		levelUpEffectTemplate.SetActive(true);
	}

	public void PlayEvolveEffect(int evoleTimes = 0)
	{
        // More than 5 evolutions plays the upgraded effect, and 5 or fewer plays the normal one;
        // for example, 6 shows evoleEffectGoodTemplate and 5 shows evolveEffectNormlTemplate. Both
        // branches switch the other effect off, so only one shows.
        if (evoleTimes > 5)
        {
            evoleEffectGoodTemplate.SetActive(false);
            evoleEffectGoodTemplate.SetActive(true);
            evolveEffectNormlTemplate.SetActive(false);
        }
        else
        {
            evoleEffectGoodTemplate.SetActive(false);
            evolveEffectNormlTemplate.SetActive(false);
            evolveEffectNormlTemplate.SetActive(true);
        }
	}

	public void PlayEnhanceEffect()
	{
		enhanceEffectTemplate.SetActive(false);
		enhanceEffectTemplate.SetActive(true);
	}
	
	public void PlayRebornEffect()
	{
		rebornEffectTemplate.SetActive(false);
		rebornEffectTemplate.SetActive(true);
	}

	void OnDisable()
	{
		// Hiding every effect and star animation here keeps them from reappearing mid-play when
		// the view is next enabled.
		levelUpEffectTemplate.SetActive(false);
		evolveEffectTemplate.SetActive(false);
		rebornEffectTemplate.SetActive(false);
		enhanceEffectTemplate.SetActive(false);
		evolveEffectNormlTemplate.SetActive(false);
		evoleEffectGoodTemplate.SetActive(false);
		//更新星星状态
		for(int i = 0; i < starGrid.transform.childCount; i ++)
		{
			ResetEffect(starGrid.transform.GetChild(i));
		}
	}
	
	void OnDestroy()
	{
		// Destroys a pending first-show timer so it cannot call back into a destroyed view.
		DestroyFirstShowEffectTimer();
	}

	/// <summary>
	/// Shows count stars from the star grid's children. With count up to 5, the first count
	/// children are shown with the normal sprite, so 3 gives three normal stars. Above 5, the first
	/// five are all shown and count - 5 of them use the upgraded sprite: 7 gives two upgraded and
	/// three normal. The grid needs at least five children when count exceeds five, and at least
	/// count children otherwise.
	/// </summary>
	public void ShowStars(int count, bool showNewStarAnim = false)
	{
		List<Transform> lstGmArr = new List<Transform>();
		for(int i = 0; i < starGrid.transform.childCount; i ++)
		{
			lstGmArr.Add(starGrid.transform.GetChild(i));
		}
		for(int i = 1; i <= lstGmArr.Count; i ++)
		{
			lstGmArr[i-1].gameObject.SetActive(i <= count);
		}
		if(count > maxStarObjs)
		{
			int actualTurn = (count - maxStarObjs);
			for(int j = 0; j < maxStarObjs; j++)
			{
				UISprite sp = lstGmArr[j].GetComponent<UISprite>();
				if(j < actualTurn)
				{
					sp.spriteName = starGood;
				}
				else
				{
					sp.spriteName = starNormal;
				}
			}
		}
		else
		{
			for(int j = 0; j < count; j++)
			{
				UISprite sp = lstGmArr[j].GetComponent<UISprite>();
				sp.spriteName = starNormal;
			}
		}
		// Asks the grid to lay out the visible stars again on its next update.
		starGrid.repositionNow = true;
	}
  
	public void OnBtnEnhanceLockClicked()
    {
        var param = new Dictionary<string, object>();
        // Reads the unlock level from the function_unlock config and formats it into the localized
        // lock message. The other two lock handlers do the same for their own functions.
        param.Add("player_level", GDSKit.function_unlock.GetInstance("general_enhance").player_level);
        string w = DI18n.T("popup.general_enhance.unlock_level", param);
        App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, w, null);
    }

    public void OnBtnSkillLockClicked()
    {
        var param = new Dictionary<string, object>();
        param.Add("player_level", GDSKit.function_unlock.GetInstance("general_skill").player_level);
        string w = DI18n.T("popup.general_skill.unlock_level", param);
        App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, w, null);
    }

    public void OnBtnEquipmentLockClicked()
    {
        var param = new Dictionary<string, object>();
        param.Add("player_level", GDSKit.function_unlock.GetInstance("equipment").player_level);
        string w = DI18n.T("popup.general_equipment.unlock_level", param);
        App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, w, null);
    }

    private void ShowStarEffect(Transform starTran)
	{
		// OnAnimFinish, invoked by name one second later, clears this flag and animStarTran.
		isAnimReposition = true;
		Transform trail = starTran.FindChild("EF_ani_xingxing");
		
		Animator animator = starTran.GetComponent<Animator>();
		GameObject animatedObj = starTran.gameObject;
		if(animator != null)
		{
			animator.enabled = true;
			// Toggling the object off and on restarts the star's animation.
			animatedObj.SetActive(false);
			animatedObj.SetActive(true);
		}

		if(trail != null)
		{
			trail.gameObject.SetActive(false);
			trail.gameObject.SetActive(true);
		}
		animStarTran = starTran;
		Invoke("OnAnimFinish", 1);
	}

	private void ResetEffect(Transform starTran)
	{
		// Turns off the trail and the Animator without changing whether the star itself is active.
		Transform trail = starTran.FindChild("EF_ani_xingxing");
		
		Animator animator = starTran.GetComponent<Animator>();
		if(trail != null)
		{
			trail.gameObject.SetActive(false);
		}
		if(animator != null)
		{
			animator.enabled = false;
		}
	}

	/// <summary>
	/// Ends the effect on the star recorded by ShowStarEffect and lays out the grid again.
	/// </summary>
	private void OnAnimFinish()
	{
		if(animStarTran != null)
		{
			ResetEffect(animStarTran);
		}
		starGrid.repositionNow = true;
		isAnimReposition = false;

		animStarTran = null;
	}

	public void UpdateComboInfo(List<GeneralProxy.GeneralCombInfo> data, Dictionary<string,int> propsDic, Dictionary<string, double> propRatioDic)
    {
        // Combo data is ignored while the combo tab is off. OnToggleValueChanged calls
        // UpdateCombHandle when that tab is switched on.
        if (tglCombo.value)
        {
            generalStatus.SetData(data,propsDic,propRatioDic);
        }
    }

	//分享
	public Action ShareGeneralHandler;
	/// <summary>
	/// Registered in Init as the share button's click callback. Does nothing until
	/// ShareGeneralHandler is assigned.
	/// </summary>
	private void OnBtnShareClicked(GameObject go)
	{
		if (ShareGeneralHandler != null)
		{
			ShareGeneralHandler();
		}
	}
}
