/*
 * One sub-filter button in the rank list. SetData stores the parent view and filter type, picks
 * the icon sprite for that type, and hooks a click on the background sprite. A click hands the
 * stored filter type to the parent's OnSelectSubFilter. Select switches the selection marker, the
 * two background styles and the background, text and icon colors between the inspector-set active
 * and normal values.
 */
using UnityEngine;
using proto_structs;


public class RankFilterItem : MonoBehaviour
{
    public UILabel lblText;
    public UISprite sprBack;
    public UISprite sprSelectImage;
    public UISprite sprIcon;
    public GameObject sprBgStyle1;
    public GameObject sprBgStyle2;

    /// <summary>
    /// Public and set again by SetData; OnSelect reports this value, so it must match the type the
    /// item was built for.
    /// </summary>
    public RankListView.PlayerFilterType filterType;
    
    public Color colTextNormal;
    public Color colTextActive;
    public Color colBgNormal;
    public Color colBgActive;
    public Color colIconActive;
    public Color colIconNormal;

    private RankListView parentView;

    public void SetData(string text, RankListView.PlayerFilterType infilterType, RankListView parnetListView)
    {
        lblText.text = text;
        parentView = parnetListView;
        filterType = infilterType;

        // Each known filter type has a fixed icon; any other type clears the sprite name, leaving
        // the item without an icon.
        switch (infilterType)
        {
            case RankListView.PlayerFilterType.Level:
                sprIcon.spriteName = "menu_icon_rank_level";
                break;
            case RankListView.PlayerFilterType.Power:
                sprIcon.spriteName = "menu_icon_rank_power";
                break;
            case RankListView.PlayerFilterType.Feats:
                sprIcon.spriteName = "menu_icon_rank_glory";
                break;
            case RankListView.PlayerFilterType.Idle:
                sprIcon.spriteName = "menu_icon_rank_zombie";
                break;
            case RankListView.PlayerFilterType.AlliancePlaced:
                sprIcon.spriteName = "menu_icon_alliance_flag";
                break;
            case RankListView.PlayerFilterType.AlliancePower:
                sprIcon.spriteName = "menu_icon_alliance_power";
                break;
            case RankListView.PlayerFilterType.TerritoryArea:
                sprIcon.spriteName = "menu_icon_alliance_territory";
                break;
            case RankListView.PlayerFilterType.TerritoryScore:
                sprIcon.spriteName = "menu_icon_territoryscore";
                break;
            case RankListView.PlayerFilterType.CityInfluence:
                sprIcon.spriteName = "menu_icon_rank_city_power";
                break;
            default:
                sprIcon.spriteName = string.Empty;
                break;
        }

        UIEventListener.Get(sprBack.gameObject).onClick = OnSelect;
    }

    public void Select(bool flag)
    {
        sprSelectImage.gameObject.SetActive(flag);
        // The two background styles are mutually exclusive: style 1 marks the selected state and
        // style 2 the unselected one.
        Utils.SetActive(sprBgStyle1, flag);
        Utils.SetActive(sprBgStyle2, !flag);
        if (flag)
        {
            sprBack.color = colBgActive;
            lblText.color = colTextActive;
            sprIcon.color = colIconActive;
        }
        else
        {
            sprBack.color = colBgNormal;
            lblText.color = colTextNormal;
            sprIcon.color = colIconNormal;
        }
    }

    public void OnSelect(GameObject obj)
    {
        // Unity's overloaded bool check skips the call when no parent was set or the parent object
        // has been destroyed.
        if (parentView)
        {
            parentView.OnSelectSubFilter(this.filterType);
        }
    }
}
