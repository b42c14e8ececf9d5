/*
 * The head widget shown for a squad in battle. Init sets the fixed visuals once and points the
 * squad's ActionInst at AddHUD, so the squad's combat events produce floating text. The billboard
 * manager calls SetData each frame to refresh HP, troop count and buff. It calls SetAlpha while
 * the head fades out.
 */
using UnityEngine;
using GDSKit;
using BattleV3;

public class GeneralHeadInBattle : Draggable 
{
    public UISprite head;
    public UISprite sprFrame;
    public UISprite sprBgFrame;
    public UILabel lblLevel;
    public UILabel lblTroopCount;
    public GeneralStars generalStars;
    public UISprite sprTroopLeve;
    public UIProgressBar pbHp;
    public UISprite sprHp;
    public UISprite sprTroopType;
    public GameObject troopInfo;
    public GameObject buffObj;
    public BattleUIHUD hudObj;
    private UIWidget[] mAllWidgets;
    private Color hpColor;
    public static Color flagColorRed = new Color(163 / 255f, 1 / 255f, 1 / 255f, 255 / 255f);
    public static Color flagColorBlue = new Color(0 / 255f, 139 / 255f, 255 / 255f, 255 / 255f);
    public static Color flagColorYellow = new Color(167 / 255f, 123 / 255f, 56 / 255f, 255 / 255f);
    public void Init(SquadDisplayVO vo, Color color)
    {
        // From here on, the squad's ActionInst routes to this head's floating text.
        vo.ActionInst = AddHUD;
        hpColor = color;
        head.spriteName = "gnr_icon_" + general_stats.GetInstance(vo.generalName).general_icon.ToLower();
        sprFrame.color = Utils.getQualityColor(general_stats.GetInstance(vo.generalName).general_quality);
        sprBgFrame.color = color;
        lblLevel.text = vo.generalLevel.ToString();
        SetGeneralStars((int)vo.generalEvolveTimes);
        sprTroopType.spriteName = "icon_" + vo.troopName.ToLower();
        sprTroopLeve.spriteName = TroopProxy.GetTroopSpritename(vo.troopLevel);
        // A scale of -1 on x mirrors icons for the defending side.
        sprTroopType.transform.localScale = new Vector3(vo.isAttacker ? 1 : -1, 1, 1);
        sprTroopLeve.MakePixelPerfect();
        sprHp.color = color;
        head.transform.localScale = new Vector3(vo.isAttacker ? 1 : -1, 1, 1);
        sprTroopType.transform.localScale = new Vector3(vo.isAttacker ? 1 : -1, 1, 1);
        // 设置动态变化的数据
        SetData(vo);
    }

    /// <summary>
    /// 设置动态变化的数据 兵力 血量 状态
    /// </summary>
    public void SetData(SquadDisplayVO vo)
    {
        // Sets the bar to the ratio of current HP to max HP; the troop count and buff flag are
        // shown unchanged.
        pbHp.value = vo.curHP / vo.maxHP;
        lblTroopCount.text = vo.troopCount.ToString();
        buffObj.SetActive(vo.hasTroopBuff);
    }

    /// <summary>
    /// Nothing is shown while the battle is fast-forwarding. With isAttacker true, only the crit
    /// label appears and damage is not shown. Otherwise the order is: a miss shows dodge, a
    /// critical hit shows a large number, and nonzero damage shows a plain number.
    /// </summary>
    public void AddHUD(SkillContext skill, bool isAttacker,int damage)
    {
        if (BattlePlayer.Instance.IsForwarding)
            return;
        if (isAttacker)
        {
            hudObj.AddHUD(DI18n.T("common.crit"), true);
        }
        else
        {
            if (!skill.IsHit)
            {
                hudObj.AddHUD(DI18n.T("common.dodge"), false);
            }
            else if (skill.IsCritical)
            {
                hudObj.AddHUD(damage, hpColor, true);
            }
            else if (damage != 0)
            {
                hudObj.AddHUD(damage, hpColor, false);
            }
        }
    }

    /// <summary>
    /// The widget list is gathered on the first call and reused, so widgets added under this object
    /// later are not faded.
    /// </summary>
    public void SetAlpha(float alpha)
    {
        if (mAllWidgets == null)
        {
            mAllWidgets = gameObject.GetComponentsInChildren<UIWidget>();
        }
        for (int index = 0; index < mAllWidgets.Length; ++index )
        {
            mAllWidgets[index].alpha = alpha;
        }
    }

    private void SetGeneralStars(int evolveTimes)
    {
        generalStars.SetData(evolveTimes);
    }
}
