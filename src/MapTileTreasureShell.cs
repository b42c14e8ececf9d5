/*
 * Shows a treasure tile. Init stores the treasure data and creates the border effect on first use.
 * While the treasure is being mined, it shows the icon root and picks the own-camp or other-camp
 * icon by comparing the treasure's player camp with the local player's camp. It then tints the
 * "bg" child by who is mining. Any other status hides the icon root.
 */
using UnityEngine;
using proto_structs;

public class MapTileTreasureShell : MapTileShellBase {

    public GameObject myIconSpr;
    public GameObject otherIconSpr;
    public GameObject effectBorderTemplete;
    public GameObject iconRoot;

    public Color treasureEffIconMyColor = new Color(0, 109f/255f, 249f/255f);
    public Color treasureEffIconEnemyColor = new Color(249f/255f, 23f/255f, 0);
    public Color treasureEffIconGuildColor = new Color(136f / 255f, 14f / 255f, 229f / 255f);
    public Color treasureEffIconCampColor = new Color(255f/255f,114f/255f,0);
   


    private GameObject effectBorder;
    private MapTreasure treasureData;

    /// <summary>
    /// Instantiated only once per shell, so repeated Init calls reuse the same border.
    /// </summary>
    void InitEffect()
    {
        if (effectBorder == null)
        {
            effectBorder = Instantiate(effectBorderTemplete) as GameObject;
            Utils.AddChildAndReset(this.gameObject, effectBorder);
        }

    }

    public override MapViewTileType ViewTileType
    {
        get { return MapViewTileType.Treasure; }
    }

    
    public void Init(MapTreasure mapData)
    {
        this.treasureData = mapData;
        InitEffect();
        CampType myCamp = App.ProxyMgr.PlayerProxy.player.campType;
        Coord _coord = new Coord((int)mapData.x, (int)mapData.y);
        MapTileVO tile = App.ProxyMgr.MapProxy.GetTile(_coord.x, _coord.y);
        CampType tileCamp = mapData.playerCamp;
        if (mapData.status == TreasureStatus.TREASURE_MINING)
        {
            iconRoot.SetActive(true);
            otherIconSpr.SetActive(tileCamp != myCamp);
            myIconSpr.SetActive(tileCamp == myCamp);
            // Requires a child named "bg" with a SpriteRenderer under iconRoot.
            SpriteRenderer bg = iconRoot.transform.FindChild("bg").GetComponent<SpriteRenderer>();
            bg.color = GetTreasureMiningColor(mapData);

        } else {
            iconRoot.SetActive(false);
        }

    }


    /// <summary>
    /// Hides the icon root and the level background.
    /// </summary>
    public void HideCampIcon() {
        iconRoot.SetActive(false);
        this.sprLevelBg.gameObject.SetActive(false);
    }
    /// <summary>
    /// Player id is checked first, so the player's own mining gets the own color even though the
    /// camp also matches; the same camp gets the camp color, and anyone else the enemy color.
    /// </summary>
    private Color GetTreasureMiningColor(MapTreasure treasureData)
    {
        if(treasureData.pid.Equals(App.ProxyMgr.PlayerProxy.playerId)){
			return treasureEffIconMyColor;
		}
		CampType myCamp = App.ProxyMgr.PlayerProxy.player.campType;
		if(treasureData.playerCamp == myCamp){
			return treasureEffIconCampColor;
		}
        return treasureEffIconEnemyColor;
    }


}
