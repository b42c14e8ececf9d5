/*
 * Displays a resource tile. SetResourceInfo tints the level background by resource type.
 * ShowCollectingEffect and HideCollectingEffect add and remove a gathering effect, together with a
 * collector icon coloured by the gatherer's relation. The spawned effect is kept in
 * mGoCollectingEffect, the only state these calls share. OnRecycle clears it before the base class
 * recycles the shell, so a reused tile starts without an effect.
 */
using UnityEngine;
using proto_structs;

public class MapTileShellResource : MapTileShellBase
{
    /// <summary>
    /// Default icon tints for each relation, written as 0–255 channel values divided by 255;
    /// getCollectingIconPfb picks one of them.
    /// </summary>
    public Color collectEffIconMyColor = new Color(0f, 109f / 255f, 249f / 255f, 1f);
    public Color collectEffIconEnemyColor = new Color(249f / 255f, 23f / 255f, 0, 1f);
    public Color collectEffIconGuildColor = new Color(136f / 255f, 14f / 255f, 229f / 255f, 1f);
    public Color collectEffIconCampColor = new Color(1f, 114f / 255f, 0, 1f);
    public SpriteRenderer sprCollectingIcon;
    public GameObject myIconSpr;
    public GameObject otherIconSpr;
    public GameObject pfbCollectingFoodEffect;
    public GameObject pfbCollectingWoodEffect;
    public GameObject pfbCollectingSilverEffect;
    public Color lvBgSilverCol;
    public Color lvBgFoodCol;
    public Color lvBgWoodCol;
    /// <summary>
    /// The gathering effect currently attached to this tile, or null; ShowCollectingEffect creates
    /// at most one and HideCollectingEffect destroys it.
    /// </summary>
    private GameObject mGoCollectingEffect;

    override public MapViewTileType ViewTileType
    {
        get { return MapViewTileType.Resource; }
    }

    public void SetResourceInfo(ResourceType resourceType)
    {
        this.sprLevelBg.color = this.getLevelBgColor(resourceType);
    }

    private Color getLevelBgColor(ResourceType resourceType)
    {
        // Types other than food, silver and wood fall through to Color.clear, which leaves the
        // level background fully transparent.
        Color color = Color.clear;
        switch (resourceType)
        {
            case ResourceType.RES_FOOD:
                color = this.lvBgFoodCol;
                break;
            case ResourceType.RES_SILVER:
                color = this.lvBgSilverCol;
                break;
            case ResourceType.RES_WOOD:
                color = this.lvBgWoodCol;
                break;
            default:
                break;
        }
        return color;
    }

    public override void OnRecycle()
    {
        this.HideCollectingEffect();
        base.OnRecycle();
    }

    public void ShowCollectingEffect(RelationType eType, ResourceType resourceType)
    {
        GameObject goCollectingEffect = this.GetCollectingEffect(resourceType);
        // An effect is only created when none exists and the resource type has a prefab, so a
        // second call with another resource type keeps the first effect until HideCollectingEffect
        // runs.
        if (this.mGoCollectingEffect == null && goCollectingEffect)
        {
            this.mGoCollectingEffect = GameObject.Instantiate(goCollectingEffect) as GameObject;
            Utils.AddChildAndReset(base.gameObject, this.mGoCollectingEffect, true, true);
            Utils.ShowEffect(this.mGoCollectingEffect, true);
        }
        this.sprCollectingIcon.gameObject.SetActive(true);
        // Exactly one of the two icon objects is active: the own icon for RelationType.my, the
        // other icon for every other relation.
        this.myIconSpr.SetActive(eType == RelationType.my);
        this.otherIconSpr.SetActive(eType != RelationType.my);
        // Needs a child named "bg" with a SpriteRenderer under the collecting icon; relations not
        // listed in getCollectingIconPfb get Color.clear.
        this.sprCollectingIcon.transform.FindChild("bg").GetComponent<SpriteRenderer>().color = this.getCollectingIconPfb(eType);
    }

    public void HideCollectingEffect()
    {
        if (this.mGoCollectingEffect)
        {
            NGUITools.Destroy(this.mGoCollectingEffect);
            // Clearing the field lets the next ShowCollectingEffect instantiate a fresh copy.
            this.mGoCollectingEffect = null;
        }
        this.sprCollectingIcon.gameObject.SetActive(false);
    }

    private GameObject GetCollectingEffect(ResourceType resourceType)
    {
        GameObject result = null;
        switch (resourceType)
        {
            case ResourceType.RES_FOOD:
                result = this.pfbCollectingFoodEffect;
                break;
            case ResourceType.RES_SILVER:
                result = this.pfbCollectingSilverEffect;
                break;
            case ResourceType.RES_WOOD:
                result = this.pfbCollectingWoodEffect;
                break;
            default:
                break;
        }
        return result;
    }

    private Color getCollectingIconPfb(RelationType eType)
    {
        Color color = Color.clear;
        switch (eType)
        {
            case RelationType.my:
                color = this.collectEffIconMyColor;
                break;
            case RelationType.camp:
                color = this.collectEffIconCampColor;
                break;
            case RelationType.guild:
                color = this.collectEffIconGuildColor;
                break;
            case RelationType.otherCamp:
                color = this.collectEffIconEnemyColor;
                break;
            default:
                break;
        }
        return color;
    }
}
