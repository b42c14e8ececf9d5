/*
 * Renders a preview of the player's own castle: fortress level, name, alliance tag and banner,
 * camp and office icons, plus a skin sprite and optionally the satellite cities. Init fills the
 * player-dependent parts from the city, alliance and player proxies; SetCastleSkin later swaps
 * only the skin sprite and the satellite display.
 */
using UnityEngine;
using proto_structs;

/// <summary>
/// 主城预览
/// </summary>
public class CastleSkinPreview : MonoBehaviour
{
    public MapTilePartCity mPart;

    public TextMesh lblLevel;
    public SpriteRenderer sprLevelBg;

    public GameObject uiRoot;
    public TextMesh lblTitle;

    public GameObject allianceInfo;
    public TextMesh lblAllianceTag;
    public MapAllianceBanner sprAllianceBanner;

    public Color lvBgSelfColor;

    public GameObject campIcon;
    public SpriteRenderer campLeadershipIcon;

    public SpriteRenderer castleSkinRenderer;

    public Sprite2DList skinList;

    public void Init()
    {
        //显示自身
        this.gameObject.SetActive(true);
        uiRoot.SetActive(true);

        //读级别
        uint level = App.ProxyMgr.CityProxy.GetBuilding(BuildingType.Fortress.ToString()).level;
        SetLevel(level);

        sprLevelBg.color = lvBgSelfColor;               //设置自身样式

        //显示个人信息
        if(App.ProxyMgr.AllianceProxy.HasAlliance() && App.ProxyMgr.AllianceProxy.allianceInfo != null)
        {
            // Reached only when the player has an alliance and its info is loaded; otherwise the
            // tag and banner are both hidden.
            AllianceInfo info = App.ProxyMgr.AllianceProxy.allianceInfo;
            allianceInfo.SetActive(true);
            // The tag is wrapped in square brackets, so a tag ABC shows as [ABC].
            lblAllianceTag.text = "[" + info.tag + "]";
            sprAllianceBanner.gameObject.SetActive(true);
            sprAllianceBanner.SetFlagStr(info.flag);
        }
        else
        {
            allianceInfo.SetActive(false);
            sprAllianceBanner.gameObject.SetActive(false);
        }

        string playerName = App.ProxyMgr.PlayerProxy.player.name;
        // The player name goes through Utils.EllipsisTextMeshString with a width limit of 155
        // before it is shown.
        lblTitle.text = Utils.EllipsisTextMeshString(playerName, lblTitle, 155f);

        //设置官衔图标
        CampPosition capLeadership = App.ProxyMgr.PlayerProxy.player.campPosition;
        UpdateCampleadership(capLeadership);

        //设置阵营

        campIcon.gameObject.SetActive(true);
        Sprite2DList campSpriteList = campIcon.GetComponent<Sprite2DList>();
        SpriteRenderer campSpriteRender = campIcon.GetComponent<SpriteRenderer>();
        // The camp type's integer value is used directly as the index into the camp icon's sprite
        // list.
        campSpriteRender.sprite = campSpriteList.sprites[(int)App.ProxyMgr.PlayerProxy.player.campType];
    }

    private void UpdateCampleadership(CampPosition campLeadership)
    {
        if(campLeadership == CampPosition.POSITION_MASSES)
        {
            campLeadershipIcon.gameObject.SetActive(false);
        }
        else
        {
            campLeadershipIcon.gameObject.SetActive(true);
            Sprite2DList spriteList = campLeadershipIcon.GetComponent<Sprite2DList>();
            // The masses (no office) hide the icon. Other positions index the list at their value
            // minus one, so value 1 maps to sprites[0].
            campLeadershipIcon.sprite = spriteList.sprites[(int)campLeadership - 1];
        }
    }

    /// <summary>
    /// 显示大小城联动
    /// </summary>
    /// <param name="showSatellite"></param>
    private void UpdateSatellite(bool showSatellite)
    {
        CampType campType = App.ProxyMgr.PlayerProxy.player.campType;
        if (showSatellite)
        {
            // Satellite cities come from the city proxy; the other branch passes null instead,
            // giving the part no satellite data but the same camp type.
            mPart.SetData(App.ProxyMgr.CityProxy.city.satelliteCities, campType);
        }
        else
        {
            mPart.SetData(null, campType);
        }
    }

    private void SetLevel(uint level)
    {
        lblLevel.text = level.ToString();
    }

    public void SetCastleSkin(Sprite sprite, bool showSatellite)
    {
        // Swapping the skin sprite leaves the level, name and alliance labels set by Init
        // untouched.
        castleSkinRenderer.sprite = sprite;
        UpdateSatellite(showSatellite);
    }
}
