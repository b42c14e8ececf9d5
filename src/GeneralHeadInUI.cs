/*
 * A general head whose HP is shown as two complementary progress bars over a background with a
 * sloped lower part. Init and SetData(vo) draw it from battle squad data. The General overload
 * draws it from a general record with full HP. CalculateBulkPercent maps an HP fraction to a fill
 * height so that the filled area, not the height, matches the HP.
 */
using UnityEngine;
using GDSKit;
using proto_structs;

/// <summary>
/// 用于战斗地图头上有波浪效果的将军头像
/// </summary>
public class GeneralHeadInUI : Draggable
{
    public UISprite head;
    public UISprite sprFrame;
    public UILabel lblLevel;
    public GeneralStars generalStars;
    public UISprite sprTroopLeve;
    public UIProgressBar pbFg;
    public UIProgressBar pbBg;
    public UISprite sprBg;
    public UISprite sprTroopType;
    public float bulkPercent = 0;
    public GameObject troopInfo;
    private string mGeneralName;
    private bool isAttacker = true;
    public static Color flagColorRed = new Color(163 / 255f, 1 / 255f, 1 / 255f, 255 / 255f);
    public static Color flagColorBlue = new Color(0 / 255f, 139 / 255f, 255 / 255f, 255 / 255f);
    public static Color flagColorYellow = new Color(167 / 255f, 123 / 255f, 56 / 255f, 255 / 255f);

    public string GeneralName
    {
        get
        {
            return mGeneralName;
        }
    }
    public bool IsAttacker()
    {
        return isAttacker;
    }

    public void Init(SquadDisplayVO vo, Color color)
    {
        mGeneralName = vo.generalName;
        isAttacker = vo.isAttacker;
        head.spriteName = "gnr_icon_" + general_stats.GetInstance(mGeneralName).general_icon.ToLower();
        sprFrame.color = Utils.getQualityColor(general_stats.GetInstance(vo.generalName).general_quality);
        lblLevel.text = vo.generalLevel.ToString();
        SetGeneralStars((int)vo.generalEvolveTimes);
        sprTroopType.spriteName = "icon_" + vo.troopName.ToLower();
        sprTroopLeve.spriteName = TroopProxy.GetTroopSpritename(vo.troopLevel);
        sprTroopLeve.MakePixelPerfect();
        sprBg.color = color;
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
        // 更新血量对应值
        float percent = CalculateBulkPercent(vo.curHP / vo.maxHP);
        // The background bar takes the fill height, and the foreground bar takes the rest.
        pbBg.value = percent;
        pbFg.value = 1 - percent;
    }

    private void SetGeneralStars(int evolveTimes)
    {
        generalStars.SetData(evolveTimes);
    }

    /// <summary>
    /// Shows a general outside battle: the blue background, full HP bars, and troop icons only when
    /// a troop name is given.
    /// </summary>
    public void SetData(General ger , string troopName = null ,int troopLevel = 0, bool isAttacker = true)
    {
        mGeneralName = ger.name;
        this.isAttacker = isAttacker;
        head.spriteName = "gnr_icon_" + general_stats.GetInstance(mGeneralName).general_icon.ToLower();
        sprFrame.color = Utils.getQualityColor(general_stats.GetInstance(ger.name).general_quality);
        lblLevel.text = ger.level.ToString();
        SetGeneralStars(ger.evolveTimes);
        // A null or empty troop name hides both troop sprites instead of setting them.
        if (string.IsNullOrEmpty(troopName))
        {
            Utils.SetActive(sprTroopType.gameObject, false);
            Utils.SetActive(sprTroopLeve.gameObject, false);
        }
        else
        {
            Utils.SetActive(sprTroopType.gameObject, true);
            Utils.SetActive(sprTroopLeve.gameObject, true);
            sprTroopType.spriteName = "icon_" + troopName.ToLower();
            sprTroopType.transform.localScale = new Vector3(isAttacker ? 1 : -1, 1, 1);
            sprTroopLeve.spriteName = TroopProxy.GetTroopSpritename(troopLevel);
            sprTroopLeve.MakePixelPerfect();
        }

        sprBg.color = flagColorBlue;
        head.transform.localScale = new Vector3(isAttacker ? 1 : -1, 1, 1);
        pbBg.value = 1;
        pbFg.value = 0;
    }

    /// <summary>
    /// The lower sloped part is a triangle of height h*(1-bulkPercent). HP that fits inside the
    /// triangle grows as a square root, and HP beyond it fills the rectangle above. With
    /// bulkPercent 0.5 on a 100x100 background: HP 0.2 gives 0.5*sqrt(1500/2500) ≈ 0.39, and HP 0.6
    /// gives 1-30/100 = 0.7. With the default bulkPercent 0 the result is sqrt(HP), so 0.25 gives
    /// 0.5.
    /// </summary>
    public float CalculateBulkPercent(float origPercent)
    {
        float width = sprBg.localSize.x;
        float height = sprBg.localSize.y;
        float bulkHeight = height * (1 - bulkPercent);
        float bulkArea = width * bulkHeight / 2;
        float totalArea = width * height - bulkArea;
        float areaHasFill = totalArea * origPercent;
        if (areaHasFill < bulkArea)
        {
            return (1 - bulkPercent) * Mathf.Sqrt(areaHasFill / bulkArea);
        }
        else
        {
            float remainArea = totalArea - areaHasFill;
            float remainHeight = remainArea / width;
            return 1 - remainHeight / height;
        }
    }
}
