/*
 * Holds one march received from the server and answers questions about it for the map and the UI.
 * The server record is kept in m_marchInfo, and the constructor and the MarchInfo setter copy its
 * from and to into the src and dst coordinates. CalcPathDone stores a computed path; once both the
 * record and a path are present, it asks the current MapView to create the march line the first
 * time and to refresh the path on later calls. ResetData clears the created flag, so the next
 * completed path creates the line again. Most other methods are switches over march status or
 * march type that map each listed value to a result and throw NotImplementedException for any
 * value they do not list, while the text methods build localisation keys and pass them through
 * DI18n.T.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MarchVO
{
    /// <summary>
    /// Only CalcPathDone writes this field, setting it to eDCT_FromTo, and nothing here clears it.
    /// So once any path has arrived, every later completed path on an already created line takes
    /// the refresh branch in CheckDataComplete.
    /// </summary>
    private eDataChangeType m_dataChangeType;
    /// <summary>
    /// Every query reads this server record. Assigning a new one through the MarchInfo setter
    /// rebuilds src and dst but leaves the path list, the created flag and the change type as they
    /// were.
    /// </summary>
    private proto_structs.MarchInfo m_marchInfo;
    /// <summary>
    /// Becomes true only after MapView.Current.CreateMarch has actually been called. While no
    /// MapView exists it stays false, so the next CheckDataComplete tries to create the line again.
    /// </summary>
    private bool _hasMarchLineCreate = false;

    /// <summary>
    /// Coord copies of the record's from and to, rebuilt on each assignment of the record;
    /// GetDestinationName looks up the target tile through dst.
    /// </summary>
    public Coord src;
    public Coord dst;
    /// <summary>
    /// Starts as an empty list rather than null, so IsDataComplete's path check already passes
    /// before any path is computed. CalcPathDone replaces this reference with the caller's list
    /// itself.
    /// </summary>
    private List<Coord> _paths = new List<Coord>();

    public delegate void CreateNewCallback (MarchVO march);
    public delegate void DataFromToRefreshCallback (MarchVO march);

    /// <summary>
    /// CheckDataComplete tests this with a bitwise AND. eDCT_FromTo has the value 1 and eDCT_Null
    /// has 0, so the test is true exactly when the FromTo flag is set.
    /// </summary>
    public enum eDataChangeType
    {
        eDCT_Null = 0,
        eDCT_FromTo = 1
    }

    /// <summary>
    /// The visual kind of a march line; GetMarchLineModel folds the server's line models into these
    /// six values.
    /// </summary>
    public enum eMarchLineModel
    {
        eMLM_BattleWin = 0,
        eMLM_BattleLose = 1,
        eMLM_ResourceFull = 2,
        eMLM_ResourceEmpty = 3,
        eMLM_MassMarch = 4,
        eMLM_TransportArmy = 5,
    }

    /// <summary>
    /// The record's from and to are read at once to fill src and dst, so a record must be supplied
    /// here.
    /// </summary>
    public MarchVO(proto_structs.MarchInfo march)
    {
        this.m_marchInfo = march;
		updateScrAndDst();
    }

    /// <summary>
    /// Returns the stored list itself, which is the same list CalcPathDone last received.
    /// </summary>
    public List<Coord> Paths
    {
        get { return _paths; }
    }

    public proto_structs.MarchInfo MarchInfo
    {
        get
        {
            return m_marchInfo;
        }
		set
		{
			m_marchInfo = value;
			updateScrAndDst();
		}
    }

    /// <summary>
    /// Stores the path, marks the start and end as changed and lets CheckDataComplete choose
    /// between creating and refreshing. Example: the first call with a MapView present calls
    /// CreateMarch and sets the flag, and a second call then calls OnCalcNewPath. Passing null does
    /// nothing further, because IsDataComplete rejects it.
    /// </summary>
    public void CalcPathDone(List<Coord> coords)
    {
        _paths = coords;
        m_dataChangeType = eDataChangeType.eDCT_FromTo;
        CheckDataComplete();
    }

    /// <summary>
    /// Clears only the created flag; the record, the path and the change type stay. The next
    /// CalcPathDone therefore calls CreateMarch instead of OnCalcNewPath.
    /// </summary>
    public void ResetData()
    {
        _hasMarchLineCreate = false;
    }

	/// <summary>
	/// Rebuilds both coordinates from the current record; it is called after every replacement of
	/// m_marchInfo.
	/// </summary>
	private void updateScrAndDst()
	{
		src = new Coord(m_marchInfo.from);
		dst = new Coord(m_marchInfo.to);
	}


    /// <summary>
    /// Does nothing until the record and the path are both non-null. Creation is checked before
    /// refreshing, so a march whose line was never created is always created first, even when the
    /// FromTo flag is already set.
    /// </summary>
    private void CheckDataComplete()
    {
        if (!IsDataComplete())
        {
            return;
        }



        if (!_hasMarchLineCreate)
        {
            if(MapView.Current != null)
            {
                // The flag is set only after this call and only inside the MapView check, so a
                // missing view never marks the line as created.
                MapView.Current.CreateMarch(this);
                _hasMarchLineCreate = true;
            }
        }
        else if ((m_dataChangeType & eDataChangeType.eDCT_FromTo) != 0)
        {
            // Reached only when the line already exists and the FromTo flag is set, so the map is
            // told about the new path instead of building a second line.
            if (MapView.Current != null)
            {
                MapView.Current.OnCalcNewPath(this);
            }
        }
    }

    /// <summary>
    /// Checks only for null, so an empty path list counts as complete.
    /// </summary>
    private bool IsDataComplete()
    {
        if (m_marchInfo == null)
        {
            return false;
        }

        if (_paths == null)
        {
            return false;
        }

        return true;
    }

    /** -----------------------------------------------------------
     * 方向描述
     * ----------------------------------------------------------*/
    public string GetOrientationDesc ()
    {
		// The key stays empty for any status not handled below, such as battle, mining or
		// encamped.
		String key = string.Empty;

		// Retreat and mass recall both show the same return text.
		if(MarchInfo.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_RETREAT || MarchInfo.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_RECALL_MASS)
		{
			key = "dialog.march.return";
		}
		else if (MarchInfo.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_MARCHING)
        {
			// A march that carries mass info gets the mass text whatever its type. The type
			// switch, and its throwing default, run only for marches without mass info.
			if(MarchInfo.massMarchInfo == null)
			{
	            // in march
	            switch (MarchInfo.marchType)
	            {
	                case proto_structs.MarchType.ATTACK_MARCH:
	                case proto_structs.MarchType.PVE_BOSS:
					{
						key = "dialog.march.attack";
						break;
					}
	                case proto_structs.MarchType.MINING_MARCH:
					{
						// Gathering is the default; only the RES_ATTACK_MARCH sub type switches
						// the text to attack, and every other sub type keeps gathering.
						key = "dialog.march.gathering";
						if (MarchInfo.subMarchType == proto_structs.MarchSubType.RES_ATTACK_MARCH)
						{
							key = "dialog.march.attack";
						}
						else if (MarchInfo.subMarchType == proto_structs.MarchSubType.RES_GATHER_MARCH)
						{
							key = "dialog.march.gathering";
						}
						break;
					}
	                case proto_structs.MarchType.TRANSPORT_MARCH:
					{
						key = "alliance.transport_target";
						break;
					}
                    case proto_structs.MarchType.ALLIANCE_TERRITORY_TRANS_TROOP_MARCH:
                    {
                        key = "dialog.march.send_troop";
                        break;
                    }
	                case proto_structs.MarchType.REINFORCE_MARCH:
					{
						key = "dialog.march.reinforce";
						break;
					}
	                case proto_structs.MarchType.FRONTIER_FORTRESS_MARCH:
					{
						key = "dialog.march.tofortress";
						break;
					}
	                case proto_structs.MarchType.BOSS_SUMMON_MARCH:
					{
						key = "dialog.march_alliance_boss";
						break;
					}
	                case proto_structs.MarchType.ALLIANCE_TERRITORY_MARCH:
					{
                        // The territory proxy supplies the key here, and like every other key it
                        // is translated by DI18n.T at the end.
                        key = App.ProxyMgr.AllianceTerritoryProxy.GetTerritoryMarchAttackDesc(MarchInfo);
                        break;
					}
	                case proto_structs.MarchType.CAPITAL_MARCH:
					{
						key = "dialog.march.attack";
						break;
					}
	                case proto_structs.MarchType.TREASURE_MARCH:
					{
                        // Looks up the local player's treasure at the target coordinates. With no
                        // treasure found, the owner's own march gets the rob text and another
                        // player's march gets the go-to text. With a treasure found, the owner's
                        // own march gets the treasuring text and another player's march gets the
                        // rob text.
                        proto_structs.Coord coord = MarchInfo.to;
                        proto_structs.TreasureInfo info = App.ProxyMgr.TreasureProxy.FindMyTreasure(coord.x, coord.y);
						if(info == null)
						{
							if (MarchInfo.playerInfo.rpPlayerInfo.playerId.Equals(App.ProxyMgr.PlayerProxy.playerId))
							{
								key = "dialog.march.rob_treasure";
							}
							else
							{
								key = "dialog.march.go_to";
							}
						}
						else
						{
							if (MarchInfo.playerInfo.rpPlayerInfo.playerId.Equals(App.ProxyMgr.PlayerProxy.playerId))
							{
								key = "dialog.march.treasuring";
							}
							else
							{
								key = "dialog.march.rob_treasure";
							}
						}
						break;
					}
                    case proto_structs.MarchType.CITY_WAR_MARCH:
                        {
                            key = "dialog.march.city_war";
                            break;
                        }
                    case proto_structs.MarchType.SPY_MARCH:
                        {
                            key = "button.spy";
                            break;
                        }
                    default:
                        // Every march type not listed above throws.
                        throw new NotImplementedException(MarchInfo.marchType.ToString());
	            }
			}
			else
			{
				//队伍集结
				key = "dialog.march.mass";
			}
        }
        else if (MarchInfo.marchStatus == proto_structs.MarchStatus.MARCH_STATUS_JOIN_MASS)
        {
            // 行军至集结点
            key = "dialog.march.mass_join";
        }

        // Every branch produces a key rather than finished text, and all of them are translated
        // here in one place.
        return DI18n.T(key);
    }

    /** --------------------------------------------------------
     * 获取目标名称
     * --------------------------------------------------------*/
    public string GetDestinationName ()
    {
		// Looks up the tile at dst; when no tile is found, the name is empty.
		MapTileVO mapTile = App.ProxyMgr.MapProxy.GetTile(dst, null);
        if (mapTile == null)
        {
            return string.Empty;
        }

		if (mapTile.type == MapTileType.PVE)
		{
			// The level is part of the key: for example, pveLevel 3 builds
			// "pvetile.pvetile3.name".
			return DI18n.T("pvetile.pvetile"+mapTile.pveLevel+".name");
		}
		else if (mapTile.type == MapTileType.SuperPVE)
		{
			return DI18n.T("pvetile.super_pve.name");
		}
		else if (mapTile.type == MapTileType.SuperResource)
		{
			// The super resource config is chosen by the tile's pveLevel together with camp1, and
			// its name field builds the key.
			GDSKit.super_resource_tile superTile = GDSKit.super_resource_tile.GetInstance(mapTile.pveLevel, mapTile.camp1);
			return DI18n.T("super_resource_tile." + superTile.super_resource_tile_name + ".name");
		}
		else if(mapTile.type == MapTileType.Stronghold)
		{
			GDSKit.border_fortress_rule rule = mapTile.GetStrongholdGDS();
			// A stronghold with no matching rule has no name.
			if(rule == null)
			{
				return string.Empty;
			}
			return DI18n.T("border_fortress."+rule.tile_id+".name");
		}
		else if(mapTile.type == MapTileType.Camp)
		{
			// Camps take their name from the loaded tile data through the static overload. If that
			// data is not loaded yet, coordinate data is requested and control falls through to
			// the final empty return, so this call yields an empty name.
			TileData data = App.ProxyMgr.MapProxy.GetTileData(dst.x, dst.y);
			if (data != null)
			{
				return GetDestinationName(data);
			}
			else
			{
				App.ProxyMgr.MapProxy.RequestCoordData(dst);
			}
		}
        else if (mapTile.type == MapTileType.Capital)
        {
            // The base capital and its fortresses are named by different CapitalWarProxy calls,
            // and a fortress is named by its id.
            if (mapTile.GetCapitalType() == CapitalType.Base)
            {
                return App.ProxyMgr.CapitalWarProxy.GetCapitalName();
            }
            else
            {
                return App.ProxyMgr.CapitalWarProxy.GetFortressName(mapTile.GetCapitalFortressId());
            }
        }
        else if (mapTile.type == MapTileType.TownUnit)
        {
            // 需要查询到urbanId，再反推到城镇Id
            Coord mainCoord = CityWarProxy.GetTownMainCoord(mapTile);//获取建筑主坐标
            // Finds the town config through the building's main coordinate, then joins the town
            // key and the unit key for this tile's index with a space.
            var cityWarGds = App.ProxyMgr.CityWarProxy.GetCityWarGdsByCoord(mainCoord);
            return CityWarProxy.SpliceTownKey(cityWarGds.city_war_id) + " " + CityWarProxy.SpliceTownUnitKey(cityWarGds.city_type, mapTile.index);
        }

        return string.Empty;
    }

    /**--------------------------------------------------------------
     * 获取TileData目标名称
     * -------------------------------------------------------------*/
    public static string GetDestinationName(TileData tileData)
    {
        // The branches are checked in a fixed order and the first non-null data decides the name,
        // so a tile carrying several kinds of data is named by the earliest one.
        if (tileData.cityData != null)
        {
            // The player name is followed directly by the translated castle suffix, with no
            // separator added.
            return tileData.cityData.playerName + DI18n.T("common.player_castle");
        }
        else if (tileData.resourceData != null)
        {
            // The resource name key comes from MapProxy and depends on both the resource type and
            // the level.
            return DI18n.T(MapProxy.GetMapResourceNameKey(tileData.resourceData.resourceType, tileData.resourceData.resourceLevel));
        }
        else if (tileData.treasureData != null)
        {
            int tid = tileData.treasureData.tid;
            // For example, tid 12 builds "treasure.12.name".
            string key = "treasure." + tid.ToString() + ".name";

            return DI18n.T(key);
        }
        else if (tileData.allianceTerritoryData != null)
        {
            return AllianceTerritoryProxy.GetAllianceBuildingName(tileData.allianceTerritoryData.terr.type);
        }
        else if (tileData.allianceBossData != null)
        {
            string icon = string.Empty;
            string name = string.Empty;
            // HasInstance is checked first, so an unknown monster id yields an empty name instead
            // of a failed lookup.
            GDSKit.alliance_boss_configuration gds = GDSKit.alliance_boss_configuration.HasInstance((int)tileData.allianceBossData.monsterId) ? GDSKit.alliance_boss_configuration.GetInstance((int)tileData.allianceBossData.monsterId) : null;
            if (gds == null)
            {
                return string.Empty;
            }

            // Only the name output is used; the icon output is discarded.
            AllianceBossProxy.GetMonsterIconAndName(gds, out icon, out name);

            return name;
        }
        else if (tileData.bossPveData != null)
        {
            // The world boss config supplies the name part of the key, for example "pvetile." +
            // world_boss_name + ".name".
            GDSKit.world_boss_configuration gds = GDSKit.world_boss_configuration.GetInstance(tileData.bossPveData.bossId);
            string key = "pvetile." + gds.world_boss_name + ".name";
            return DI18n.T(key);
        }
        else if (tileData.cityWarBuilding != null)
        {
            // The city config is found by sId, and bId picks the unit within that city for the
            // unit key.
            GDSKit.city_war gds = GDSKit.city_war.GetInstance(tileData.cityWarBuilding.cityid.sId);
            return CityWarProxy.SpliceTownKey(gds.city_war_id) + " " + CityWarProxy.SpliceTownUnitKey(gds.city_type, tileData.cityWarBuilding.cityid.bId);
        }
        return string.Empty;
    }

    /** ------------------------------------------------------
     * 行军路线 人或物品类型
     * ------------------------------------------------------*/
    public eMarchLineModel GetMarchLineModel()
    {
        return GetMarchLineModel(this.m_marchInfo);
    }
    public static eMarchLineModel GetMarchLineModel(proto_structs.MarchInfo marchInfo)
    {
        // BattleLose is also the result for any server line model the switch does not list, so
        // this method never throws.
        eMarchLineModel model = eMarchLineModel.eMLM_BattleLose;
		switch (marchInfo.marchLineModel)
        {
            case proto_structs.MarchLineModel.MARCH_LINE_ATTACK_LOSS:
                model = eMarchLineModel.eMLM_BattleLose;
                break;
            case proto_structs.MarchLineModel.MARCH_LINE_ATTACK_WIN:
            case proto_structs.MarchLineModel.MARCH_LINE_ATTACK_MARCHING:
            case proto_structs.MarchLineModel.MARCH_LINE_GATHER_ATTACK_MARCHING:
            // Reinforce lines, including reinforce retreats, are drawn with the same model as
            // winning or advancing attacks.
            case proto_structs.MarchLineModel.MARCH_LINE_REINFORCE:
            case proto_structs.MarchLineModel.MARCH_LINE_REINFORCE_RETREAT:
                model = eMarchLineModel.eMLM_BattleWin;
                break;
            case proto_structs.MarchLineModel.MARCH_LINE_MASS_MARCHING:
                model = eMarchLineModel.eMLM_MassMarch;
                break;
            case proto_structs.MarchLineModel.MARCH_LINE_GATHER_MARCHING:
            case proto_structs.MarchLineModel.MARCH_LINE_GATHER_EMPTY:
                // Marching to gather and returning empty share the empty-resource model, while a
                // full gather and a transport share the full one.
                model = eMarchLineModel.eMLM_ResourceEmpty;
                break;
            case proto_structs.MarchLineModel.MARCH_LINE_GATHER_FULL:
            case proto_structs.MarchLineModel.MARCH_LINE_TRANSPORT:
                model = eMarchLineModel.eMLM_ResourceFull;
                break;
            case proto_structs.MarchLineModel.MARCH_LINE_TRANS_TROOP:
                model = eMarchLineModel.eMLM_TransportArmy;
                break;
            default:
                break;
        }

        return model;
    }

    /// <summary>
    /// Compares the mapped models, not the raw server values. For example, MARCH_LINE_ATTACK_WIN
    /// and MARCH_LINE_REINFORCE both map to BattleWin and therefore count as the same model.
    /// </summary>
    public bool IsSameModel(proto_structs.MarchInfo newInfo)
    {
        return this.GetMarchLineModel() == GetMarchLineModel(newInfo);
    }

    /** -----------------------------------------------
    * 起止点
    * ------------------------------------------------*/
    public bool IsSamePath(proto_structs.MarchInfo newInfo)
    {
        // Compares the stored record's from and to field by field rather than src and dst. Any
        // other difference between the two records is ignored.
        return this.m_marchInfo.from.x == newInfo.from.x && this.m_marchInfo.from.y == newInfo.from.y &&
            this.m_marchInfo.to.x == newInfo.to.x && this.m_marchInfo.to.y == newInfo.to.y;
    }

    /** --------------------------------
     * 状态
     * ------------------------------*/
    public bool IsSameStatus(proto_structs.MarchInfo newInfo)
    {
        // Returns false if either record lacks job params, even when both lack them, so a missing
        // timer never counts as the same status.
        if (this.m_marchInfo.jobParams == null || newInfo.jobParams == null)
        {
            return false;
        }

        return this.m_marchInfo.jobParams.endAt == newInfo.jobParams.endAt &&
         this.m_marchInfo.jobParams.duration == newInfo.jobParams.duration;
    }

    /** ----------------------------------
     * 行军线起点(移动点在外部存储)
     * -----------------------------------*/
    public bool HasMarchLine()
    {
        // The statuses that draw a line are the same four that IsMarching treats as moving.
        return MarchVO.HasMarchLine(m_marchInfo.marchStatus);
    }

    public static bool HasMarchLine(proto_structs.MarchStatus marchStatus)
    {
        bool result = false;
        switch (marchStatus)
        {
            case proto_structs.MarchStatus.MARCH_STATUS_MARCHING:
            case proto_structs.MarchStatus.MARCH_STATUS_RETREAT:
            case proto_structs.MarchStatus.MARCH_STATUS_JOIN_MASS:
            case proto_structs.MarchStatus.MARCH_STATUS_RECALL_MASS:
                result = true;
                break;
            case proto_structs.MarchStatus.MARCH_STATUS_NOT_RUN:
            case proto_structs.MarchStatus.MARCH_STATUS_ENCAMP:
            case proto_structs.MarchStatus.MARCH_STATUS_DONE:
            case proto_structs.MarchStatus.MARCH_STATUS_WAITING:
            case proto_structs.MarchStatus.MARCH_STATUS_BATTLE:
            case proto_structs.MarchStatus.MARCH_STATUS_MINING:
            case proto_structs.MarchStatus.MARCH_STATUS_WAIT_MASS:
                result = false;
                break;
            default:
                throw new NotImplementedException(marchStatus.ToString());

        }
        return result;
    }
    /** ----------------------------------
     * 是否可以召回(行军召回，野外有断线)
     * ---------------------------------*/
    public bool CanCallBack()
    {
        // Troop marches defer to CanRecallWithBreak, so their answer depends on status, mass role
        // and owner. The two transport types can never be recalled, and any unlisted type throws.
        bool result = false;
        switch (m_marchInfo.marchType)
        {
            case proto_structs.MarchType.ATTACK_MARCH:
            case proto_structs.MarchType.SPY_MARCH:
            case proto_structs.MarchType.MINING_MARCH:
            case proto_structs.MarchType.REINFORCE_MARCH:
            case proto_structs.MarchType.FRONTIER_FORTRESS_MARCH:
            case proto_structs.MarchType.BOSS_SUMMON_MARCH:
            case proto_structs.MarchType.TREASURE_MARCH:
            case proto_structs.MarchType.ALLIANCE_TERRITORY_MARCH:
            case proto_structs.MarchType.PVE_BOSS:
            case proto_structs.MarchType.CAPITAL_MARCH:
            case proto_structs.MarchType.CITY_WAR_MARCH:
                result = this.CanRecallWithBreak();
                break;
            case proto_structs.MarchType.TRANSPORT_MARCH:
            case proto_structs.MarchType.ALLIANCE_TERRITORY_TRANS_TROOP_MARCH:
                result = false;
                break;
            default:
                throw new NotImplementedException(MarchInfo.marchType.ToString());
        }

        return result;
    }

    public bool HasMarchTeam()
    {
        // Splits the march types exactly as CanCallBack does: the types that can be recalled there
        // carry a team here, and the two transport types do not.
        bool result = false;
        switch (MarchInfo.marchType)
        {
            case proto_structs.MarchType.ATTACK_MARCH:
            case proto_structs.MarchType.SPY_MARCH:
            case proto_structs.MarchType.MINING_MARCH:
            case proto_structs.MarchType.REINFORCE_MARCH:
            case proto_structs.MarchType.FRONTIER_FORTRESS_MARCH:
            case proto_structs.MarchType.BOSS_SUMMON_MARCH:
            case proto_structs.MarchType.TREASURE_MARCH:
            case proto_structs.MarchType.ALLIANCE_TERRITORY_MARCH:
            case proto_structs.MarchType.PVE_BOSS:
            case proto_structs.MarchType.CAPITAL_MARCH:
            case proto_structs.MarchType.CITY_WAR_MARCH:
                result = true;
                break;
            case proto_structs.MarchType.TRANSPORT_MARCH:
            case proto_structs.MarchType.ALLIANCE_TERRITORY_TRANS_TROOP_MARCH:
                result = false;
                break;
            default:
                throw new NotImplementedException(MarchInfo.marchType.ToString());
        }

        return result;
    }

    public bool IsHostileToCityMarch()
    {
        // Only ATTACK_MARCH counts as hostile to a city. Every other listed type returns false,
        // and unlisted types throw.
        bool result = false;
        switch (MarchInfo.marchType)
        {
            case proto_structs.MarchType.ATTACK_MARCH:
                result = true;
                break;
            case proto_structs.MarchType.SPY_MARCH:
            case proto_structs.MarchType.MINING_MARCH:
            case proto_structs.MarchType.TRANSPORT_MARCH:
            case proto_structs.MarchType.REINFORCE_MARCH:
            case proto_structs.MarchType.FRONTIER_FORTRESS_MARCH:
            case proto_structs.MarchType.BOSS_SUMMON_MARCH:
            case proto_structs.MarchType.TREASURE_MARCH:
            case proto_structs.MarchType.ALLIANCE_TERRITORY_MARCH:
            case proto_structs.MarchType.ALLIANCE_TERRITORY_TRANS_TROOP_MARCH:
			case proto_structs.MarchType.PVE_BOSS:
            case proto_structs.MarchType.CAPITAL_MARCH:
            case proto_structs.MarchType.CITY_WAR_MARCH:
                result = false;//无主城被攻打
                break;
            default:
                throw new NotImplementedException(MarchInfo.marchType.ToString());
        }

        return result;
    }

    //是否是敌意的军队
    public bool IsHostileMarch()
    {
        // Decided by march type alone, whoever owns the march. Attack, mining, treasure, territory,
        // capital and city war marches count as hostile.
        bool result = false;
        switch (MarchInfo.marchType)
        {
            case proto_structs.MarchType.ATTACK_MARCH:
            case proto_structs.MarchType.MINING_MARCH:
            case proto_structs.MarchType.TREASURE_MARCH:
            case proto_structs.MarchType.ALLIANCE_TERRITORY_MARCH:
            case proto_structs.MarchType.CAPITAL_MARCH:
            case proto_structs.MarchType.CITY_WAR_MARCH:
                result = true;
                break;
            case proto_structs.MarchType.SPY_MARCH:
            case proto_structs.MarchType.TRANSPORT_MARCH:
            case proto_structs.MarchType.REINFORCE_MARCH:
            case proto_structs.MarchType.FRONTIER_FORTRESS_MARCH:
            case proto_structs.MarchType.BOSS_SUMMON_MARCH:
            case proto_structs.MarchType.ALLIANCE_TERRITORY_TRANS_TROOP_MARCH:
            case proto_structs.MarchType.PVE_BOSS:
                result = false;
                break;
            default:
                throw new NotImplementedException(MarchInfo.marchType.ToString());
        }

        return result;
    }

    /// <summary>
    /// 统一压缩生命周期，有计时状态
    /// </summary>
    /// <returns></returns>
    public static bool MarchHasJob(proto_structs.MarchStatus marchStatus)
    {
        // Covers the statuses that run on a timer. It includes everything HasMarchLine covers,
        // plus MINING and WAIT_MASS, which run on a timer but have no moving line.
        bool result = false;
        switch (marchStatus)
        {
            case proto_structs.MarchStatus.MARCH_STATUS_MARCHING:
            case proto_structs.MarchStatus.MARCH_STATUS_RETREAT:
            case proto_structs.MarchStatus.MARCH_STATUS_MINING:
            case proto_structs.MarchStatus.MARCH_STATUS_WAIT_MASS:
            case proto_structs.MarchStatus.MARCH_STATUS_JOIN_MASS:
            case proto_structs.MarchStatus.MARCH_STATUS_RECALL_MASS:
                result = true;
                break;
            case proto_structs.MarchStatus.MARCH_STATUS_NOT_RUN:
            case proto_structs.MarchStatus.MARCH_STATUS_ENCAMP:
            case proto_structs.MarchStatus.MARCH_STATUS_DONE:
            case proto_structs.MarchStatus.MARCH_STATUS_WAITING:
            case proto_structs.MarchStatus.MARCH_STATUS_BATTLE:
                result = false;
                break;
            default:
                throw new NotImplementedException(marchStatus.ToString());
        }

        return result;
    }

    /** ----------------------------
     * 是否有计时
     * ----------------------------*/
    public bool HasJob()
    {
        return MarchHasJob(MarchInfo.marchStatus);
    }

    /** ----------------------------
     * 行军中，可中断
     * ---------------------------*/
    public bool CanRecallWithBreak()
    {
        // While marching, only the local player's own march that is not a mass member can be
        // recalled. JOIN_MASS and WAITING can always be recalled, and every other listed status
        // cannot.
        bool result = false;
        switch (MarchInfo.marchStatus)
        {
            case proto_structs.MarchStatus.MARCH_STATUS_MARCHING:
                // A mass member cannot recall during the march, even when the march is its own.
                if (MarchInfo.massType == proto_structs.MassType.MASS_SLAVE)
                {
                    result = false;
                }
                else if (MarchInfo.playerInfo.rpPlayerInfo.playerId == App.ProxyMgr.PlayerProxy.playerId)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                break;
            case proto_structs.MarchStatus.MARCH_STATUS_JOIN_MASS:
                result = true;
                break;
			case proto_structs.MarchStatus.MARCH_STATUS_WAITING:
				result = true;
				break;
            case proto_structs.MarchStatus.MARCH_STATUS_NOT_RUN:
            case proto_structs.MarchStatus.MARCH_STATUS_ENCAMP:
            case proto_structs.MarchStatus.MARCH_STATUS_RETREAT:
            case proto_structs.MarchStatus.MARCH_STATUS_DONE:
            case proto_structs.MarchStatus.MARCH_STATUS_BATTLE:
            case proto_structs.MarchStatus.MARCH_STATUS_MINING:
            case proto_structs.MarchStatus.MARCH_STATUS_WAIT_MASS:
            case proto_structs.MarchStatus.MARCH_STATUS_RECALL_MASS:
                result = false;
                break;
            default:
                throw new NotImplementedException(MarchInfo.marchStatus.ToString());
        }

        return result;
    }

    /// <summary>
    /// 野外不可中断
    /// </summary>
    /// <returns></returns>
    public bool CanRecallNoBreak()
    {
        // Allows recall only for encamped or mining marches and for mass members still waiting.
        // Together with CanRecallWithBreak, it separates recalls that break a journey from those
        // that do not.
        bool result = false;
        switch (MarchInfo.marchStatus)
        {
            case proto_structs.MarchStatus.MARCH_STATUS_NOT_RUN:
            case proto_structs.MarchStatus.MARCH_STATUS_MARCHING:
            case proto_structs.MarchStatus.MARCH_STATUS_RETREAT:
            case proto_structs.MarchStatus.MARCH_STATUS_DONE:
            case proto_structs.MarchStatus.MARCH_STATUS_WAITING:
            case proto_structs.MarchStatus.MARCH_STATUS_BATTLE:
            case proto_structs.MarchStatus.MARCH_STATUS_JOIN_MASS:
            case proto_structs.MarchStatus.MARCH_STATUS_RECALL_MASS:
                result = false;
                break;
            case proto_structs.MarchStatus.MARCH_STATUS_WAIT_MASS:
                // A massType that is neither master nor slave leaves the result false.
                if (this.MarchInfo.massType == proto_structs.MassType.MASS_MASTER)
                {
                    result = false;    // 队长
                }
                else if (this.MarchInfo.massType == proto_structs.MassType.MASS_SLAVE)
                {
                    result = true;  // 成员
                }
                break;
            case proto_structs.MarchStatus.MARCH_STATUS_ENCAMP:
            case proto_structs.MarchStatus.MARCH_STATUS_MINING:
                result = true;
                break;
            default:
                throw new NotImplementedException(this.MarchInfo.marchStatus.ToString());
        }
        return result;
    }

	public bool IsMassing()
	{
		// This check comes before the switch, so a march without mass info returns false even for
		// a status the switch does not list.
		if(MarchInfo.massMarchInfo == null)
		{
			return false;
		}
		
		bool result = false;
		switch (MarchInfo.marchStatus)
		{
		case proto_structs.MarchStatus.MARCH_STATUS_MARCHING:
		case proto_structs.MarchStatus.MARCH_STATUS_WAITING:
		case proto_structs.MarchStatus.MARCH_STATUS_BATTLE:
		case proto_structs.MarchStatus.MARCH_STATUS_WAIT_MASS:
		case proto_structs.MarchStatus.MARCH_STATUS_JOIN_MASS:
			result = true;
			break;
		case proto_structs.MarchStatus.MARCH_STATUS_NOT_RUN:
		case proto_structs.MarchStatus.MARCH_STATUS_ENCAMP:
		case proto_structs.MarchStatus.MARCH_STATUS_RETREAT:
		case proto_structs.MarchStatus.MARCH_STATUS_DONE:
		case proto_structs.MarchStatus.MARCH_STATUS_MINING:
		case proto_structs.MarchStatus.MARCH_STATUS_RECALL_MASS:
			result = false;
			break;
		default:
			throw new NotImplementedException(MarchInfo.marchStatus.ToString());
		}
		return result;
	}

    /** ------------------------
     * 正向路程
     * ----------------------*/
    public bool IsMarching()
    {
        // The four moving statuses include retreat and mass recall, not only the outbound march.
        bool result = false;
        switch (MarchInfo.marchStatus)
        {
            case proto_structs.MarchStatus.MARCH_STATUS_MARCHING:
            case proto_structs.MarchStatus.MARCH_STATUS_RETREAT:
            case proto_structs.MarchStatus.MARCH_STATUS_JOIN_MASS:
            case proto_structs.MarchStatus.MARCH_STATUS_RECALL_MASS:
                result = true;
                break;
            case proto_structs.MarchStatus.MARCH_STATUS_NOT_RUN:
            case proto_structs.MarchStatus.MARCH_STATUS_ENCAMP:
            case proto_structs.MarchStatus.MARCH_STATUS_DONE:
            case proto_structs.MarchStatus.MARCH_STATUS_WAITING:
            case proto_structs.MarchStatus.MARCH_STATUS_BATTLE:
            case proto_structs.MarchStatus.MARCH_STATUS_MINING:
            case proto_structs.MarchStatus.MARCH_STATUS_WAIT_MASS:
                result = false;
                break;
            default:
                throw new NotImplementedException(MarchInfo.marchStatus.ToString());
        }
        return result;
    }

    /** -----------------------
     * 战斗状态
     * ----------------------*/
    public bool IsBattling()
    {
        // WAITING and BATTLE both count as battling.
        bool result = false;
        switch (MarchInfo.marchStatus)
        {
            case proto_structs.MarchStatus.MARCH_STATUS_WAITING:
            case proto_structs.MarchStatus.MARCH_STATUS_BATTLE:
                result = true;
                break;
            case proto_structs.MarchStatus.MARCH_STATUS_NOT_RUN:
            case proto_structs.MarchStatus.MARCH_STATUS_MARCHING:
            case proto_structs.MarchStatus.MARCH_STATUS_ENCAMP:
            case proto_structs.MarchStatus.MARCH_STATUS_RETREAT:
            case proto_structs.MarchStatus.MARCH_STATUS_DONE:
            case proto_structs.MarchStatus.MARCH_STATUS_MINING:
            case proto_structs.MarchStatus.MARCH_STATUS_WAIT_MASS:
            case proto_structs.MarchStatus.MARCH_STATUS_JOIN_MASS:
            case proto_structs.MarchStatus.MARCH_STATUS_RECALL_MASS:
                result = false;
                break;
            default:
                throw new NotImplementedException(MarchInfo.marchStatus.ToString());
        }
        return result;
    }

    /** -----------------------------------
     * 取队伍的行军中所有类型都有
     * ---------------------------------*/
    public bool IsMine()
    {
        // Compares the record owner's player id with the local player's; the same comparison is
        // used for recall and for the treasure text.
        return MarchInfo.playerInfo.rpPlayerInfo.playerId == App.ProxyMgr.PlayerProxy.playerId;
    }

    /// <summary>
    /// 空闲，移动完成
    /// </summary>
    /// <returns></returns>
    public bool IsIdle()
    {
        // The march is idle only in MARCH_STATUS_DONE.
        return IsMarchIdle(this.MarchInfo.marchStatus);
    }
    public static bool IsMarchIdle(proto_structs.MarchStatus marchStatus)
    {
        bool result = false;
        switch (marchStatus)
        {
            case proto_structs.MarchStatus.MARCH_STATUS_DONE:
                result = true;
                break;
            case proto_structs.MarchStatus.MARCH_STATUS_NOT_RUN:
            case proto_structs.MarchStatus.MARCH_STATUS_MARCHING:
            case proto_structs.MarchStatus.MARCH_STATUS_ENCAMP:
            case proto_structs.MarchStatus.MARCH_STATUS_RETREAT:
            case proto_structs.MarchStatus.MARCH_STATUS_WAITING:
            case proto_structs.MarchStatus.MARCH_STATUS_BATTLE:
            case proto_structs.MarchStatus.MARCH_STATUS_MINING:
            case proto_structs.MarchStatus.MARCH_STATUS_WAIT_MASS:
            case proto_structs.MarchStatus.MARCH_STATUS_JOIN_MASS:
            case proto_structs.MarchStatus.MARCH_STATUS_RECALL_MASS:
                result = false;
                break;
            default:
                throw new NotImplementedException(marchStatus.ToString());
        }
        return result;
    }

    public bool IsRetreat()
    {
        // True only for MARCH_STATUS_RETREAT; a mass recall, although also a return journey, gives
        // false.
        bool result = false;

        switch (MarchInfo.marchStatus)
        {
            case proto_structs.MarchStatus.MARCH_STATUS_RETREAT:
                result = true;
                break;
            case proto_structs.MarchStatus.MARCH_STATUS_NOT_RUN:
            case proto_structs.MarchStatus.MARCH_STATUS_MARCHING:
            case proto_structs.MarchStatus.MARCH_STATUS_ENCAMP:
            case proto_structs.MarchStatus.MARCH_STATUS_DONE:
            case proto_structs.MarchStatus.MARCH_STATUS_WAITING:
            case proto_structs.MarchStatus.MARCH_STATUS_BATTLE:
            case proto_structs.MarchStatus.MARCH_STATUS_MINING:
            case proto_structs.MarchStatus.MARCH_STATUS_WAIT_MASS:
            case proto_structs.MarchStatus.MARCH_STATUS_JOIN_MASS:
            case proto_structs.MarchStatus.MARCH_STATUS_RECALL_MASS:
                result = false;
                break;
            default:
                throw new NotImplementedException(MarchInfo.marchStatus.ToString());
        }
        return result;
    }

}
