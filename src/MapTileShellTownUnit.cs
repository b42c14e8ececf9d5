/*
 * Base shell for city war town tiles. SetData picks one of two ground backgrounds by city. While
 * the building is in the FIGHTING state, it tints that background and the guard flag with the ally
 * or enemy colour, depending on whether the player's alliance holds the building, and shows the
 * defending team count. Outside FIGHTING both the background and the flag are hidden.
 */
using System;
using UnityEngine;

public class MapTileShellTownUnit : MapTileShellBase
{
    /// <summary>
    /// Both colours use 0.78 alpha, so the tinted ground stays partly see-through.
    /// </summary>
    public static Color AllyColor = new Color(0f, 0.37f, 1f, 0.78f);
    public static Color EnemyColor = new Color(1f, 0, 0, 0.78f);

    public MeshRenderer battleBg1;
    public MeshRenderer battleBg7;
    public SpriteRenderer battleFlag;
    public TextMesh lblGuardNum;
    public MeshRenderer curBg;
    public MapTileVO tileVo;

    public override MapViewTileType ViewTileType
    {
        get
        {
            return MapViewTileType.Town;
        }
    }

    public override void OnHeartBeat()
    {
    }

    public void SetData(MapTileVO vo, TileData data)
    {
        this.tileVo = vo;

        //设置tile地面底色
        proto_structs.MapCityWarBuilding realBuilding = data.cityWarBuilding;

        // Only cities with sId 1 look up city_war; city_type 3 uses battleBg7 and everything else
        // uses battleBg1, with the unused background hidden.
        if (realBuilding.cityid.sId == 1)
        {
            GDSKit.city_war war = GDSKit.city_war.GetInstance(realBuilding.cityid.bId);
            if (war.city_type == 3)
            {
                curBg = this.battleBg7;
                this.battleBg1.gameObject.SetActive(false);
            }
            else
            {
                curBg = this.battleBg1;
                if (this.battleBg7 != null)
                {
                    this.battleBg7.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            curBg = this.battleBg1;
            if (this.battleBg7 != null)
            {
                this.battleBg7.gameObject.SetActive(false);
            }
        }

        if (data.cityWarBuilding.state == proto_structs.CityWarState.FIGHTING)
        {
            string myAlliance = App.ProxyMgr.PlayerProxy.player.allianceId;
            // A player without an alliance always counts as enemy, since an empty id never
            // matches.
            bool overtakeByMine = !string.IsNullOrEmpty(myAlliance) && myAlliance.Equals(data.cityWarBuilding.buildingAid);

            this.curBg.gameObject.SetActive(true);
            this.curBg.material.color = overtakeByMine ? AllyColor : EnemyColor;

            // The flag and guard count show only when at least one defending team is present.
            if (data.cityWarBuilding.defTeamNum > 0)
            {
                battleFlag.gameObject.SetActive(true);
                battleFlag.color = overtakeByMine ? AllyColor : EnemyColor;
                lblGuardNum.text = data.cityWarBuilding.defTeamNum.ToString();
            }
            else
            {
                battleFlag.gameObject.SetActive(false);
            }
        }
        else
        {
            this.curBg.gameObject.SetActive(false);
            battleFlag.gameObject.SetActive(false);
        }
    }
}
