/*
 * Builds the rebirth dialog that lists what a general gives back when reborn, and the skill cards
 * used in a general's skill list. GeneralReBirthDialog.SetData turns a RebornInfo into drop
 * entries, adds one itemTmp copy under itemGrid for each entry whose count is nonzero, and reads
 * the gold cost from the consume list. Its button only forwards to hdlBtnReBirthHandle.
 * GeneralSkillItem.SetData fills one card from the skill, the general's config and the general's
 * saved state, decides whether the skill is unlocked and can be upgraded, and computes the card's
 * height, which GetHeight hands to the list that sizes its rows. Level-up and unlock effects are
 * restarted by turning their objects off and on again.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GDSKit;

public class GeneralReBirthDialog : GUIDialog  {
    public UILabel title;
    public UILabel desc;
    public UIGrid itemGrid;
    public UILabel btnReBirth;
    public UISprite costIcon;
    public UILabel costLabel;
    public TooltipBtn tip;

    public GameObject itemTmp;
    /// <summary>
    /// Set by SetData to the quantity of the first consume of type 7; when it is above 0 the cost
    /// icon and amount are shown.
    /// </summary>
    public int goldCost = 0;
    public Action hdlBtnReBirthHandle;

    public void SetData(GeneralProxy.RebornInfo info)
    {
        title.text = DI18n.T("button.reborn");
        desc.text = DI18n.T("dialog.general.reborn.get");
        btnReBirth.text = DI18n.T("button.reborn");
        tip.msg = DI18n.T("hints.general.reborn");

        // AddDropItem later sets every entry's style to CountRightBottom and turns isShowCount on,
        // so the styles passed in these calls do not reach the grid.
        DropItemVO generalItem = DropItemVO.CreatDropItemVO(proto_structs.ItemType.ITEM_GENERAL, info.generalName, 1,
            DropItemVO.DropStyle.CountBelowIcon, true, false);
        DropItemVO expItem = DropItemVO.CreatDropItemVO(proto_structs.ItemType.ITEM_GENERAL_EXP, string.Empty,(int) info.exp,
            DropItemVO.DropStyle.CountRightBottom,true,false);
        DropItemVO growthItem = DropItemVO.CreatDropItemVO(proto_structs.ItemType.ITEM_GENERAL_GROWTH_POINT, string.Empty, (int)info.growth,
            DropItemVO.DropStyle.CountBelowIcon, true, false);
        DropItemVO silverItem = DropItemVO.CreatDropItemVO(proto_structs.ItemType.ITEM_SILVER, string.Empty, (int)info.silver,
            DropItemVO.DropStyle.CountBelowIcon, true, false);
        DropItemVO generalFragment = DropItemVO.CreatDropItemVO(proto_structs.ItemType.ITEM_GENERAL_FRAGMENTS, info.generalName+"_fragment", (int)info.fragment,
            DropItemVO.DropStyle.CountBelowIcon, true, false);

        var skillBook = GDSKit.item.GetInstance("skill_book");
        DropItemVO skillBookItem = DropItemVO.CreatDropItemVO(proto_structs.ItemType.ITEM_NORMAL, "skill_book",
            info.skillbook,
            DropItemVO.DropStyle.CountBelowIcon,true,false);

        // The order of the AddDropItem calls is the order in the grid: general, fragments, skill
        // books, the extra items, then experience, silver and growth.
        AddDropItem(generalItem, itemGrid);
        AddDropItem(generalFragment, itemGrid);
        AddDropItem(skillBookItem, itemGrid);

        // Each pair in info.items holds an item name (Item1) and a count (Item2), and each becomes
        // a normal item.
        foreach (var it in info.items)
        {
            DropItemVO retItem = DropItemVO.CreatDropItemVO(proto_structs.ItemType.ITEM_NORMAL, it.Item1, (int)it.Item2,
            DropItemVO.DropStyle.CountBelowIcon, true, false);
            AddDropItem(retItem, itemGrid);
        }

        AddDropItem(expItem, itemGrid);
        AddDropItem(silverItem, itemGrid);
        AddDropItem(growthItem, itemGrid);
        // repositionNow makes the grid lay out the newly added children on its next update.
        itemGrid.repositionNow = true;

        // Consumes are scanned in order, and the break keeps only the first one of type 7.
        for(int i = 0; i < info.consumes.Length; ++i)
        {
            GDSKit.general_reborn.composed_general_reborn_consume consume = info.consumes[i];
            if (consume.consume_type == 7)
            {
                goldCost = consume.consume_quantity;
                break;
            }
        }

        // At 0 or below the icon is hidden and costLabel.text is left unchanged.
        if (goldCost > 0)
        {
            Utils.SetActive(costIcon.gameObject, true);
            costLabel.text = goldCost.ToString();
        }
        else
        {
            Utils.SetActive(costIcon.gameObject, false);
        }
    }

    /// <summary>
    /// Entries with a count of 0 are skipped, so a reborn that gives no silver shows no silver
    /// slot. Any other entry gets a copy of itemTmp placed at the origin under the grid, is passed
    /// to its DropItem, and has its transform registered with the grid.
    /// </summary>
    void AddDropItem(DropItemVO item, UIGrid grid)
    {
        if(item.count==0)
            return;
        item.style = DropItemVO.DropStyle.CountRightBottom;
        item.isShowCount = true;
        var itemGo = Utils.AddPrefab(itemTmp, grid.gameObject, Vector3.zero);
        var comp = itemGo.GetComponent<DropItem>();
        comp.SetData(item);
        grid.AddChild(comp.transform);
    }

    /// <summary>
    /// Does nothing when no handler has been set.
    /// </summary>
    public void OnBtnReBirthClicked()
    {
        if (hdlBtnReBirthHandle != null)
            hdlBtnReBirthHandle();
    }
}

/// <summary>
/// 武将技能
/// </summary>
public class GeneralSkillItem : MonoBehaviour {
    public UISprite sprSkill;
    public UISprite sprSkillInvalid;
    public UILabel lblSkillName;
    public UILabel lblSkillDesc1;
    public UILabel lblSkillReachLevel;
    public UILabel lblSkillLevel;
    public UIButton btnLevelup;
    public UISprite arrowUp;
    public UILabel lblLevlMax;
    public UnityEngine.Color validColor1;
    public UnityEngine.Color skillBuffValueColor;
    public Color _skillDescColor = Color.black;
    public GameObject levelUpEffectTemplate;
    public GameObject unlockEffectTemplate;
    public GUIAnchor bgAnchor;
    public GameObject skillUpgradeGroup;
    public float skillUpgradeGroupHeight = 40;
    public UILabel lblSilverCost;
    public UILabel lblItemCost;
    public Action<GeneralSkillItem> levelUpHdl;

    /// <summary>
    /// Card height from the last SetData, read through GetHeight.
    /// </summary>
    private float mheght = 0;
    public int skillIndex;
    /// <summary>
    /// Highest y at which the bottom block may start. A short description still counts as ending
    /// here, which gives every card a minimum height.
    /// </summary>
    private static float bottomItemStartY = -138f;
    private static float bottomGap = 5f;
    public string cannotLevelupMsg;
    private SkillFinalInfo _skill;
    private proto_structs.General _general;

    /// <summary>
    /// Byte colour values are divided by 255 to fit Unity's 0 to 1 range. lackCostColor marks a
    /// cost the player cannot pay and normalCostColor one they can.
    /// </summary>
    private static Color lackCostColor = new Color(0xfa / 255f, 0x78 / 255f, 0x00);
    private static Color normalCostColor = new Color(0xf0 / 255f, 0xc0 / 255f, 0x67 / 255f);
    private static Color btnEnableColor = new Color(0xff / 255f, 0x5a / 255f, 0x00);
    private static Color btnDisEnableColor = new Color(0, 0, 0);

    /// <summary>
    /// Fills the localized text general_skill.&lt;lower-case name&gt;.desc. Its placeholders
    /// skill_value, skill_value2, and so on come from effectInfoList; when that list is null,
    /// buff_value, buff_value2, and so on come from buffInfoList. If both lists are null, the label
    /// keeps its text. Locked skills draw both the text and the values in gray.
    /// </summary>
    private void SetSkillDesc(UILabel label, SkillFinalInfo info, bool skillAvailable)
    {
        if (info.effectInfoList != null)
        {
            int cnt = info.effectInfoList.Count;
            var allPair = new Tupple<string, string, Color>[cnt];
            for(int i = 0; i < cnt; ++i)
            {
                // Values of valueType 0 are multiplied by 100 before fixed-point formatting, so
                // 0.15 is shown as 15. Other types are shown as stored.
                int scale = info.effectInfoList[i].valueType == 0 ? 100 : 1;
                allPair[i] = new Tupple<string, string, Color>("skill_value" + (i==0?string.Empty:(i+1).ToString()),
                    string.Format("{0:F}", info.effectInfoList[i].value*scale), (skillAvailable ? skillBuffValueColor : Color.gray));
            }
            label.text = Utils.DI18N_NGUIStringWithColors("general_skill." + info.skillName.ToLower() + ".desc", 
                skillAvailable ? _skillDescColor : Color.gray,
                allPair);
        }
        else if (info.buffInfoList != null)
        {
            int cnt = info.buffInfoList.Count;
            var allPair = new Tupple<string, string, Color>[cnt];
            for (int i = 0; i < cnt; ++i)
            {
                // Buff values are always multiplied by 100 for display.
                allPair[i] = new Tupple<string, string, Color>("buff_value" + (i==0?string.Empty:(i+1).ToString()),
                    string.Format("{0:F}", info.buffInfoList[i].buffValue * 100), (skillAvailable ? skillBuffValueColor:Color.gray));
            }
            label.text = Utils.DI18N_NGUIStringWithColors("general_skill." + info.skillName.ToLower() + ".desc", 
                skillAvailable ? _skillDescColor : Color.gray,
                allPair);
        }

    }

	/// <summary>
	/// skillIndex must be set before this runs, because the unlock level and the learned state are
	/// both looked up by it.
	/// </summary>
	public void SetData(SkillFinalInfo skill, GeneralProxy.GeneralFinalInfo generalInfo, proto_structs.General general)
    {
        _skill = skill;
        _general = general;
        UISprite icon = sprSkill;
        string icon_name = skill.skillIcon;
        sprSkillInvalid.spriteName = icon_name;
        icon.spriteName = icon_name;

        lblSkillName.text = DI18n.T("general_skill." + skill.skillName + ".name");
        lblSkillLevel.text = "Lv " + skill.level;
        // Uses the config entry whose skill_position equals skillIndex. The skill is available
        // once evolveTimes reaches its unlock level, or when the general already has a nonzero
        // level saved at that index.
        int unlockLevel = generalInfo.skills.Find(skl => skl.skill_position == skillIndex).skill_unlock_level;
        bool skillLearned = skillIndex < general.skillInfos.Count && general.skillInfos[skillIndex].level != 0;
        bool skillAvaliable = general.evolveTimes >= unlockLevel || skillLearned;
        lblSkillReachLevel.gameObject.SetActive(!skillAvaliable);
        lblSkillLevel.gameObject.SetActive(skillAvaliable);
        lblSkillDesc1.text = string.Empty;
        SetSkillDesc(lblSkillDesc1, skill, skillAvaliable);
        if (!skillAvaliable)
        {
            var dict = new Dictionary<string, object>();
            dict.Add("skill_unlock_level", unlockLevel);
            lblSkillReachLevel.GetComponent<UILabel>().text = DI18n.T("dialog.general.skill.unlockcondition", dict);
            lblSkillName.color = Color.gray;
        }
        else
        {
            lblSkillName.color = validColor1;
        }
        sprSkill.gameObject.SetActive(skillAvaliable);
        sprSkillInvalid.gameObject.SetActive(!skillAvaliable);

		// At level 20 or above the max label shows and the parent of the upgrade button is hidden.
		bool maxLevel = skill.level >= 20;
        lblLevlMax.gameObject.SetActive(maxLevel);
        btnLevelup.GetComponent<Transform>().parent.gameObject.SetActive(skillAvaliable && !maxLevel);

        if (skillAvaliable && !maxLevel)
        {
            skillUpgradeGroup.SetActive(true);
            lblSilverCost.text = skill.skillUpgradeSilverCost.ToString();
            lblItemCost.text = skill.skillUpgradeItemCost.ToString();
            lblSilverCost.color = normalCostColor;
            lblItemCost.color = normalCostColor;

            // Owned silver and skill books are compared with this level's costs. A shortage of
            // either disables the button, darkens the arrow and colours the cost that is short.
            var silverCostLack = App.ProxyMgr.CityProxy.GetResource(CityProxy.ResType.SILVER) < (ulong)_skill.skillUpgradeSilverCost;
            var skillBookLack = App.ProxyMgr.PlayerItemProxy.GetSkillBookCount() <_skill.skillUpgradeItemCost;            

            if (silverCostLack ||  skillBookLack)
            {
                btnLevelup.isEnabled = false;
                arrowUp.color = btnDisEnableColor;
                if (silverCostLack)
                {
                    lblSilverCost.color = lackCostColor;
                }
                if (skillBookLack)
                {
                    lblItemCost.color = lackCostColor;
                }
            }
            else
            {
                btnLevelup.isEnabled = true;
                arrowUp.color = btnEnableColor;
            }
        }
        else
        {
            skillUpgradeGroup.SetActive(false);
        }

        // The bottom block starts below the description but never above bottomItemStartY. With the
        // label at y -40 and 60 high, curY is -100, which is clamped to -138, so mheght becomes
        // 143.
        var curY = lblSkillDesc1.transform.localPosition.y;
        curY -= lblSkillDesc1.height;
        if (curY >= bottomItemStartY)
        {
            curY = bottomItemStartY;
        }
        mheght = Mathf.Abs(curY);
        mheght += bottomGap;
        float height = lblSkillReachLevel.height;
        // A locked card places the unlock condition label one bottomGap lower and adds that
        // label's height.
        if (!skillAvaliable)
        {        
            lblSkillReachLevel.transform.SetLocalY(curY - bottomGap);
            mheght += height;
        }

        // A card that can be upgraded places the cost group there instead and adds
        // skillUpgradeGroupHeight, so 143 + 40 = 183.
        if (skillAvaliable && !maxLevel)
        {
            height = skillUpgradeGroupHeight;            
            skillUpgradeGroup.transform.SetLocalY(curY - bottomGap);
            mheght += height;
        }

        // bgAnchor.Width gets the total minus one bottomGap, so 183 gives 178, and is marked dirty
        // so the anchor is applied again.
        bgAnchor.Width = mheght - bottomGap;
        bgAnchor.SetDirty();
	}

    /// <summary>
    /// The effect and the handler run only when a handler is set, but cannotLevelupMsg is cleared
    /// in either case.
    /// </summary>
    public void OnLevelUpClick()
    {
        if (levelUpHdl != null)
        {
            PlayLevelUpEffect();
            levelUpHdl(this);
        }
        cannotLevelupMsg = null;
    }

    /// <summary>
    /// Turning the effect object off and then on again makes it play again on every click.
    /// </summary>
    void PlayLevelUpEffect()
    {
        App.SoundMgr.Play("se_other_skillup");
        levelUpEffectTemplate.SetActive(false);
        levelUpEffectTemplate.SetActive(true);
    }

    void PlayUnlockEffectImp()
    {
        unlockEffectTemplate.SetActive(false);
        unlockEffectTemplate.SetActive(true);
    }

    IEnumerator PlayUnlockEffectCo()
    {
        PlayUnlockEffectImp();
        yield break;
    }

    /// <summary>
    ///  the item gameobject has one frame delay to init, so we do this thing to wait for a 0.2s before the effect showing
    /// </summary>
    public void PlayUnlockEffect()
    {
        // The task manager runs the coroutine after a 0.2 second delay.
        App.TaskMgr.Exec(new DelayTask(PlayUnlockEffectCo(), 0.2f));
    }

    /// <summary>
    /// Hides both effects when the card is disabled, so a reused card does not show an old effect.
    /// </summary>
    void OnDisable()
    {
        levelUpEffectTemplate.SetActive(false);
        unlockEffectTemplate.SetActive(false);
    }

    public float GetHeight()
    {
        return mheght;
    }
}
