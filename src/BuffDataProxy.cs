/*
 * Keeps the player's buff totals split into eleven BuffDataCluster instances by source, and
 * answers each query by adding up one key across those clusters. A cluster is refilled from data
 * tables and other proxies when its EventMgr event arrives. SocketMgr responses add or end item,
 * camp skill, position, exile and capital building buffs one entry at a time. Ending a buff
 * appends the negated value under the same key, so an append and its end must build identical
 * keys. The HeartBeat event expires camp skills and the exile debuff. DoInit must run before any
 * query, because it creates the clusters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using proto_structs;
using common;

/// <summary>
/// Besides the socket callbacks, events arrive through OnEvent, and each event id that DoInit
/// registers has its own case there.
/// </summary>
public class BuffDataProxy:Proxy,EventKit.IEventListener
{
    #region consts
    /// <summary>
    /// Marks "any value" in a key position. It is handed to every BuffDataCluster constructor, and
    /// AppendGDSBuffTable strips trailing copies of it from keys before appending.
    /// </summary>
    public const string WILDCARD = "[*]";

    /// <summary>
    /// Attribute names form the first part of a buff key. Troop type, combat condition or resource
    /// names from the groups below fill the later parts, for example {attack, cavalry, siege}.
    /// </summary>
    public const string BUILDING_SPEED = "build";
    public const string RESEARCH_SPEED = "research_speed";//研究科技
    public const string MARCH_SPEED = "march_speed";
    public const string MARCH_SPEED_OTHER_CAMP = "march_speed_other_camp";
    public const string GATHER_SPEED = "gather_speed";
    public const string TRAINING_SPEED = "train_troop";//训练部队
    public const string TROOP_CAPACITY_ADDITIVE = "troop_capacity_additive";
    public const string CITYWALL_HP_ADDITIVE = "citywall_hp_additive";

    public const string TROOP_ATTACK = "attack";
    public const string TROOP_DEFENCE = "defense";
    public const string TROOP_LIFE = "life";
    public const string TROOP_ATTACK_SPEED = "attack_speed";
    public const string TROOP_MOVE_SPEED = "speed";
    public const string TROOP_RANGE = "range";
    public const string TROOP_LOAD = "load";

    public const string TROOP_HIT =  "hit_ratio";
    public const string TROOP_DODGE = "dodge_ratio";
    public const string TROOP_CRIT = "crit_ratio";
    public const string TROOP_IMPALE = "base_impale";

    public const string GENERAL_LEADERSHIP_ADDITIVE = "general_leadership_additive";

    public const string RESOURCE_PRODUCE = "resource_produce";//资源产量
    public const string RESOURCE_CAPACITY = "resource_capacity";//资源仓库
    public const string RESOURCE_CAPACITY_ADDITIVE = "resource_capacity_additive";
    public const string RESOURCE_COLLECT_CAPACITY = "resource_collect_capacity";
    public const string RESOURCE_COLLECT_CAPACITY_ADDITIVE = "resource_collect_capacity_additive";
    public const string RESOURCE_PROTECT = "resource_protect";
    public const string RESOURCE_PROTECT_ADDITIVE = "resource_protect_additive";
    public const string GAME_LEVEL_INCOME = "game_level_income";//關卡產出

    /// <summary>
    /// Resource names; the resource attributes registered in RegisterClusterDependency take one of
    /// these as their only extra key part.
    /// </summary>
    public const string FOOD = "food";
    public const string WOOD = "wood";
    public const string SILVER = "silver";


    /// <summary>
    /// Troop type names. interactionMap and buffTargetIdMapping turn numeric table ids into these
    /// strings.
    /// </summary>
    public const string INFANTRY = "infantry";//兵种
    public const string PIKEMAN = "pikeman";//兵种
    public const string CAVALRY = "cavalry";//兵种
    public const string ARCHER = "archer";//兵种

    /// <summary>
    /// Combat condition names used as the third key part of troop attributes. buffConditionMapping
    /// maps table ids onto them, with id 5 giving NEITHER and id 0 the wildcard.
    /// </summary>
    public const string NEITHER = "neither";//战斗条件
    public const string SIEGE = "siege";//战斗条件
    public const string CASTLE_DEFENCING = "castle_defencing";
    public const string PVE_RAIDING = "pve_raiding";//战斗条件
    public const string RESOURCE_GATHERING = "resource_gathering";//战斗条件
    public const string FRONT_FORTRESS_RAID = "front_fortress_raid";//前线要塞
    public const string CAPITAL_BUILDING_RAID = "capital_building_raid";//王城要塞
    #endregion

    #region PRIVATE ARGS

    /// <summary>
    /// Filter names that are keys of specialBuffHandlers. An append whose filter equals one of them
    /// goes through the matching tier handler instead of straight into the cluster.
    /// </summary>
    private const string FILTER_BUILDING_SPEED_TIER2 = "build_in_mid_or_high";
    private const string FILTER_BUILDING_SPEED_TIER3 = "build_in_high";
    /// <summary>
    /// Maps a filter string to a handler that decides whether, and under which key, a value is
    /// appended. Filters that are not keys here, including string.Empty, append directly.
    /// </summary>
    private Dictionary<string, Action<BuffDataCluster, double, string[]>> specialBuffHandlers;
    
    /// <summary>
    /// All clusters in a fixed slot order that GetBuff walks. The named fields below alias the same
    /// objects so each source can clear and refill its own cluster.
    /// </summary>
    private BuffDataCluster[] dataClusters;
    private BuffDataCluster playerCluster;
    private BuffDataCluster cityCluster;
    private BuffDataCluster staticCluster;
    private BuffDataCluster researchCluster;
	private BuffDataCluster illustrationCluster;
    private BuffDataCluster itemCluster;
    private BuffDataCluster fortressCluster;
    private BuffDataCluster territoryCluster;
    private BuffDataCluster equipmentCluster;
    private BuffDataCluster itemBuffCluster;
    private BuffDataCluster townCluster;

    #region 战术部署相关
    /// <summary>
    /// Squad interaction buffs from research rows with buff_type 1, grouped by the attribute they
    /// affect. They are kept outside the clusters and read only by GetSquadAttrInteractionBuff.
    /// </summary>
    private Dictionary<string, List<GDSKit.march_team_buff>> squadInteractionBuffs;
    /// <summary>
    /// Translates the numeric troop ids in march_team_buff rows into troop names. It is filled in
    /// the constructor with ids 1 to 4 for troop types and 5 for the wildcard.
    /// </summary>
    private Dictionary<int, string> interactionMap;
    #endregion


    /// <summary>
    /// Only the first slot is named. DoInit and the gather-speed query reach the other slots by
    /// adding offsets to it.
    /// </summary>
    private enum DependencyIndex
    {
        DEPENDENCYCLUSTER_SPECIFIC = 0,
        DEPENDENCYCLUSTER_MAX
    }
    #endregion

    #region 新增，道具buff先搞个私有变量
    /// <summary>
    /// Item buffs the server reports, keyed by buff id. The same id is used as the buff_table id
    /// when the buff's value is appended to or removed from itemBuffCluster.
    /// </summary>
    public Dictionary<long, PlayerItemBuffInfo> item_buff_dic = new Dictionary<long, proto_structs.PlayerItemBuffInfo>();
    //阵营技能
    public Dictionary<int, proto_structs.CampSkill> camp_skill_dic = new Dictionary<int, proto_structs.CampSkill>();
    /// <summary>
    /// Chooses which column of a camp_skill row applies: kingdom_skill_buff when true,
    /// camp_skill_buff otherwise. The same flag must be in force when a skill's buff is ended, or
    /// the negation goes to another buff id.
    /// </summary>
    public bool is_capital_skill_typ =false;
    /// <summary>
    /// Set after the first camp skill message is handled. Until then a switch of skill type has no
    /// earlier entries to remove.
    /// </summary>
    private bool is_skill_inited;
    /// <summary>
    /// Start time and duration of the camp skill that FindShortestCampBuff picked.
    /// CheckBuffRemainingTime tests only this pair on each heartbeat before it scans all skills.
    /// </summary>
    private ulong shortest_camp_buff_start_time;
    private ulong shortest_camp_buff_duration;
    /// <summary>
    /// False means the shortest pair above is not set. FindShortestCampBuff then takes the first
    /// skill it visits, and CheckBuffRemainingTime runs a full scan.
    /// </summary>
    private bool is_shortest_time_inited;
    //阵营职位技能buff
    private List<int> camp_position_buff_list = new List<int>();
    /// <summary>
    /// Buff ids applied for the current capital position, kept so exactly those entries can be
    /// negated when the position changes or disappears.
    /// </summary>
    private List<int> capital_position_buff_list = new List<int>();
    /// <summary>
    /// The exile debuff message currently in force, or null. Its beginAt and overlying fields drive
    /// the remaining-time formula.
    /// </summary>
    public RpCityDestroyDebuff city_destroy_debuff;
    /// <summary>
    /// Buff ids appended to playerCluster for the exile debuff, so they can be negated one by one
    /// when it expires or is replaced.
    /// </summary>
    private List<int> city_destroy_debuff_list = new List<int>();
    //王城要塞占领buff
    public List<uint> occupy_capital_building_list = new List<uint>();
    //城池buff
    private List<int> city_buff_list = new List<int>();
    #endregion
    #region Constructors
    /// <summary>
    /// buildingHandlers is created here because InitBuildingBuffHandlers, called from DoInit, adds
    /// to it, and DoDestroy only clears it.
    /// </summary>
    public BuffDataProxy()
    {
        buildingHandlers = new Dictionary<string, Action<proto_structs.Building>>();
        specialBuffHandlers = new Dictionary<string, Action<BuffDataCluster, double, string[]>>();
        squadInteractionBuffs = new Dictionary<string, List<GDSKit.march_team_buff>>();

        Dictionary<int, string> tmp = new Dictionary<int,string>();
        tmp.Add(1, INFANTRY);
        tmp.Add(2, PIKEMAN);
        tmp.Add(3, CAVALRY);
        tmp.Add(4, ARCHER);
        tmp.Add(5,WILDCARD);
        interactionMap = tmp;
    }

    #endregion
    #region public methods
    /// <summary>
    /// Order matters here. Clusters exist before listeners are registered and before AddStaticBuff
    /// writes, and specialBuffHandlers is filled before any append looks a filter up.
    /// Dictionary.Add throws on a repeated key, so a second DoInit needs DoDestroy in between,
    /// which clears both handler maps.
    /// </summary>
    public override void DoInit()
    {
        // Slot positions are relied on elsewhere. GetArenaBuffWithoutItemBuff skips slot 9
        // (itemBuffCluster), and GetResourceGatherSpeedBuff skips slots 2 (cityCluster) and 7
        // (territoryCluster), so reordering these lines changes what those queries leave out.
        dataClusters = new BuffDataCluster[11];
        dataClusters[(int)DependencyIndex.DEPENDENCYCLUSTER_SPECIFIC] = staticCluster = CreateDataCluster();
        dataClusters[(int)DependencyIndex.DEPENDENCYCLUSTER_SPECIFIC + 1] = playerCluster = CreateDataCluster();
        dataClusters[(int)DependencyIndex.DEPENDENCYCLUSTER_SPECIFIC + 2] = cityCluster = CreateDataCluster();
        dataClusters[(int)DependencyIndex.DEPENDENCYCLUSTER_SPECIFIC + 3] = researchCluster = CreateDataCluster();
		dataClusters [(int)DependencyIndex.DEPENDENCYCLUSTER_SPECIFIC + 4] = illustrationCluster = CreateDataCluster ();
        dataClusters[(int)DependencyIndex.DEPENDENCYCLUSTER_SPECIFIC + 5] = itemCluster = CreateDataCluster();
        dataClusters[(int)DependencyIndex.DEPENDENCYCLUSTER_SPECIFIC + 6] = fortressCluster = CreateDataCluster();
        dataClusters[(int)DependencyIndex.DEPENDENCYCLUSTER_SPECIFIC + 7] = territoryCluster = CreateDataCluster();
        dataClusters[(int)DependencyIndex.DEPENDENCYCLUSTER_SPECIFIC + 8] = equipmentCluster = CreateDataCluster();
        dataClusters[(int)DependencyIndex.DEPENDENCYCLUSTER_SPECIFIC + 9] = itemBuffCluster = CreateDataCluster();
        dataClusters[(int)DependencyIndex.DEPENDENCYCLUSTER_SPECIFIC + 10] = townCluster = CreateDataCluster();
        // Each event registered here has a case in OnEvent, whose default branch throws
        // NotSupportedException.
        App.EventMgr.Register(EventId.PlayerUpdate, this);
        App.EventMgr.Register(EventId.BuildingListReceived, this);
        App.EventMgr.Register(EventId.ResearchDataReceived, this);
        App.EventMgr.Register(EventId.GeneralIllustrationUpdated, this);
        App.EventMgr.Register(EventId.FortressSimpleInfoRecv, this);
        App.EventMgr.Register(EventId.AllianceTrerritoryListUpdate, this);
        App.EventMgr.Register(EventId.CastleSkinChanged, this);
        App.EventMgr.Register(EventId.HeartBeat, this);

        //Add your method into specialBuffHandlers collection
        specialBuffHandlers.Add(FILTER_BUILDING_SPEED_TIER2, Handler_BuildingSpeedInTier2);

        specialBuffHandlers.Add(FILTER_BUILDING_SPEED_TIER3, Handler_BuildingSpeedInTier3);

        InitBuildingBuffHandlers();

        // Runs once. No event clears staticCluster, so these entries stay until DoDestroy clears
        // every cluster.
        AddStaticBuff();
         //道具buff
        App.SocketMgr.AddListener(ResponseId.UPDATE_PLAYER_ITEM_BUFF_INFO, this.OnItemBuffInfoUpdated);
        App.SocketMgr.AddListener(ResponseId.PLAYER_ITEM_BUFF_INFO_LIST, this.OnItemBuffListReceived);
        //阵营技能buff
        App.SocketMgr.AddListener(ResponseId.CAMP_LEADER_SHIP_SKILL_INFO_FOR_BUFF, this.OnCampSkillBuffReceived);
        //驱逐debuff
        App.SocketMgr.AddListener(ResponseId.CITY_DESTROY_DEBUFF, this.OnCityDestroyDebuffBuffReceived);
        //职位
        App.SocketMgr.AddListener(ResponseId.PLAYER, this.CheckPositionBuffAction);
        //王城要塞
        App.SocketMgr.AddListener(ResponseId.CAPITAL_WAR_BUILDING_BUFFS, this.OnCapitalWarBuildingBuffListReceived);
    }

    /// <summary>
    /// Every cluster gets the same wildcard marker and the same dependency layout, so a key means
    /// the same thing in each one and GetBuff can add their results.
    /// </summary>
    private BuffDataCluster CreateDataCluster()
    {
        BuffDataCluster dataCluster = new BuffDataCluster(WILDCARD);

        RegisterClusterDependency(dataCluster);

        return dataCluster;
    }

    /// <summary>
    /// Registers, per attribute, the lists of values for the key positions that follow the
    /// attribute name. The appends and queries in this class build keys in the same shape.
    /// </summary>
    private void RegisterClusterDependency(BuffDataCluster dataCluster)
    {
        // Troop attributes take two positions after the name: troop type first, then combat
        // condition. A full key is therefore like {attack, archer, pve_raiding}.
        string[][] normalTroopDependencies = new string[2][] { 
            new string[]{INFANTRY, PIKEMAN ,CAVALRY ,ARCHER},
            new string[]{NEITHER,SIEGE,CASTLE_DEFENCING,PVE_RAIDING,RESOURCE_GATHERING,FRONT_FORTRESS_RAID,CAPITAL_BUILDING_RAID}
        };

        dataCluster.RegisterDependency(TROOP_ATTACK, normalTroopDependencies);
        dataCluster.RegisterDependency(TROOP_DEFENCE, normalTroopDependencies);
        dataCluster.RegisterDependency(TROOP_LIFE, normalTroopDependencies);
        dataCluster.RegisterDependency(TROOP_MOVE_SPEED, normalTroopDependencies);
        dataCluster.RegisterDependency(TROOP_ATTACK_SPEED, normalTroopDependencies);
        dataCluster.RegisterDependency(TROOP_RANGE, normalTroopDependencies);

        dataCluster.RegisterDependency(TROOP_HIT, normalTroopDependencies);
        dataCluster.RegisterDependency(TROOP_DODGE, normalTroopDependencies);
        dataCluster.RegisterDependency(TROOP_CRIT, normalTroopDependencies);
        dataCluster.RegisterDependency(TROOP_IMPALE, normalTroopDependencies);


        // March speed has only the wildcard in the troop position, so its keys are {march_speed,
        // [*], condition}, which is how AddStaticBuff and GetMarchSpeedBuff build them.
        string[][] position2dDependencies = new string[2][] { 
            new string[]{WILDCARD},
            new string[]{NEITHER,SIEGE,CASTLE_DEFENCING,PVE_RAIDING,RESOURCE_GATHERING,FRONT_FORTRESS_RAID,CAPITAL_BUILDING_RAID}
        };

        dataCluster.RegisterDependency(MARCH_SPEED, position2dDependencies);
        // Leadership is keyed by troop type only, and load by the siege condition only. This
        // matches the two-part keys the building statues, GetLeadershipBuff and GetTroopLoadBuff
        // use.
        dataCluster.RegisterDependency(GENERAL_LEADERSHIP_ADDITIVE, new string[][] { 
            new string[]{ INFANTRY, PIKEMAN ,CAVALRY ,ARCHER } });
        dataCluster.RegisterDependency(TROOP_LOAD, new string[][] { 
            new string[]{SIEGE } });

        // Every resource attribute takes a single resource name after it, as in {resource_produce,
        // food}.
        dataCluster.RegisterDependency(GATHER_SPEED, new string[][] { 
            new string[]{FOOD,WOOD,SILVER}});
        dataCluster.RegisterDependency(RESOURCE_PRODUCE, new string[][] { 
            new string[]{FOOD,WOOD,SILVER}});
        dataCluster.RegisterDependency(RESOURCE_CAPACITY, new string[][] { 
            new string[]{FOOD,WOOD,SILVER}});
        dataCluster.RegisterDependency(RESOURCE_CAPACITY_ADDITIVE, new string[][] { 
            new string[]{FOOD,WOOD,SILVER}});
        dataCluster.RegisterDependency(RESOURCE_COLLECT_CAPACITY, new string[][] { 
            new string[]{FOOD,WOOD,SILVER}});
        dataCluster.RegisterDependency(RESOURCE_COLLECT_CAPACITY_ADDITIVE, new string[][] { 
            new string[]{FOOD,WOOD,SILVER}});
        dataCluster.RegisterDependency(RESOURCE_PROTECT, new string[][] { 
            new string[]{FOOD,WOOD,SILVER}});
        dataCluster.RegisterDependency(RESOURCE_PROTECT_ADDITIVE, new string[][] { 
            new string[]{FOOD,WOOD,SILVER}});
        //关卡收益
        dataCluster.RegisterDependency(GAME_LEVEL_INCOME, new string[][] { 
            new string[]{FOOD,WOOD,SILVER}});
    }

    /// <summary>
    /// Undoes DoInit. Dependencies and data are cleared in every cluster, staticCluster included,
    /// so after a later DoInit the static march speed entries exist again only because
    /// AddStaticBuff runs there.
    /// </summary>
    public override void DoDestroy()
    {
        specialBuffHandlers.Clear();
        buildingHandlers.Clear();
        Utils.Foreach(dataClusters, delegate(BuffDataCluster cluster)
        {
            cluster.ClearDependencies();

            cluster.ClearBuffData();
        });

        App.EventMgr.Remove(EventId.PlayerUpdate, this);
        App.EventMgr.Remove(EventId.BuildingListReceived, this);
        App.EventMgr.Remove(EventId.ResearchDataReceived, this);
        App.EventMgr.Remove(EventId.GeneralIllustrationUpdated, this);
        App.EventMgr.Remove(EventId.FortressSimpleInfoRecv, this);
        App.EventMgr.Remove(EventId.AllianceTrerritoryListUpdate, this);
        App.EventMgr.Remove(EventId.CastleSkinChanged, this);
        App.EventMgr.Remove(EventId.HeartBeat, this);

        // Listeners are removed with the same method group references they were added with, one
        // for each AddListener call in DoInit.
        App.SocketMgr.RmListener(ResponseId.UPDATE_PLAYER_ITEM_BUFF_INFO, this.OnItemBuffInfoUpdated);
        App.SocketMgr.RmListener(ResponseId.PLAYER_ITEM_BUFF_INFO_LIST, this.OnItemBuffListReceived);
        App.SocketMgr.RmListener(ResponseId.CAMP_LEADER_SHIP_SKILL_INFO_FOR_BUFF, this.OnCampSkillBuffReceived);
        App.SocketMgr.RmListener(ResponseId.CITY_DESTROY_DEBUFF, this.OnCityDestroyDebuffBuffReceived);
        App.SocketMgr.RmListener(ResponseId.PLAYER, this.CheckPositionBuffAction);
        App.SocketMgr.RmListener(ResponseId.CAPITAL_WAR_BUILDING_BUFFS, this.OnCapitalWarBuildingBuffListReceived);
        
    }

    #endregion

    #region IEventListener implemenetation

    /// <summary>
    /// Most cases clear the source's own cluster and rebuild it from current proxy state, so a
    /// repeated event never stacks values. The exceptions are HeartBeat and CastleSkinChanged,
    /// which change entries in place.
    /// </summary>
    public void OnEvent(EventId eventId, object param)
    {
        switch (eventId)
        {
            case EventId.PlayerUpdate:
                // The player cluster is rebuilt from scratch. VIP, nobility, new-player, exile and
                // castle skin values are added again from current data, so the order they are
                // added in does not change the sum.
                playerCluster.ClearBuffData();

                AddVIPBuff();
                AddNobilityBuff();
                AddNewPlayerBuffs();
                AddCityDestroyDebuff();
                // A skin id of 0 adds nothing. playerCluster was just cleared, so the current
                // skin's buffs are counted exactly once.
                SkinItemVO usingSkin = App.ProxyMgr.CityProxy.current_castle_skin_;
                if (usingSkin != null && usingSkin.proto.skinId != 0)
                {
                    AddCastleSkinBuff((int)usingSkin.proto.skinId);
                }
                break;
            // Buildings are rebuilt from CityProxy.bdlist, and each building's values are looked
            // up from its own table by level.
            case EventId.BuildingListReceived:
                cityCluster.ClearBuffData();
                AddAllBuildingBuff();
                break;
            // AddAllResearchBuff also clears and refills squadInteractionBuffs, so both research
            // outputs stay in step.
            case EventId.ResearchDataReceived:
                researchCluster.ClearBuffData();

                AddAllResearchBuff();
                break;
            case EventId.GeneralIllustrationUpdated:
                illustrationCluster.ClearBuffData();
                AddAllIllustrationBuff();
            break;

            // fortressCluster also holds camp skill, capital building and position entries.
            // AddFotressBuff adds those back after adding the fortress rows.
            case EventId.FortressSimpleInfoRecv:
                fortressCluster.ClearBuffData();
                AddFotressBuff();
                break;
            case EventId.AllianceTrerritoryListUpdate:
                territoryCluster.ClearBuffData();
                AddTerritoryBuff();
                break;
            // Nothing is rebuilt here. Expired camp skills and an expired exile debuff are negated
            // out of their clusters.
            case EventId.HeartBeat:
                CheckBuffRemainingTime();
                break;

            // param carries the previous skin id. The player cluster is not cleared, so the old
            // skin's values are negated before the current ones are added. For example, changing
            // from skin 3 to skin 5 removes skin 3's buffs and adds skin 5's. A param that is not
            // an int does nothing.
            case EventId.CastleSkinChanged:
                if (param is int)
                {
                    int oldSkinId = (int)param;
                    if (oldSkinId != 0)
                    {
                        EndCastleSkinBuff(oldSkinId);
                    }

                    SkinItemVO currentSkin = App.ProxyMgr.CityProxy.current_castle_skin_;
                    if (currentSkin != null && currentSkin.proto.skinId != 0)
                    {
                        AddCastleSkinBuff((int)currentSkin.proto.skinId);
                    }
                    App.EventMgr.Post(EventId.PlayerItemBuffUpdate, null);
                }
                break;
            default:
                // Reached only by an event id without a case above.
                throw new NotSupportedException();
        }
    }

    #endregion

    #region handlers of buff from different source

    /// <summary>
    /// Parameter values are scaled by 1/10000, so 2000 becomes 0.2 under {march_speed, [*],
    /// front_fortress_raid}. A missing row adds nothing, and int.Parse throws FormatException on
    /// text that is not an integer.
    /// </summary>
    private void AddStaticBuff()
    {
        if (GDSKit.parameter.HasInstance("fortress_march_speedup"))
        {
            int speed = int.Parse(GDSKit.parameter.GetInstance("fortress_march_speedup").parameter_value);
            AppendBuff(staticCluster, string.Empty, speed / 10000.0, new string[]{MARCH_SPEED,WILDCARD,FRONT_FORTRESS_RAID});
        }

        if (GDSKit.parameter.HasInstance("capital_building_march_speedup"))
        {
            int speed = int.Parse(GDSKit.parameter.GetInstance("capital_building_march_speedup").parameter_value);
            AppendBuff(staticCluster, string.Empty, speed / 10000.0, new string[] { MARCH_SPEED, WILDCARD, CAPITAL_BUILDING_RAID });
        }
    }

    /// <summary>
    /// Walks every research with its current level and splits it by buff_type: 2 and 3 go into
    /// researchCluster, and 1 goes into squadInteractionBuffs.
    /// </summary>
    private void AddAllResearchBuff()
    {
        squadInteractionBuffs.Clear();

        ResearchProxy proxy = App.ProxyMgr.ResearchProxy;

        // The research key is passed on as the filter. A key equal to a specialBuffHandlers name
        // would send the value through that building speed handler.
        foreach (var researchPair in proxy.LevelDict)
        {
            // Level 0 or below means the research is not active yet, so no row is read for it.
            if (researchPair.Value <= 0)
            {//目前未激活
                continue;
            }

            if (!GDSKit.research.HasInstance(researchPair.Key, researchPair.Value))
            {
                DebugLogger.LogError(" !!! research GDS 缺少 key : " + researchPair.Key + "^" + researchPair.Value.ToString(), DebuggerType.Common);
                continue;
            }
            
            GDSKit.research research = GDSKit.research.GetInstance(researchPair.Key, researchPair.Value);
            // Target and condition ids are mapped through the static tables, and an id missing
            // from them throws KeyNotFoundException. Trailing wildcards are trimmed later, so
            // target 0 with condition 0 gives the one-part key {buff_type}.
            if (research.buff_type == 2 || research.buff_type == 3)
            {//2,PvE,3PvP
                AppendGDSBuffTable(researchCluster, researchPair.Key, GDSKit.buff_table.GetInstance(research.buff_id),
                                   new string[] { buffTargetIdMapping[research.buff_targetid], 
                                                  buffConditionMapping[research.buff_triggercondition] });
            }
            else if (research.buff_type == 1)
            {//战术部署
				// buff_id is looked up as a string key in march_team_buff.
				HandleSquadInteractionBuff(GDSKit.march_team_buff.GetInstance(research.buff_id.ToString()));
            }
        }
    }

    /// <summary>
    /// A list is created the first time an attribute is seen. Duplicates are not filtered, so the
    /// same row added twice counts twice in GetSquadAttrInteractionBuff.
    /// </summary>
    private void HandleSquadInteractionBuff(GDSKit.march_team_buff buff)
    {
        List<GDSKit.march_team_buff> buffList = null;
        if (!squadInteractionBuffs.TryGetValue(buff.march_team_buff_effect_attr, out buffList))
        {
            buffList = new List<GDSKit.march_team_buff>();
            squadInteractionBuffs.Add(buff.march_team_buff_effect_attr, buffList);
        }

        buffList.Add(buff);
    }

    /// <summary>
    /// Find serves as a loop here. The delegate returns false for every row and the appends are its
    /// side effect. A row's buff is added when the collection count for its quality reaches
    /// need_general_count.
    /// </summary>
    private void AddAllIllustrationBuff()
    {
        IllustrationProxy ip = App.ProxyMgr.IllustrationProxy;
        if (ip == null)
            return;

        GDSKit.general_illustrations.Find(delegate(GDSKit.general_illustrations gds)
        {
            int needGeneralCount = gds.need_general_count;
            int needGeneralQuality = gds.need_general_quality;
            // A quality of 0 is passed to GetCollectionNumberByQuality as -1.
            needGeneralQuality = (needGeneralQuality == 0) ? -1 : needGeneralQuality;
            if (ip.GetCollectionNumberByQuality(needGeneralQuality) >= needGeneralCount)
            {
                AppendGDSBuffTable(illustrationCluster, gds.general_collection_effect_name, GDSKit.buff_table.GetInstance(gds.buff_table_id));
            }

            return false;
        });
    }

    /// <summary>
    /// Exits quietly while the player data is not loaded, and adds nothing at VIP level 0 or below.
    /// The vip row values are appended as they are, without the 1/10000 scaling building rates get.
    /// </summary>
    private void AddVIPBuff()
    {
        if( null == App.ProxyMgr ||
            App.ProxyMgr.PlayerProxy == null ||
            App.ProxyMgr.PlayerProxy.player == null)
            return;

        int vipLevel = App.ProxyMgr.VIPProxy.VIPLevel();
        if (vipLevel <= 0)
        {
            return;
        }

        GDSKit.vip vip = GDSKit.vip.GetInstance(vipLevel);

        AppendBuff(playerCluster, string.Empty, vip.silver_production_speed, new string[] { RESOURCE_PRODUCE, SILVER });
        AppendBuff(playerCluster, string.Empty, vip.food_production_speed, new string[] { RESOURCE_PRODUCE, FOOD });
        AppendBuff(playerCluster, string.Empty, vip.wood_production_speed, new string[] { RESOURCE_PRODUCE, WOOD });

        // Attack and defence use the one-part keys {attack} and {defense}, not the three-part
        // troop keys.
        AppendBuff(playerCluster, string.Empty, vip.troop_attack, new string[] { TROOP_ATTACK });
        AppendBuff(playerCluster, string.Empty, vip.troop_defense, new string[] { TROOP_DEFENCE });

        AppendBuff(playerCluster, string.Empty, vip.march_speed, new string[] { MARCH_SPEED });

        AppendBuff(playerCluster, string.Empty, vip.construction_speed, new string[] { BUILDING_SPEED });
    }

    /// <summary>
    /// The rank comes from GetGloryDat("MyRank") cast to int, and rank 0 or below adds nothing. The
    /// buff rows are appended with no parts, so resource types get their fixed keys and the others
    /// get {buff_type}.
    /// </summary>
    private void AddNobilityBuff()
    {
        int nobilityId = (int)App.ProxyMgr.PlayerProxy.GetGloryDat("MyRank");

        if (nobilityId <= 0)
        {
            return;
        }

        GDSKit.player_nobility nobilityBuffCfg = GDSKit.player_nobility.GetInstance(nobilityId);

        foreach (int buffID in nobilityBuffCfg.rank_buff_id)
        {
            AppendGDSBuffTable(playerCluster, string.Empty, GDSKit.buff_table.GetInstance(buffID));
        }

        AppendBuff(playerCluster, string.Empty, nobilityBuffCfg.rank_leader_ship,
            new string[] { GENERAL_LEADERSHIP_ADDITIVE });
    }

    /// <summary>
    /// The always-true predicate returns every new_player_buff_stats row. Each row uses the
    /// wildcard target and its own trigger condition. For example, condition 3 gives {attack, [*],
    /// pve_raiding}, while condition 0 is trimmed to {attack}.
    /// </summary>
    private void AddNewPlayerBuffs()
    {
        List<GDSKit.new_player_buff_stats> npList = GDSKit.new_player_buff_stats.Find(delegate(GDSKit.new_player_buff_stats g)
        {
            return true;
        });
        for (int i = 0; i < npList.Count; i++)
        {
            GDSKit.buff_table gds = GDSKit.buff_table.GetInstance(npList[i].buff_id);
            AppendGDSBuffTable(playerCluster, string.Empty, gds,
                new string[] { buffTargetIdMapping[0] , buffConditionMapping[npList[i].buff_triggercondition] });
        }
    }

    /// <summary>
    /// Only fortresses held by the player's camp count, and each one's rule row comes from its map
    /// tile. A tile not in MapProxy is skipped, and only rule rows with buff_type 1 point into
    /// buff_table.
    /// </summary>
    private void AddFotressBuff()
    {
        RpFrontierFortressSimpleInfo fessInfo = App.ProxyMgr.BorderFortressProxy.GetSimpleFortressInfo();
        if (fessInfo == null)
            return;
        foreach (FrontierFortressSimple item in fessInfo.simpleInfo)
        {
            if (item.takenBy != App.ProxyMgr.PlayerProxy.player.campType)
                continue;

            MapTileVO mapped = App.ProxyMgr.MapProxy.GetTile(new Coord(item.ffPos.x, item.ffPos.y));
            if (mapped==null)
            {
                continue;
            }
            GDSKit.border_fortress_rule gds = mapped.GetStrongholdGDS();
            if (gds.buff_type == 1)
            {
                AppendGDSBuffTable(fortressCluster, string.Empty, GDSKit.buff_table.GetInstance(gds.buff_id),
                    new string[] { buffTargetIdMapping[0], buffConditionMapping[gds.buff_triggercondition] });
            }

        }
        // Camp-skill, captured capital building and position buffs also live in fortressCluster,
        // which the FortressSimpleInfoRecv event has just cleared. They are added again from
        // camp_skill_dic, occupy_capital_building_list and the player's positions, or they would
        // disappear until the next server message.
        AddFortressBuffWithDic();
        AddCapitalWarFortressBuffWithDic();
        AddFortressBuffWithPosition();
	}

    /// <summary>
    /// Adds nothing outside the alliance territory area. A missing parameter row leaves its value
    /// at 0, and that 0 is still appended. Values are used as read, without scaling.
    /// </summary>
    private void AddTerritoryBuff()
    {
        bool inTerritoryZone = App.ProxyMgr.AllianceTerritoryProxy.IsInTerritoryArea();
        if (!inTerritoryZone)
        {
            return;
        }

        double fpBuffParam = 0;
        if (GDSKit.parameter.HasInstance("territory_food_product_buff"))
        {
            fpBuffParam = Convert.ToDouble(GDSKit.parameter.GetInstance("territory_food_product_buff").parameter_value);
        }

        double wpBuffParam = 0;
        if (GDSKit.parameter.HasInstance("territory_wood_product_buff"))
        {
            wpBuffParam = Convert.ToDouble(GDSKit.parameter.GetInstance("territory_wood_product_buff").parameter_value);
        }

        double spBuffParam = 0;
        if (GDSKit.parameter.HasInstance("territory_silver_product_buff"))
        {
            spBuffParam = Convert.ToDouble(GDSKit.parameter.GetInstance("territory_silver_product_buff").parameter_value);
        }

        double gsBuffParam = 0;
        if (GDSKit.parameter.HasInstance("territory_gather_speed_buff"))
        {
            gsBuffParam = Convert.ToDouble(GDSKit.parameter.GetInstance("territory_gather_speed_buff").parameter_value);
        }

        double ataBuffParam = 0;
        if (GDSKit.parameter.HasInstance("territory_attack_pve_buff"))
        {
            ataBuffParam = Convert.ToDouble(GDSKit.parameter.GetInstance("territory_attack_pve_buff").parameter_value);
        }

        double hpBuffParam = 0;
        if (GDSKit.parameter.HasInstance("territory_hp_pve_buff"))
        {
            hpBuffParam = Convert.ToDouble(GDSKit.parameter.GetInstance("territory_hp_pve_buff").parameter_value);
        }

        // These keys are the ones GetTerritoryBuff reads back from territoryCluster by parameter
        // name.
        AppendBuff(territoryCluster, string.Empty, fpBuffParam, new string[] { RESOURCE_PRODUCE, FOOD });
        AppendBuff(territoryCluster, string.Empty, wpBuffParam, new string[] { RESOURCE_PRODUCE, WOOD });
        AppendBuff(territoryCluster, string.Empty, spBuffParam, new string[] { RESOURCE_PRODUCE, SILVER });

        // The attack and defence bonuses apply only under the pve_raiding condition, for any troop
        // type.
        AppendBuff(territoryCluster, string.Empty, ataBuffParam, new string[] { TROOP_ATTACK, WILDCARD, PVE_RAIDING });
        AppendBuff(territoryCluster, string.Empty, hpBuffParam, new string[] { TROOP_DEFENCE, WILDCARD, PVE_RAIDING });
    }

    #endregion

    #region helpers
    /// <summary>
    /// params lets callers pass either an array or separate strings; the work happens in
    /// DoAppendBuff.
    /// </summary>
    private void AppendBuff(BuffDataCluster cluster, string filter, double value, params string[] parts)
    {
        DoAppendBuff(cluster, filter, value, parts);
    }
    /// <summary>
    /// The filter is used only as a lookup key. String.Empty, research keys, effect names and
    /// building names go straight to the cluster unless one equals a specialBuffHandlers key.
    /// </summary>
    private void DoAppendBuff(BuffDataCluster cluster, string filter, double value, string[] parts)
    {
        if (specialBuffHandlers.ContainsKey(filter))
        {
            specialBuffHandlers[filter](cluster, value, parts);
        }
        else
        {
            cluster.AppendBuff(value, parts);
        }
    }
    /// <summary>
    /// Added with a condition:mid or high land only
    /// </summary>
    /// <param name="cluster"></param>
    /// <param name="value"></param>
    /// <param name="parts"></param>
    private void Handler_BuildingSpeedInTier2(BuffDataCluster cluster, double value, string[] parts)
    {
        // Overwrites parts[0] with BUILDING_SPEED in the caller's array, then appends only if the
        // city tile is neutral or at least level 1. For example, a non-neutral level 0 tile drops
        // the value, and a level 1 tile keeps it. A tile not in MapProxy drops it too.
        Coord position = App.ProxyMgr.CityProxy.city.Coord();

        MapTileVO currentCityTile = App.ProxyMgr.MapProxy.GetTile(position);
        if (currentCityTile != null)
        {
            if (currentCityTile.IsSameCamp(CampType.CAMP_TYPE_NEUTRAL) ||
                currentCityTile.level >= 1)
            {
                parts[0] = BUILDING_SPEED;
                cluster.AppendBuff(value, parts);
            }
        }
    }
    /// <summary>
    /// Added with a condition:high land only
    /// </summary>
    /// <param name="cluster"></param>
    /// <param name="value"></param>
    /// <param name="parts"></param>
    private void Handler_BuildingSpeedInTier3(BuffDataCluster cluster, double value, string[] parts)
    {
        // Same as the tier 2 handler but with a stricter rule: a non-neutral tile must be level 2
        // or higher.
        Coord position = App.ProxyMgr.CityProxy.city.Coord();
        MapTileVO currentCityTile = App.ProxyMgr.MapProxy.GetTile(position);
        if (currentCityTile != null)
        {
            if (currentCityTile.IsSameCamp(CampType.CAMP_TYPE_NEUTRAL) ||
                currentCityTile.level >= 2)
            {
                parts[0] = BUILDING_SPEED;
                cluster.AppendBuff(value, parts);
            }
        }
    }
    #endregion
    /// <summary>
    /// Adds the cluster results for one key over all eleven slots, giving 0 when no cluster holds
    /// anything. How a cluster matches wildcards and shorter keys is left to BuffDataCluster.
    /// </summary>
    public double GetBuff(params string[] parts)
    {
        double result = 0;
        for (int i = 0; i < dataClusters.Length; i++)
        {
            BuffDataCluster cluster = dataClusters[i];
            result += cluster.GetBuff(parts);
        }

        return result;
    }

    /// <summary>
    /// Slot 9 is itemBuffCluster. itemCluster in slot 5 and every other slot are still counted.
    /// </summary>
    public double GetArenaBuffWithoutItemBuff(params string[] parts)
    {
        double result = 0;
        for (int i = 0; i < dataClusters.Length; i++)
        {
            if (i == 9)//道具buff
            {
                continue;
            }
            BuffDataCluster cluster = dataClusters[i];
            result += cluster.GetBuff(parts);
        }

        return result;
    }

    #region consts 使用方法
    /// <summary>
    /// 任何全局类的Buff
    /// </summary>
    /// <param name="condition">城堡防守or PvE攻击</param>
    /// <returns></returns>
    public double GetMarchSpeedBuff(string condition = "")
    {
        // A null or empty condition is read as NEITHER.
        if (string.IsNullOrEmpty(condition))
        {
            return GetBuff(new string[] { MARCH_SPEED, WILDCARD, NEITHER });
        }
        else
        {
            return GetBuff(new string[] { MARCH_SPEED, WILDCARD, condition });
        }
    }


    /// <summary>
    /// 任何战斗中有关部队属性的细分攻击的Buff，Debuff
    /// </summary>
    /// <param name="attr">部队属性</param>
    /// <param name="troopName">兵力种类</param>
    /// <param name="condition">城堡防守or PvE攻击</param>
    /// <returns></returns>
    public double GetTroopAttrBuff(string attr, string troopName = WILDCARD, string condition = NEITHER)
    {
        // The defaults give {attr, [*], neither}. The specific getters below are the same call
        // with the attribute fixed.
        return GetBuff(new string[] { attr, troopName, condition });
    }

    public double GetTroopAttackBuff(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetBuff(new string[] { TROOP_ATTACK, troopName, condition });
    }

    public double GetTroopDefenceBuff(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetBuff(new string[] { TROOP_DEFENCE, troopName, condition });
    }

    public double GetTroopAttackSpeedBuff(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetBuff(new string[] { TROOP_ATTACK_SPEED, troopName, condition });
    }

    public double GetTroopLifeBuff(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetBuff(new string[] { TROOP_LIFE, troopName, condition });
    }

    public double GetTroopMoveSpeedBuff(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetBuff(new string[] { TROOP_MOVE_SPEED, troopName, condition });
    }

    public double GetTroopRangeBuff(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetBuff(new string[] { TROOP_RANGE, troopName, condition });
    }

    public double GetTroopHitBuff(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetBuff(new string[] { TROOP_HIT, troopName, condition });
    }

    public double GetTroopDodgeBuff(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetBuff(new string[] { TROOP_DODGE, troopName, condition });
    }

    public double GetTroopCritBuff(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetBuff(new string[] { TROOP_CRIT, troopName, condition });
    }

    public double GetTroopImpaleBuff(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetBuff(new string[] { TROOP_IMPALE, troopName, condition });
    }

	public double GetTroopLoadBuff(bool isSiege)
	{
		// The siege key {load, siege} is the one HDL_RobCenter fills. The other branch queries the
		// bare {load} key.
		if (isSiege) { 
			return GetBuff(new string[] { TROOP_LOAD, SIEGE });
		}
		else {
			return GetBuff(new string[] { TROOP_LOAD });
		}

	}

	//部队统帅
    public int GetLeadershipBuff(string troopName = "") 
    {
        // Convert.ToInt32 rounds to the nearest integer, with ties to even, so a summed 2.5 gives
        // 2 and 3.5 gives 4. A sum outside the int range throws OverflowException.
        if (string.IsNullOrEmpty(troopName)) {
            return Convert.ToInt32(GetBuff(new string[] { GENERAL_LEADERSHIP_ADDITIVE }));
        }
        return Convert.ToInt32(GetBuff(new string[] { GENERAL_LEADERSHIP_ADDITIVE, troopName }));
    }
    #endregion

    #region 竞技场单独使用不对许任何道具进行加成
    /// <summary>
    /// These arena getters build the same keys as the normal getters above but sum through
    /// GetArenaBuffWithoutItemBuff, so itemBuffCluster is left out.
    /// </summary>
    public double GetTroopAttrBuff_Arena(string attr, string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetArenaBuffWithoutItemBuff(new string[] { attr, troopName, condition });
    }

    public double GetTroopAttackBuff_Arena(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetArenaBuffWithoutItemBuff(new string[] { TROOP_ATTACK, troopName, condition });
    }

    public double GetTroopDefenceBuff_Arena(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetArenaBuffWithoutItemBuff(new string[] { TROOP_DEFENCE, troopName, condition });
    }

    public double GetTroopAttackSpeedBuff_Arena(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetArenaBuffWithoutItemBuff(new string[] { TROOP_ATTACK_SPEED, troopName, condition });
    }

    public double GetTroopLifeBuff_Arena(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetArenaBuffWithoutItemBuff(new string[] { TROOP_LIFE, troopName, condition });
    }

    public double GetTroopMoveSpeedBuff_Arena(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetArenaBuffWithoutItemBuff(new string[] { TROOP_MOVE_SPEED, troopName, condition });
    }

    public double GetTroopRangeBuff_Arena(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetArenaBuffWithoutItemBuff(new string[] { TROOP_RANGE, troopName, condition });
    }

    public double GetTroopHitBuff_Arena(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetArenaBuffWithoutItemBuff(new string[] { TROOP_HIT, troopName, condition });
    }

    public double GetTroopDodgeBuff_Arena(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetArenaBuffWithoutItemBuff(new string[] { TROOP_DODGE, troopName, condition });
    }

    public double GetTroopCritBuff_Arena(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetArenaBuffWithoutItemBuff(new string[] { TROOP_CRIT, troopName, condition });
    }

    public double GetTroopImpaleBuff_Arena(string troopName = WILDCARD, string condition = NEITHER)
    {
        return GetArenaBuffWithoutItemBuff(new string[] { TROOP_IMPALE, troopName, condition });
    }

    public double GetTroopLoadBuff_Arena(bool isSiege)
    {
        if (isSiege)
        {
            return GetArenaBuffWithoutItemBuff(new string[] { TROOP_LOAD, SIEGE });
        }
        else
        {
            return GetArenaBuffWithoutItemBuff(new string[] { TROOP_LOAD });
        }

    }

    //部队统帅
    public int GetLeadershipBuff_Arena(string troopName = "")
    {
        if (string.IsNullOrEmpty(troopName))
        {
            // Rounds like GetLeadershipBuff, over the sum without itemBuffCluster.
            return Convert.ToInt32(GetArenaBuffWithoutItemBuff(new string[] { GENERAL_LEADERSHIP_ADDITIVE }));
        }
        return Convert.ToInt32(GetArenaBuffWithoutItemBuff(new string[] { GENERAL_LEADERSHIP_ADDITIVE, troopName }));
    }
    #endregion


    /// <summary>
    /// 资源类效果，各处都可能出现
    /// </summary>
    /// <param name="rt">资源类型</param>
    /// <returns></returns>
    public double GetResourceProduceBuff(CityProxy.ResType rt)
    {
        // The resource enum is turned into its name through CityProxy.ResTypeNameDic, and the key
        // becomes {resource_produce, name}.
        string resName = CityProxy.ResTypeNameDic[(int)rt];
        return GetBuff(new string[] { RESOURCE_PRODUCE, resName });
    }

    /// <summary>
    /// 资源类效果，各处都可能出现
    /// </summary>
    /// <param name="rt">资源类型</param>
    /// <returns></returns>
    public double GetResourceGatherSpeedBuff(CityProxy.ResType rt)
    {
        // Unlike GetBuff, this skips slots 7 (territoryCluster) and 2 (cityCluster). The gather
        // rates HDL_TransportField writes into cityCluster are therefore not part of this sum.
        string resName = CityProxy.ResTypeNameDic[(int)rt];
        double buff = 0;
        for (uint i = 0; i < dataClusters.Length; i++)
        {
            if (i == (int)DependencyIndex.DEPENDENCYCLUSTER_SPECIFIC + 7 || 
                i == (int)DependencyIndex.DEPENDENCYCLUSTER_SPECIFIC + 2)
            {
                continue;
            }
            BuffDataCluster cluster = dataClusters[i];
            buff += cluster.GetBuff(new string[] { GATHER_SPEED, resName });
        }
        return buff;
    }

    /// <summary>
    /// 资源储量
    /// </summary>
    /// <param name="rt"></param>
    /// <returns></returns>
    public int GetResourceCapacityAdditiveBuff(CityProxy.ResType rt)
    {
        string resName = CityProxy.ResTypeNameDic[(int)rt];
        // The additive capacity is rounded to int like the leadership value, ties going to the
        // even number.
        return Convert.ToInt32(GetBuff(new string[] { RESOURCE_CAPACITY_ADDITIVE, resName }));
    }

    /// <summary>
    /// 资源储量
    /// </summary>
    /// <param name="rt"></param>
    /// <returns></returns>
    public double GetResourceCapacityBuff(CityProxy.ResType rt)
    {
        string resName = CityProxy.ResTypeNameDic[(int)rt];
        return GetBuff(new string[] { RESOURCE_CAPACITY, resName });
    }

	/// <summary>
	/// 资源储量
	/// </summary>
	/// <param name="rt"></param>
	/// <returns></returns>
	public int GetResourceCollectCapAdditiveBuff(CityProxy.ResType rt)
	{
		string resName = CityProxy.ResTypeNameDic[(int)rt];
		return Convert.ToInt32(GetBuff(new string[] { RESOURCE_COLLECT_CAPACITY_ADDITIVE, resName }));
	}
	
	/// <summary>
	/// 资源储量
	/// </summary>
	/// <param name="rt"></param>
	/// <returns></returns>
	public double GetResourceCollectCapBuff(CityProxy.ResType rt)
	{
		string resName = CityProxy.ResTypeNameDic[(int)rt];
		return GetBuff(new string[] { RESOURCE_COLLECT_CAPACITY, resName });
	}

    //资源保护
	public int GetResourceProtectAdditiveBuff(CityProxy.ResType rt)
	{
		string resName = CityProxy.ResTypeNameDic[(int)rt];
		return Convert.ToInt32(GetBuff(new string[] { RESOURCE_PROTECT_ADDITIVE, resName }));
	}

    //资源保护
	public double GetResourceProtectBuff(CityProxy.ResType rt)
	{
		string resName = CityProxy.ResTypeNameDic[(int)rt];
		return GetBuff(new string[] { RESOURCE_PROTECT, resName });
	}

    /// <summary>
    /// Get the buff of game level income
    /// 玩家关卡收益---参数：resName：资源名（silver,wood,food)
    /// </summary>
    /// <param name="resName"></param>
    /// <returns></returns>
    public double GetGameLevelIncomeBuff(string resName)
    {
        // resName is used as given, so it must be one of the resource names registered for
        // GAME_LEVEL_INCOME.
        return GetBuff(new string[] { GAME_LEVEL_INCOME, resName });
    }

    #region buffs from territory's bless
    /// <summary>
    /// 获取领地相关加成buff
    /// </summary>
    /// <param name="buff_name">territory_food_product_buff, territory_silver_product_buff,territory_wood_product_buff,territory_attack_pve_buff,territory_hp_pve_buff</param>
    /// <returns></returns>
    public double GetTerritoryBuff(string buff_name)
    {
        // Reads only territoryCluster, with the same keys AddTerritoryBuff wrote. A name not
        // listed logs an error and returns 0.
        switch (buff_name)
        {
            case "territory_food_product_buff":
                return this.territoryCluster.GetBuff(new string[] { RESOURCE_PRODUCE, FOOD });
            case "territory_wood_product_buff":
                return this.territoryCluster.GetBuff(new string[] { RESOURCE_PRODUCE, WOOD });
            case "territory_silver_product_buff":
                return this.territoryCluster.GetBuff(new string[] { RESOURCE_PRODUCE, SILVER });
            case "territory_attack_pve_buff":
                return this.territoryCluster.GetBuff(new string[] { TROOP_ATTACK, WILDCARD, PVE_RAIDING });
            case "territory_hp_pve_buff":
                return this.territoryCluster.GetBuff(new string[] { TROOP_DEFENCE, WILDCARD, PVE_RAIDING });
            default:
                DebugLogger.LogError("GetTerritoryBuff :未处理的buff名", DebuggerType.Common);
                return 0;
        }
    }
    #endregion


    #region interaction buffs within squad

    /// <summary>
    /// Sums only rows whose condition is "count" and whose effect is "buff_foreach_count" and that
    /// target troopType. Each such row adds its value once per general in the team who has troops
    /// of the condition type. For example, a value of 0.02 with three such generals gives 0.06. An
    /// attribute with no rows returns 0.
    /// </summary>
    public double GetSquadAttrInteractionBuff(string attr, string troopType, MarchTeam team)
    {
        double result = 0;
        List<GDSKit.march_team_buff> buffList = null;
        if (!squadInteractionBuffs.TryGetValue(attr, out buffList))
        {//bypass
            return result;
        }

        foreach (var buff in buffList)
        {
            if (buff.march_team_buff_condition == "count"
                && buff.march_team_buff_effect == "buff_foreach_count")
            {
                // A target id outside interactionMap's keys 1 to 5 throws KeyNotFoundException.
                if (troopType != interactionMap[buff.march_team_buff_effect_target])
                {//bypass
                    continue;
                }

                foreach (General general in team.generalList)
                {
                    // Generals with unitQty 0 are not counted.
                    if (general.unitQty != 0
                        && general.unitType == interactionMap[buff.march_team_buff_condition_target])
                    {
                        result += buff.march_team_buff_value;
                    }
                }
            }
        }

        return result;
    }
    #endregion

    #region general combo buffs

    /// <summary>
    /// Only combos whose had_generals include this general's name contribute. Within them, every
    /// buff id of every active effect is looked up, and its buff_value is added when its buff_type
    /// string equals attr.
    /// </summary>
    public double GetGeneralComboBuff(List<GeneralProxy.GeneralCombInfo> comboInfoList, General general, string attr)
    {
        double result = 0;
        for (int i = 0; i < comboInfoList.Count; ++i)
        {
            GeneralProxy.GeneralCombInfo comboInfo = comboInfoList[i];
            if (!comboInfo.had_generals.Contains(general.name))
            {
                continue;
            }

            for (int j = 0; j < comboInfo.activeEffect.Count; ++j)
            {
                GeneralProxy.GeneralComboEffect comboEffect = comboInfo.activeEffect[j];
                for (int k = 0; k < comboEffect.buffIds.Count; ++k)
                {
                    int buffId = comboEffect.buffIds[k];
                    GDSKit.buff_table buffTable = GDSKit.buff_table.GetInstance(buffId);
                    if (buffTable.buff_type == attr)
                    {
                        result += buffTable.buff_value;
                    }
                }
            }
        }

        return result;
    }
    #endregion

    #region general equipment buff
    /// <summary>
    /// Sums base and random property values that match type over the items the general wears. With
    /// nothing worn, meaning a null map, the result is 0.
    /// </summary>
    public int GetGeneralEquipmentAdditive(proto_structs.General general, proto_structs.EquipmentPropertyType type)
    {
        int additive = 0;
        EquipmentProxy equipmentProxy = App.ProxyMgr.EquipmentProxy;
		Dictionary<proto_structs.EquipmentPostion, proto_structs.Equipment> equipments = equipmentProxy.GetEquipmentGeneralWear(general.id);
        if (equipments != null)
        {
            foreach (var eqt in equipments.Values)
            {
                EquipmentCacheData cacheData = equipmentProxy.GetEquipmentCacheData(eqt);
                if (type == cacheData.basePropertie.type)
                {
                    additive += cacheData.basePropertie.value;
                }

                if (cacheData.randomProperties != null)
                {
                    for (int j = 0; j < cacheData.randomProperties.Count; j++)
                    {
                        EquipmentCacheData.EquipmentBasePropertyCache ebpc = cacheData.randomProperties[j];
                        if (type == ebpc.type)
                        {
                            additive += ebpc.value;
                        }
                    }
                }
            }
        }

        return additive;
    }

    /// <summary>
    /// Same sum as GetGeneralEquipmentAdditive, but over a supplied list. A null or empty list
    /// returns 0.
    /// </summary>
    public int GetEquipmentAdditive(List<proto_structs.Equipment> equipments, proto_structs.EquipmentPropertyType type)
    {
        int additive = 0;
        if (equipments != null
            && equipments.Count > 0)
        {
            EquipmentProxy equipmentProxy = App.ProxyMgr.EquipmentProxy;
            foreach (var eqt in equipments)
            {
                EquipmentCacheData cacheData = equipmentProxy.GetEquipmentCacheData(eqt);
                if (type == cacheData.basePropertie.type)
                {
                    additive += cacheData.basePropertie.value;
                }

                if (cacheData.randomProperties != null)
                {
                    for (int j = 0; j < cacheData.randomProperties.Count; j++)
                    {
                        EquipmentCacheData.EquipmentBasePropertyCache ebpc = cacheData.randomProperties[j];
                        if (type == ebpc.type)
                        {
                            additive += ebpc.value;
                        }
                    }
                }
            }
        }

        return additive;
    }

    /// <summary>
    /// Adds special buffs only. A type 1 entry counts when its mapped attribute equals attribute,
    /// its target is the general's unit type or the wildcard, and its trigger condition is 0. A
    /// type 2 entry counts when its buff_table buff_type equals attribute.
    /// </summary>
    public double GetGeneralEquipmentBuff(proto_structs.General general, string attribute)
    {
        EquipmentProxy equipmentProxy = App.ProxyMgr.EquipmentProxy;
		Dictionary<proto_structs.EquipmentPostion, proto_structs.Equipment> equipments = equipmentProxy.GetEquipmentGeneralWear(general.id);
        if (equipments == null)
        {
            return 0;
        }

        double result = 0;
        foreach (var eqt in equipments)
        {
            proto_structs.Equipment tEqt = eqt.Value;
            if (tEqt.specialBuffs != null)
            {
                for (int i = 0; i < tEqt.specialBuffs.Count; i++)
                {
                    proto_structs.EquipmentProperty ep = tEqt.specialBuffs[i];
                    //武器将领
                    if (ep.type == 1)
                    {
                        GDSKit.general_skill_effect sEffect = GDSKit.general_skill_effect.GetInstance(ep.id);
                        // The mapping indexers throw KeyNotFoundException for ids missing from the
                        // static tables below.
                        string attrType = buffAttributeMapping[sEffect.basic_effect_id];
                        string target = buffTargetIdMapping[sEffect.target_id];
                        string condition = buffConditionMapping[sEffect.triggercondition];
                        if (attrType == attribute)
                        {
                            if (general.unitType == target || target == WILDCARD)
                            {
                                if (condition == WILDCARD)
                                {

                                    result += sEffect.value;
                                }

                            }
                        }
                    }
                    //军师装备Buff
                    else if (ep.type == 2)
                    {
                        GDSKit.buff_table bTable = GDSKit.buff_table.GetInstance(ep.id);
                        if (bTable.buff_type == attribute)
                        {
                            result += bTable.buff_value;
                        }
                    }
                }
            }
        }

        return result;
    }
    #endregion
    #region private arg


    /// <summary>
    /// Maps general_skill_effect basic_effect_id values 1 to 13 onto attribute names.
    /// </summary>
    private static Dictionary<int, string> buffAttributeMapping = new Dictionary<int, string>()
    {
        {1,TROOP_ATTACK},
        {2,TROOP_DEFENCE},
        {3,TROOP_LIFE},
        {4,TROOP_MOVE_SPEED},
        {5,TROOP_ATTACK_SPEED},
        {6,TROOP_RANGE},
        {7,GATHER_SPEED},
        {8,MARCH_SPEED},
        {9,TROOP_LOAD},
        {10,TROOP_HIT},
        {11,TROOP_DODGE},
        {12,TROOP_CRIT},
        {13,TROOP_IMPALE},
    };

    /// <summary>
    /// Target id 0 means any troop, and 1 to 4 are the troop types.
    /// </summary>
    private static Dictionary<int, string> buffTargetIdMapping = new Dictionary<int, string>()
    {
        {0,WILDCARD},
        {1,INFANTRY},
        {2,PIKEMAN},
        {3,CAVALRY},
        {4,ARCHER},
    };

    /// <summary>
    /// Condition id 0 is the wildcard, which trailing-wildcard trimming removes from a key. Id 5 is
    /// NEITHER, which stays in the key.
    /// </summary>
    private static Dictionary<int, string> buffConditionMapping = new Dictionary<int, string>()
    {
        {0,WILDCARD},
        {1,SIEGE},
        {2,CASTLE_DEFENCING},
        {3,PVE_RAIDING},
        {4,RESOURCE_GATHERING},
        {5,NEITHER},


    };

    #endregion

    #region 新增道具buff

    /// <summary>
    /// For a known id, the buff is checked for expiry. A timed buff (typ 1) ends when startat +
    /// duration is at or before the server time; for example, startat 1000 and duration 600 end at
    /// 1600. A typ 2 buff ends when its duration is 0 or less. Listeners hear about every update.
    /// </summary>
    private void OnItemBuffInfoUpdated(object vo)
    {
        RpPlayerItemBuffUpdate rp=vo as RpPlayerItemBuffUpdate;
        if (item_buff_dic.ContainsKey(rp.buffinfo.buffid) )//存在buff，修改时间
        {
            bool isOver = false;
            if (rp.buffinfo.typ == 1)
            {
                if ((rp.buffinfo.duration + rp.buffinfo.startat) <= (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime )
                {
                    isOver = true;
                }
            }
            else if (rp.buffinfo.typ==2 )
            {
                if (rp.buffinfo.duration <= 0)
                {
                    isOver = true;
                }
            }

            if (isOver)
            {//buff结束
                // The record is dropped and the value negated under the same key it was appended
                // with, because both calls pass no parts.
                item_buff_dic.Remove(rp.buffinfo.buffid);
                EndGDSBuffItemBuff(itemBuffCluster, string.Empty, GDSKit.buff_table.GetInstance((int)rp.buffinfo.buffid));
            }
            else
            {
                // Only the record is replaced. Its value has been in itemBuffCluster since the id
                // was first seen, so appending again would count it twice.
                item_buff_dic[rp.buffinfo.buffid] = rp.buffinfo;
            }
            
        }
        else //新buff
        {
            item_buff_dic.Add(rp.buffinfo.buffid, rp.buffinfo);
            AppendGDSBuffTable(itemBuffCluster, string.Empty, GDSKit.buff_table.GetInstance((int)rp.buffinfo.buffid));
        }
        
        App.EventMgr.Post(EventId.PlayerItemBuffUpdate,null);
    }

    private void OnItemBuffListReceived(object vo)
    {
        RpPlayerItemBuffList rp=vo as RpPlayerItemBuffList;
        // The dictionary and itemBuffCluster are both emptied here, so the list replaces what was
        // held before.
        item_buff_dic.Clear();
        itemBuffCluster.ClearBuffData();
        for(int i=0;i< rp.bufflists.Count;i++)
        {
            // After the clears above, only a repeat inside this message can hit this. Its first
            // occurrence is kept and the rest are logged and skipped.
            if (item_buff_dic.ContainsKey(rp.bufflists[i].buffid))
            {
                DebugLogger.LogError(" OnItemBuffListReceived :重复的buff id ！！",DebuggerType.Common);
                continue;
            }
            item_buff_dic.Add(rp.bufflists[i].buffid, rp.bufflists[i]);
            AppendGDSBuffTable(itemBuffCluster, string.Empty, GDSKit.buff_table.GetInstance((int)rp.bufflists[i].buffid));
        }
        App.EventMgr.Post(EventId.PlayerItemBuffUpdate, null);
    }

    /// <summary>
    /// Merges the message into camp_skill_dic. Skills not in the message stay held until
    /// CheckBuffRemainingTime finds them expired.
    /// </summary>
    private void OnCampSkillBuffReceived(object vo)
    {
        is_shortest_time_inited = false;
        RpCampLeaderSkills rp = vo as RpCampLeaderSkills;
        // ClearFortressSkillBuff has to run before is_capital_skill_typ is overwritten below.
        // EndCampSkillBuff picks the kingdom or camp column from that flag, so the old flag must
        // still be in force to negate the entries that were added with it.
        if (rp.isCapitalCamp != is_capital_skill_typ)
        {//切换camp技能
            if (is_skill_inited)
            {
                ClearFortressSkillBuff();
            }    
        }
        is_capital_skill_typ = rp.isCapitalCamp;
        for (int i = 0; i < rp.skills.Count; i++)
        {
            // A known id only has its record refreshed. Its buff was appended when the id first
            // arrived.
            if (camp_skill_dic.ContainsKey((int)rp.skills[i].id))
            {
                camp_skill_dic[(int)rp.skills[i].id] = rp.skills[i];
            }
            else
            {
                camp_skill_dic.Add((int)rp.skills[i].id, rp.skills[i]);
                GDSKit.camp_skill gds = GDSKit.camp_skill.GetInstance((int)rp.skills[i].id);
                if (is_capital_skill_typ)
                {
                    // Only the first entry of the skill's buff array is read, and only a buff_type
                    // of 2 is applied to fortressCluster.
                    if (gds.kingdom_skill_buff[0].buff_type == 2)
                    {
                        AppendGDSBuffTable(fortressCluster, string.Empty, GDSKit.buff_table.GetInstance(gds.kingdom_skill_buff[0].buff_id));
                    }
                }
                else
                {
                    if (gds.camp_skill_buff[0].buff_type == 2)
                    {
                        AppendGDSBuffTable(fortressCluster, string.Empty, GDSKit.buff_table.GetInstance(gds.camp_skill_buff[0].buff_id));
                    }
                }
            }
               
        }
        // The shortest-expiry choice is worked out again from the merged set, since
        // is_shortest_time_inited was reset at the top.
        FindShortestCampBuff();
        App.EventMgr.Post(EventId.OnBuffDialogListUpdate,null);
        is_skill_inited = true;
    }

    /// <summary>
    /// Negates every held skill's entry under the current skill type, then forgets the skills and
    /// the tracked shortest expiry.
    /// </summary>
    private void ClearFortressSkillBuff()
    {
        foreach (int key in camp_skill_dic.Keys)
        {
            EndCampSkillBuff(GDSKit.camp_skill.GetInstance(key));
        }
        camp_skill_dic.Clear();
        shortest_camp_buff_start_time = 0;
        shortest_camp_buff_duration = 0;
        is_shortest_time_inited = false;
    }

    /// <summary>
    /// Takes away the entry that was added for the skill under the current skill type, and only
    /// when its buff_type is 2.
    /// </summary>
    private void EndCampSkillBuff(GDSKit.camp_skill gds)
    {
        // Mirrors the adds in OnCampSkillBuffReceived and AddFortressBuffWithDic: the same [0]
        // entry, the same buff_type test and no parts, so the negation lands on the key the value
        // went to.
        if (is_capital_skill_typ)
        {
            if (gds.kingdom_skill_buff[0].buff_type == 2)
            {
                EndGDSBuffItemBuff(fortressCluster, string.Empty, GDSKit.buff_table.GetInstance(gds.kingdom_skill_buff[0].buff_id));
            }
        }
        else if (gds.camp_skill_buff[0].buff_type == 2)
        {
            EndGDSBuffItemBuff(fortressCluster, string.Empty, GDSKit.buff_table.GetInstance(gds.camp_skill_buff[0].buff_id));
        }
    }

    /// <summary>
    /// Adds the buff of every held camp skill back into fortressCluster under the current skill
    /// type, after the fortress event has cleared it.
    /// </summary>
    private void AddFortressBuffWithDic()
    {
        foreach (proto_structs.CampSkill item in camp_skill_dic.Values)
        {
            GDSKit.camp_skill gds = GDSKit.camp_skill.GetInstance((int)item.id);
            if (is_capital_skill_typ)
            {
                if (gds.kingdom_skill_buff[0].buff_type == 2)
                {
                    AppendGDSBuffTable(fortressCluster, string.Empty, GDSKit.buff_table.GetInstance(gds.kingdom_skill_buff[0].buff_id));
                }
            }
            else
            {
                if (gds.camp_skill_buff[0].buff_type == 2)
                {
                    AppendGDSBuffTable(fortressCluster, string.Empty, GDSKit.buff_table.GetInstance(gds.camp_skill_buff[0].buff_id));
                }
            }
        }
    }

    /// <summary>
    /// Records the start time and duration of the skill with the least time left, for the cheap
    /// heartbeat check. When is_shortest_time_inited is false the first skill visited is taken; a
    /// later one replaces it when its remaining time is below temTime. An empty dictionary leaves
    /// the stored pair as it was.
    /// </summary>
    private void FindShortestCampBuff()
    {
        if (camp_skill_dic.Count <= 0)
        {
            return;
        }
        ulong temTime = 0;
        foreach (CampSkill skill in camp_skill_dic.Values)
        {
            ulong stTime = (ulong)skill.startTime;
            ulong dura = (ulong)GDSKit.camp_skill.GetInstance((int)skill.id).camp_skill_duration;
            ulong remain = App.ProxyMgr.ApplicationProxy.SecondsRemain(stTime + dura);
            if (remain < temTime || !is_shortest_time_inited)
            {
                temTime = remain;
                shortest_camp_buff_start_time = stTime;
                shortest_camp_buff_duration = dura;
                is_shortest_time_inited = true;
            }
        }
    }

    /// <summary>
    /// Runs on each heartbeat. The full camp skill scan runs only when the tracked shortest skill
    /// has run out or no shortest pair is set.
    /// </summary>
    private void CheckBuffRemainingTime()
    {
        bool is_time_over = false;
        if (camp_skill_dic.Count > 0)
        {
            #region 这一个buff最先结束
            if (App.ProxyMgr.ApplicationProxy.SecondsRemain(shortest_camp_buff_start_time + shortest_camp_buff_duration) <= 0 ||
                !is_shortest_time_inited)
            {
                // Expired ids are collected first, because a Dictionary cannot be changed while a
                // foreach is walking it.
                List<int> keyList = new List<int>();
                foreach (proto_structs.CampSkill skill in camp_skill_dic.Values)
                {
                    ulong dura = (ulong)GDSKit.camp_skill.GetInstance((int)skill.id).camp_skill_duration;
                    ulong remain = App.ProxyMgr.ApplicationProxy.RemainTime(dura + (ulong)skill.startTime);
                    if (remain <= 0)
                    {
                        keyList.Add((int)skill.id);
                    }
                }
                for (int i = 0; i < keyList.Count; i++)
                {
                    // EndCampSkillBuff reads only the table row, not camp_skill_dic, so the record
                    // can go first.
                    camp_skill_dic.Remove(keyList[i]);
                    EndCampSkillBuff(GDSKit.camp_skill.GetInstance(keyList[i]));
                }
                is_time_over = true;
                FindShortestCampBuff();
            }
            #endregion
        }
        
        #region 驱逐
        // When the exile time is used up, each recorded debuff id is negated, the state is dropped
        // and CityProxy is told through RqExileDebuffExpire.
        if (city_destroy_debuff != null)
        {
            if (GetCityDestroyDebuffRemainingTime() <= 0)
            {
                for (int i = 0; i < city_destroy_debuff_list.Count; i++)
                {
                    EndGDSBuffItemBuff(playerCluster, string.Empty, GDSKit.buff_table.GetInstance(city_destroy_debuff_list[i]));
                }
                city_destroy_debuff_list.Clear();
                city_destroy_debuff = null;
                is_time_over = true;
                App.ProxyMgr.CityProxy.RqExileDebuffExpire();
            }
        }
        #endregion

        // Listeners are posted only when a camp skill or the debuff was actually ended on this
        // heartbeat.
        if (is_time_over)
        {
            App.EventMgr.Post(EventId.OnBuffDialogListUpdate, null);
        }
    }

    /// <summary>
    /// 职位技能buff
    /// </summary>
    private void CheckPositionBuffAction(object param)
    {
        // A null or non-RpPlayer message takes both else branches, so both position buff sets are
        // removed.
        RpPlayer rp = param as RpPlayer;
        if (rp != null && rp.capitalPosition != 0)
        {
            // The previous position's buffs are taken away first, so a repeated message does not
            // add them twice and a new position replaces them. Only entries with buff_type 2 are
            // applied and recorded.
            RemoveCapitalPositionBuff();
            // RemoveCapitalPositionBuff has just emptied the list, so this test always passes and
            // the new position's buffs are added.
            if (capital_position_buff_list.Count <= 0)
            {
                GDSKit.kingdom_leadership gds = GDSKit.kingdom_leadership.GetInstance((int)rp.capitalPosition);
                for (int i = 0; i < gds.leadership_skill_buff.Length; i++)
                {
                    if (gds.leadership_skill_buff[i].buff_type == 2)
                    {
                        capital_position_buff_list.Add(gds.leadership_skill_buff[i].buff_id);
                        AppendGDSBuffTable(fortressCluster, string.Empty, GDSKit.buff_table.GetInstance(gds.leadership_skill_buff[i].buff_id));
                    }
                }
            }

        }
        else
        {//该职位没有技能
            RemoveCapitalPositionBuff();
        }

        // Camp positions follow the same remove-then-add steps as the capital position above,
        // using camp_leadership rows.
        if (rp != null && rp.campPosition != 0)
        {
            RemoveCampPositionBuff();
            if (camp_position_buff_list.Count <= 0)
            {
                GDSKit.camp_leadership gds = GDSKit.camp_leadership.GetInstance((int)rp.campPosition);
                for (int i = 0; i < gds.leadership_skill_buff.Length; i++)
                {
                    if (gds.leadership_skill_buff[i].buff_type == 2)
                    {
                        camp_position_buff_list.Add(gds.leadership_skill_buff[i].buff_id);
                        AppendGDSBuffTable(fortressCluster, string.Empty, GDSKit.buff_table.GetInstance(gds.leadership_skill_buff[i].buff_id));
                    }
                }
            }

        }
        else
        {//该职位没有技能
            RemoveCampPositionBuff();
        }
    }

    /// <summary>
    /// Negates each recorded camp position buff, then clears the list so a later remove does not
    /// negate it twice.
    /// </summary>
    private void RemoveCampPositionBuff()
    {
        for (int i = 0; i < camp_position_buff_list.Count; i++)
        {
            EndGDSBuffItemBuff(fortressCluster, string.Empty, GDSKit.buff_table.GetInstance(camp_position_buff_list[i]));
        }
        camp_position_buff_list.Clear();
    }

    /// <summary>
    /// Same as RemoveCampPositionBuff, for the capital position list.
    /// </summary>
    private void RemoveCapitalPositionBuff()
    {
        for (int i = 0; i < capital_position_buff_list.Count; i++)
        {
            EndGDSBuffItemBuff(fortressCluster, string.Empty, GDSKit.buff_table.GetInstance(capital_position_buff_list[i]));
        }
        capital_position_buff_list.Clear();
    }

    /// <summary>
    /// Reads both positions from PlayerProxy. The lists are cleared without negation because
    /// FortressSimpleInfoRecv has just cleared fortressCluster, and negating here would leave
    /// negative entries in it.
    /// </summary>
    private void AddFortressBuffWithPosition()
    {
        CampPosition campPosition = App.ProxyMgr.PlayerProxy.player.campPosition;
        CapitalPosition capitalPosition = App.ProxyMgr.PlayerProxy.player.capitalPosition;
        capital_position_buff_list.Clear();
        camp_position_buff_list.Clear();

        // A position of 0 means the player holds none, so no buffs are added.
        if (capitalPosition != 0)
        {//没有，就是0
            GDSKit.kingdom_leadership gds = GDSKit.kingdom_leadership.GetInstance((int)capitalPosition);
            for (int i = 0; i < gds.leadership_skill_buff.Length; i++)
            {
                if (gds.leadership_skill_buff[i].buff_type == 2)
                {
                    capital_position_buff_list.Add(gds.leadership_skill_buff[i].buff_id);
                    AppendGDSBuffTable(fortressCluster, string.Empty, GDSKit.buff_table.GetInstance(gds.leadership_skill_buff[i].buff_id));
                }
            }
        }

        if ( (CampPosition)campPosition != 0)
        {
            GDSKit.camp_leadership gds = GDSKit.camp_leadership.GetInstance((int)campPosition);
            for (int i = 0; i < gds.leadership_skill_buff.Length; i++)
            {
                if (gds.leadership_skill_buff[i].buff_type == 2)
                {
                    camp_position_buff_list.Add(gds.leadership_skill_buff[i].buff_id);
                    AppendGDSBuffTable(fortressCluster, string.Empty, GDSKit.buff_table.GetInstance(gds.leadership_skill_buff[i].buff_id));
                }
            }
        }
    }

    /// <summary>
    /// Returns 0 when no exile debuff is held.
    /// </summary>
    public ulong GetCityDestroyDebuffRemainingTime()
    {
        if (city_destroy_debuff == null)
        {
            return 0;
        }
        return CalculateDebuffRemainingTime(city_destroy_debuff.beginAt, city_destroy_debuff.overlying);
    }

    /// <summary>
    /// 动态计算Debuff剩余时间
    /// </summary>
    /// <param name="beginAt"></param>
    /// <param name="overlying"></param>
    /// <returns></returns>
    private ulong CalculateDebuffRemainingTime(long beginAt, long overlying)
    {
        // The end time doubles with each stacking level, up to the limit. For example, with
        // exile_punish_time 2 and limit 3: overlying 1 adds 2*3600, overlying 2 adds 4*3600, and
        // overlying 5 is capped at 3, adding 8*3600. overlying 0 gives a factor of one half, which
        // the int cast turns into 0.
        int expel_city_before_protection = Convert.ToInt32(GDSKit.parameter.GetInstance("exile_punish_time").parameter_value);
        int expel_city_before_limit = Convert.ToInt32(GDSKit.parameter.GetInstance("exile_punish_time_limit").parameter_value);
        long endtime = beginAt + (int)Math.Pow(2, (Math.Min(expel_city_before_limit, overlying) - 1)) * expel_city_before_protection * 3600;
        return App.ProxyMgr.ApplicationProxy.RemainTime((ulong)endtime);
    }

    /// <summary>
    /// The old debuff's entries are negated and forgotten. The new message is stored and applied
    /// only while its computed time has not run out.
    /// </summary>
    private void OnCityDestroyDebuffBuffReceived(object vo)
    {
        if (city_destroy_debuff != null)
        {
            if (city_destroy_debuff_list.Count > 0)
            {
                for (int i = 0; i < city_destroy_debuff_list.Count; i++)
                {
                    EndGDSBuffItemBuff(playerCluster, string.Empty, GDSKit.buff_table.GetInstance(city_destroy_debuff_list[i]));
                }
            }
        }
        city_destroy_debuff_list.Clear();
        RpCityDestroyDebuff rp = vo as RpCityDestroyDebuff;
        if (rp != null)
        {
            if (CalculateDebuffRemainingTime(rp.beginAt, rp.overlying) > 0)
            {
                city_destroy_debuff = rp;
                AddCityDestroyDebuff();
            }
        } 
        
    }

    /// <summary>
    /// Appends each id listed in the "|"-separated exile_punish_debuff parameter and records it.
    /// For example, "11|12" gives ids 11 and 12, so expiry can negate exactly these.
    /// Convert.ToInt32 throws on a piece that is not a number.
    /// </summary>
    private void AddCityDestroyDebuff()
    {
        if (city_destroy_debuff != null)
        {
            city_destroy_debuff_list.Clear();
            if (GDSKit.parameter.HasInstance("exile_punish_debuff"))
            {
                string exile_punish_debuff = GDSKit.parameter.GetInstance("exile_punish_debuff").parameter_value;
                string[] debuffArray = exile_punish_debuff.Split('|');
                for (int i = 0; i < debuffArray.Length; i++)
                {
                    int temBuffId = Convert.ToInt32(debuffArray[i]);
                    city_destroy_debuff_list.Add(temBuffId);
                    AppendGDSBuffTable(playerCluster, string.Empty, GDSKit.buff_table.GetInstance(temBuffId));
                }
            }
            App.EventMgr.Post(EventId.PlayerItemBuffUpdate, null);
        }
    }

    /// <summary>
    /// Returns true with the time window when a buff_classify row matches a buff the player holds
    /// now. type stays BUFF_DEFAULT_TIME except in the speeded-item branch, where finishTime
    /// carries the duration rather than an end time.
    /// </summary>
    public bool AnalyseBuffClassify(GDSKit.buff_classify classify, out int type, out long beginTime, out long finishTime)
    {
        type = (int)BUFF_TYPE_LIST.BUFF_DEFAULT_TIME;
        beginTime = 0;
        finishTime = 0;
        if (string.Equals("exile_punish_debuff", classify.buff_name))
        {//驱逐
            if (city_destroy_debuff != null)
            {
                beginTime = city_destroy_debuff != null ? city_destroy_debuff.beginAt : 0;
                finishTime = (long)(App.ProxyMgr.ApplicationProxy.CurrentServerTime + App.ProxyMgr.BuffDataProxy.GetCityDestroyDebuffRemainingTime());
                return true;
            }
        }
        else if (string.Equals("new_player_defense", classify.buff_name))
        {
            // For the new player shield, the window starts new_player_protection_time before
            // defenseUntil, or at defenseUntil when the parameter row is missing.
            if (string.Equals("NEW_USER", App.ProxyMgr.CityProxy.city.defenseUntilType))
            {
                long protect_time = 0;
                if (GDSKit.parameter.HasInstance("new_player_protection_time"))
                {
                    protect_time = Convert.ToInt64(GDSKit.parameter.GetInstance("new_player_protection_time").parameter_value);
                }
                beginTime = App.ProxyMgr.CityProxy.city.defenseUntil - protect_time;
                finishTime = App.ProxyMgr.CityProxy.city.defenseUntil;
                return true;
            }
            else if (string.Equals("exile", App.ProxyMgr.CityProxy.city.defenseUntilType))
            {
                // The exile shield is shown only while the exile debuff still has time left.
                if (city_destroy_debuff != null && GetCityDestroyDebuffRemainingTime() > 0)
                {
                    beginTime = city_destroy_debuff.beginAt;
                    finishTime = App.ProxyMgr.CityProxy.city.defenseUntil;
                    return true;
                }
            }
        }
        else if (string.Equals("item", classify.belong_to_chart))
        {
            GDSKit.item mItem = GDSKit.item.GetInstance(classify.buff_name);
            if (mItem.item_type == (int)ItemProxy.ItemType.IT_PROTECTOR)//特殊处理，盔甲
            {
                if (string.Equals(mItem.item_name, App.ProxyMgr.CityProxy.city.defenseUntilType))
                {
                    // parameter_1 is divided by 1000 before it is subtracted from defenseUntil.
                    // For example, 86400000 gives a window start 86400 before defenseUntil.
                    long protect_time = mItem.parameter_1 / 1000;
                    beginTime = App.ProxyMgr.CityProxy.city.defenseUntil - protect_time;
                    finishTime = App.ProxyMgr.CityProxy.city.defenseUntil;
                    return true;
                }
            }
            else if (mItem.item_type == (int)ItemProxy.ItemType.IT_CASTLE_SKIN)
            {
                SkinItemVO skin = App.ProxyMgr.CityProxy.current_castle_skin_;
                // Only a temporary skin whose item name matches this row has a window; any other
                // skin state returns false at once.
                if (skin != null && string.Equals(skin.item.item_name, classify.buff_name)
                    && skin.type == CastleSkinType.Temporary)
                {
                    beginTime = skin.proto.BeginTime;
                    finishTime = skin.proto.EndTime;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                PlayerItemBuffInfo itemBuffValue = null;
                // Item buffs are looked up by the item's parameter_1 as the buff id. The first
                // other_parameter entry must match the record, by duration for timed buffs or by
                // startat for speeded ones.
                item_buff_dic.TryGetValue(mItem.parameter_1, out itemBuffValue);
                if (itemBuffValue == null)
                {
                    return false;
                }
                else if (mItem.other_parameter[0].type == (uint)BUFF_TYPE_LIST.BUFF_DEFAULT_TIME && mItem.other_parameter[0].count == itemBuffValue.duration)
                {
                    beginTime = itemBuffValue.startat;
                    long end = itemBuffValue.startat + itemBuffValue.duration;
                    finishTime = end;
                    return true;
                }
                else if (mItem.other_parameter[0].type == (uint)BUFF_TYPE_LIST.BUFF_SPEEDED && mItem.other_parameter[0].count == itemBuffValue.startat)
                {
                    type = (int)BUFF_TYPE_LIST.BUFF_SPEEDED;
                    beginTime = (long)itemBuffValue.startat;
                    finishTime = itemBuffValue.duration;
                    return true;
                }
            }
        }
        else if (string.Equals("camp_skill", classify.belong_to_chart))
        {
            // The camp skill row is found by the classify icon, and its window is startTime plus
            // camp_skill_duration.
            GDSKit.camp_skill campSkillInfo = GetCampSkill(classify.buff_icon);
            if (campSkillInfo != null && App.ProxyMgr.BuffDataProxy.camp_skill_dic.ContainsKey(campSkillInfo.camp_skill_name))
            {
                beginTime = (long)App.ProxyMgr.BuffDataProxy.camp_skill_dic[campSkillInfo.camp_skill_name].startTime;
                finishTime = beginTime + campSkillInfo.camp_skill_duration;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Keeps every buff_classify row that AnalyseBuffClassify matches. A timed row must satisfy
    /// begin &lt;= now &lt; finish; for example, begin 100 and finish 200 show at 150 but not at
    /// 200. A speeded row needs only a positive finishTime.
    /// </summary>
    public List<GDSKit.buff_classify> GetVisibleBuffList()
    {
        List<GDSKit.buff_classify> result = new List<GDSKit.buff_classify>();
        List<GDSKit.buff_classify> list = GDSKit.buff_classify.Find(delegate(GDSKit.buff_classify b)
        {
            return true;
        });
        int type;
        long beginTime;
        long finishTime;
        long curTime = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        for (int i = 0; i < list.Count; i++)
        {
            if (AnalyseBuffClassify(list[i], out type, out beginTime, out finishTime))
            {
                if (type == (int)BUFF_TYPE_LIST.BUFF_DEFAULT_TIME && beginTime <= curTime && finishTime > curTime)
                {
                    result.Add(list[i]);
                }
                else if (type == (int)BUFF_TYPE_LIST.BUFF_SPEEDED && finishTime > 0)
                {
                    result.Add(list[i]);
                }
            }
        }
        
        return result;
    }

    public GDSKit.camp_skill GetCampSkill(string buffIcon)
    {
        GDSKit.camp_skill campSkillInfo = null;
        // Every row whose icon matches is assigned, so with several matches a later visit
        // overwrites an earlier one. Null is returned when none matches.
        GDSKit.camp_skill.Find(delegate(GDSKit.camp_skill obj)
        {
            if (obj.camp_skill_icon.Equals(buffIcon))
            {
                campSkillInfo = obj;
            }
            return false;
        });
        return campSkillInfo;
    }

    /// <summary>
    /// Adds nothing for a skin id missing from the skin table. EndCastleSkinBuff walks the same id
    /// list with negated values.
    /// </summary>
    private void AddCastleSkinBuff(int skinId)
    {
        if (GDSKit.skin.HasInstance(skinId))
        {
            List<int> buffIdList = GDSKit.skin.GetInstance(skinId).skin_buff_id;
            for (int i = 0; i < buffIdList.Count; i++)
            {
                AppendGDSBuffTable(playerCluster, string.Empty, GDSKit.buff_table.GetInstance(buffIdList[i]));
            }
        }
    }

    private void EndCastleSkinBuff(int skinId)
    {
        if (GDSKit.skin.HasInstance(skinId))
        {
            List<int> buffIdList = GDSKit.skin.GetInstance(skinId).skin_buff_id;
            for (int i = 0; i < buffIdList.Count; i++)
            {
                EndGDSBuffItemBuff(playerCluster, string.Empty, GDSKit.buff_table.GetInstance(buffIdList[i]));
            }
        }
    }
    #endregion
    #region 单元测试
    /// <summary>
    /// Builds a standalone cluster with four key positions and appends 1 under {test} and under
    /// {test, [*], B}, leaving the proxy's clusters untouched.
    /// </summary>
    private void UnitTest()
    {
        BuffDataCluster cluster = new BuffDataCluster(WILDCARD);

        string[][] dependencies = new string[][]{
            new string[]{"a", "b", "c", "d"},
            new string[]{"A", "B", "C", "D"},
            new string[]{"aa", "bb", "cc", "dd"},
            new string[]{"AA", "BB", "CC", "DD"}
        };
        cluster.RegisterDependency("test", dependencies);
        AppendBuff(cluster, string.Empty, 1, new string[] { "test" });
        AppendBuff(cluster, string.Empty, 1, new string[] { "test", WILDCARD, "B" });
    }
    #endregion

    #region 技能注册

    /// <summary>
    /// Building name to handler, filled by InitBuildingBuffHandlers and used by AddAllBuildingBuff.
    /// Buildings whose names are not listed contribute nothing.
    /// </summary>
    private Dictionary<string, Action<proto_structs.Building>> buildingHandlers;

    /// <summary>
    /// Resource buff types are rewritten to fixed two-part keys, and parts are ignored for them.
    /// Any other type builds {buff_type, parts...} and drops trailing wildcards. EndGDSBuffItemBuff
    /// must build the same key for its negation to cancel this entry.
    /// </summary>
    private void AppendGDSBuffTable(BuffDataCluster cluster, string filter, GDSKit.buff_table gds, params string[] parts)
    {
        switch (gds.buff_type)
        {
            case "silver_produce":
                AppendBuff(cluster, filter, gds.buff_value, new string[] { RESOURCE_PRODUCE, SILVER });
                break;
            case "food_produce":
                AppendBuff(cluster, filter, gds.buff_value, new string[] { RESOURCE_PRODUCE, FOOD });
                break;
            case "wood_produce":
                AppendBuff(cluster, filter, gds.buff_value, new string[] { RESOURCE_PRODUCE, WOOD });
                break;

            case "silver_collect":
                AppendBuff(cluster, filter, gds.buff_value, new string[] { RESOURCE_COLLECT_CAPACITY, SILVER });
                break;
            case "food_collect":
                AppendBuff(cluster, filter, gds.buff_value, new string[] { RESOURCE_COLLECT_CAPACITY, FOOD });
                break;
            case "wood_collect":
                AppendBuff(cluster, filter, gds.buff_value, new string[] { RESOURCE_COLLECT_CAPACITY, WOOD });
                break;

            case "silver_limit":
                AppendBuff(cluster, filter, gds.buff_value, new string[] { RESOURCE_CAPACITY, SILVER });
                break;
            case "food_limit":
                AppendBuff(cluster, filter, gds.buff_value, new string[] { RESOURCE_CAPACITY, FOOD });
                break;
            case "wood_limit":
                AppendBuff(cluster, filter, gds.buff_value, new string[] { RESOURCE_CAPACITY, WOOD });
                break;
                
            case "silver_protect":
                AppendBuff(cluster, filter, gds.buff_value, new string[] { RESOURCE_PROTECT, SILVER });
                break;
            case "food_protect":
                AppendBuff(cluster, filter, gds.buff_value, new string[] { RESOURCE_PROTECT, FOOD });
                break;
            case "wood_protect":
                AppendBuff(cluster, filter, gds.buff_value, new string[] { RESOURCE_PROTECT, WOOD });
                break;

            case "silver_protect_additive":
                AppendBuff(cluster, filter, gds.buff_value, new string[] { RESOURCE_PROTECT_ADDITIVE, SILVER });
                break;
            case "food_protect_additive":
                AppendBuff(cluster, filter, gds.buff_value, new string[] { RESOURCE_PROTECT_ADDITIVE, FOOD });
                break;
            case "wood_protect_additive":
                AppendBuff(cluster, filter, gds.buff_value, new string[] { RESOURCE_PROTECT_ADDITIVE, WOOD });
                break;
                
            default:
                List<string> strList = new List<string>();
                strList.Add(gds.buff_type);
                strList.AddRange(parts);
                // Trailing wildcards are trimmed but the attribute itself is kept. For example,
                // {attack, [*], [*]} becomes {attack}, while {attack, [*], siege} stays as it is.
                while (strList.Count > 1 && strList[strList.Count - 1] == WILDCARD)
                {
                    strList.RemoveAt(strList.Count - 1);
                }
                DoAppendBuff(cluster, filter, gds.buff_value, strList.ToArray());
                break;
        }
        
    }

    /// <summary>
    /// Mirrors AppendGDSBuffTable case by case with -buff_value, so calling it with the same table
    /// row, filter and parts cancels that earlier append.
    /// </summary>
    private void EndGDSBuffItemBuff(BuffDataCluster cluster, string filter, GDSKit.buff_table gds, params string[] parts)
    {
        switch (gds.buff_type)
        {
            case "silver_produce":
                AppendBuff(cluster, filter, -gds.buff_value, new string[] { RESOURCE_PRODUCE, SILVER });
                break;
            case "food_produce":
                AppendBuff(cluster, filter, -gds.buff_value, new string[] { RESOURCE_PRODUCE, FOOD });
                break;
            case "wood_produce":
                AppendBuff(cluster, filter, -gds.buff_value , new string[] { RESOURCE_PRODUCE, WOOD });
                break;

            case "silver_collect":
                AppendBuff(cluster, filter, -gds.buff_value, new string[] { RESOURCE_COLLECT_CAPACITY, SILVER });
                break;
            case "food_collect":
                AppendBuff(cluster, filter, -gds.buff_value, new string[] { RESOURCE_COLLECT_CAPACITY, FOOD });
                break;
            case "wood_collect":
                AppendBuff(cluster, filter, -gds.buff_value, new string[] { RESOURCE_COLLECT_CAPACITY, WOOD });
                break;

            case "silver_limit":
                AppendBuff(cluster, filter, -gds.buff_value, new string[] { RESOURCE_CAPACITY, SILVER });
                break;
            case "food_limit":
                AppendBuff(cluster, filter, -gds.buff_value, new string[] { RESOURCE_CAPACITY, FOOD });
                break;
            case "wood_limit":
                AppendBuff(cluster, filter, -gds.buff_value, new string[] { RESOURCE_CAPACITY, WOOD });
                break;
                
            case "silver_protect":
                AppendBuff(cluster, filter, -gds.buff_value, new string[] { RESOURCE_PROTECT, SILVER });
                break;
            case "food_protect":
                AppendBuff(cluster, filter, -gds.buff_value, new string[] { RESOURCE_PROTECT, FOOD });
                break;
            case "wood_protect":
                AppendBuff(cluster, filter, -gds.buff_value, new string[] { RESOURCE_PROTECT, WOOD });
                break;

            case "silver_protect_additive":
                AppendBuff(cluster, filter, -gds.buff_value, new string[] { RESOURCE_PROTECT_ADDITIVE, SILVER });
                break;
            case "food_protect_additive":
                AppendBuff(cluster, filter, -gds.buff_value, new string[] { RESOURCE_PROTECT_ADDITIVE, FOOD });
                break;
            case "wood_protect_additive":
                AppendBuff(cluster, filter, -gds.buff_value, new string[] { RESOURCE_PROTECT_ADDITIVE, WOOD });
                break;
            default:
                List<string> strList = new List<string>();
                strList.Add(gds.buff_type);
                strList.AddRange(parts);
                while (strList.Count > 1 && strList[strList.Count - 1] == WILDCARD)
                {
                    strList.RemoveAt(strList.Count - 1);
                }
                DoAppendBuff(cluster, filter, -gds.buff_value, strList.ToArray());
                break;
        }
    }


    #endregion

    #region Buff取值公式
    /// <summary>
    /// 将基础buff转化成值应用在游戏中
    /// </summary>
    /// <param name="gds">要塞规则</param>
    /// <returns></returns>
    public static float GetFortressBuffValue(GDSKit.border_fortress_rule gds)
    {
        float result = 0;
        if (gds.buff_type == 1)
        {
            result = GDSKit.buff_table.GetInstance(gds.buff_id).buff_value * 100;
        }
        else
        {
            result = GDSKit.general_skill_effect.GetInstance(gds.buff_id).value * 100;
        }
        return result;
    }

    /// <summary>
    /// Returns false for the three protect additive types and for impale; every other buff_table
    /// type gives true.
    /// </summary>
    public static bool CheckBuffShowType(GDSKit.buff_table table_buff)
    {
        if (table_buff.buff_type.Equals("food_protect_additive")
            || table_buff.buff_type.Equals("wood_protect_additive")
            || table_buff.buff_type.Equals("silver_protect_additive")
            || table_buff.buff_type.Equals(TROOP_IMPALE))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Returns false only for the impale effect id and true otherwise.
    /// </summary>
    public static bool CheckBuffShowType(GDSKit.general_skill_effect general_buff)
    {
        if (general_buff.basic_effect_id == (int)GeneralSkillProxy.general_skill_type.basic_effect_base_impale)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// A null building list adds nothing. Null entries and level 0 buildings are skipped, and each
    /// remaining building adds values from its table row for its level.
    /// </summary>
    private void AddAllBuildingBuff()
    {
        if (App.ProxyMgr.CityProxy.bdlist == null)
        {
            return;
        }

        //根据玩家的建筑等级，从gds中读取加成
        foreach (proto_structs.Building building in App.ProxyMgr.CityProxy.bdlist.Values)
        {
            if (building == null
                || building.level == 0)
            {
                continue;
            }

            Action<proto_structs.Building> handler = null;
            if (buildingHandlers.TryGetValue(building.name, out handler))
            {
                handler(building);
            }
        }
    }

    /// <summary>
    /// Keys must equal proto_structs.Building.name values. Add throws on a repeated name, which is
    /// why DoDestroy clears this map.
    /// </summary>
    private void InitBuildingBuffHandlers()
    {
        buildingHandlers.Add("researchcenter", HDL_ResearchCenter);
        buildingHandlers.Add("secondary_archergeneralstatue", HDL_ArcherGeneralStatue);
        buildingHandlers.Add("secondary_cavalrygeneralstatue", HDL_CavalryGeneralStatue);
        buildingHandlers.Add("secondary_infantrygeneralstatue", HDL_InfantryGeneralStatue);
        buildingHandlers.Add("secondary_pikemangeneralstatue", HDL_PikemanGeneralStatue);
        buildingHandlers.Add("secondary_marchcenter", HDL_MarchCenter);
        buildingHandlers.Add("secondary_productionstatue", HDL_ProductionStatue);
        buildingHandlers.Add("secondary_robcenter", HDL_RobCenter);
        buildingHandlers.Add("secondary_storeroom", HDL_StoreRoom);
        buildingHandlers.Add("secondary_trainingpitch", HDL_TrainingPitch);
        buildingHandlers.Add("secondary_transportfield", HDL_TransportField);
        buildingHandlers.Add("secondary_turret", HDL_Turret);
    }

    private void HDL_ResearchCenter(proto_structs.Building b)
    {
        // The building level selects the table row, and the rate is scaled by 1/10000, so a
        // research_speed of 1500 adds 0.15. The building name passed as filter is not a
        // specialBuffHandlers key, so the value goes straight into cityCluster.
        GDSKit.building_researchcenter gds = GDSKit.building_researchcenter.GetInstance((int)b.level);
        AppendBuff(cityCluster, b.name, gds.research_speed / 10000.0, new string[] { RESEARCH_SPEED });
    }

    private void HDL_ArcherGeneralStatue(proto_structs.Building b)
    {
        GDSKit.building_secondary_archergeneralstatue gds = GDSKit.building_secondary_archergeneralstatue.GetInstance((int)b.level);
        // Leadership amounts are added unscaled under {general_leadership_additive, archer}; the
        // other statues below follow the same pattern for their troop types.
        AppendBuff(cityCluster, b.name, gds.archer_general_leadership, new string[] { GENERAL_LEADERSHIP_ADDITIVE, ARCHER });
    }

    private void HDL_CavalryGeneralStatue(proto_structs.Building b)
    {
        GDSKit.building_secondary_cavalrygeneralstatue gds = GDSKit.building_secondary_cavalrygeneralstatue.GetInstance((int)b.level);
        AppendBuff(cityCluster, b.name, gds.cavalry_general_leadership, new string[] { GENERAL_LEADERSHIP_ADDITIVE, CAVALRY });
    }

    private void HDL_InfantryGeneralStatue(proto_structs.Building b)
    {
        GDSKit.building_secondary_infantrygeneralstatue gds = GDSKit.building_secondary_infantrygeneralstatue.GetInstance((int)b.level);
        AppendBuff(cityCluster, b.name, gds.infantry_general_leadership, new string[] { GENERAL_LEADERSHIP_ADDITIVE, INFANTRY });
    }

    private void HDL_PikemanGeneralStatue(proto_structs.Building b)
    {
        GDSKit.building_secondary_pikemangeneralstatue gds = GDSKit.building_secondary_pikemangeneralstatue.GetInstance((int)b.level);
        AppendBuff(cityCluster, b.name, gds.pikeman_general_leadership, new string[] { GENERAL_LEADERSHIP_ADDITIVE, PIKEMAN });
    }

    private void HDL_MarchCenter(proto_structs.Building b)
    {
        GDSKit.building_secondary_marchcenter gds = GDSKit.building_secondary_marchcenter.GetInstance((int)b.level);
        // Uses the single-part key MARCH_SPEED_OTHER_CAMP, not the march speed key
        // GetMarchSpeedBuff reads.
        AppendBuff(cityCluster, b.name, gds.other_region_march_speed / 10000.0, new string[] { MARCH_SPEED_OTHER_CAMP });
    }

    private void HDL_ProductionStatue(proto_structs.Building b)
    {
        GDSKit.building_secondary_productionstatue gds = GDSKit.building_secondary_productionstatue.GetInstance((int)b.level);
        AppendBuff(cityCluster, b.name, gds.food_per_rate / 10000.0, new string[] { RESOURCE_PRODUCE, FOOD });
        AppendBuff(cityCluster, b.name, gds.wood_per_rate / 10000.0, new string[] { RESOURCE_PRODUCE, WOOD });
        AppendBuff(cityCluster, b.name, gds.silver_per_rate / 10000.0, new string[] { RESOURCE_PRODUCE, SILVER });
    }

    private void HDL_RobCenter(proto_structs.Building b)
    {
        GDSKit.building_secondary_robcenter gds = GDSKit.building_secondary_robcenter.GetInstance((int)b.level);
        // Written under {load, siege}, which GetTroopLoadBuff(true) queries.
        AppendBuff(cityCluster, b.name, gds.city_pvp_load / 10000.0, new string[] { TROOP_LOAD, SIEGE });
    }

    private void HDL_StoreRoom(proto_structs.Building b)
    {
        GDSKit.building_secondary_storeroom gds = GDSKit.building_secondary_storeroom.GetInstance((int)b.level);
        // Storage and protection amounts are added unscaled as additive values, one resource per
        // line.
        AppendBuff(cityCluster, b.name, gds.own_foodlimit, new string[] { RESOURCE_CAPACITY_ADDITIVE, FOOD });
        AppendBuff(cityCluster, b.name, gds.own_woodlimit, new string[] { RESOURCE_CAPACITY_ADDITIVE, WOOD });
        AppendBuff(cityCluster, b.name, gds.own_silverlimit, new string[] { RESOURCE_CAPACITY_ADDITIVE, SILVER });
        AppendBuff(cityCluster, b.name, gds.protect_foodlimit, new string[] { RESOURCE_PROTECT_ADDITIVE, FOOD });
        AppendBuff(cityCluster, b.name, gds.protect_woodlimit, new string[] { RESOURCE_PROTECT_ADDITIVE, WOOD });
        AppendBuff(cityCluster, b.name, gds.protect_silverlimit, new string[] { RESOURCE_PROTECT_ADDITIVE, SILVER });
    }

    private void HDL_TrainingPitch(proto_structs.Building b)
    {
        GDSKit.building_secondary_trainingpitch gds = GDSKit.building_secondary_trainingpitch.GetInstance((int)b.level);
        // Troop capacity is an unscaled amount, while the training speed rate is scaled by
        // 1/10000.
        AppendBuff(cityCluster, b.name, gds.troop_capacity, new string[] { TROOP_CAPACITY_ADDITIVE });
        AppendBuff(cityCluster, b.name, gds.train_speed / 10000.0, new string[] { TRAINING_SPEED });
    }

    private void HDL_TransportField(proto_structs.Building b)
    {
        GDSKit.building_secondary_transportfield gds = GDSKit.building_secondary_transportfield.GetInstance((int)b.level);
        // One gather rate feeds all three resources.
        AppendBuff(cityCluster, b.name, gds.gather_per_rate / 10000.0, new string[] { GATHER_SPEED, FOOD });
        AppendBuff(cityCluster, b.name, gds.gather_per_rate / 10000.0, new string[] { GATHER_SPEED, WOOD });
        AppendBuff(cityCluster, b.name, gds.gather_per_rate / 10000.0, new string[] { GATHER_SPEED, SILVER });
    }

    private void HDL_Turret(proto_structs.Building b)
    {
        GDSKit.building_secondary_turret gds = GDSKit.building_secondary_turret.GetInstance((int)b.level);
        // The wall health amount is added unscaled under the single-part key citywall_hp_additive.
        AppendBuff(cityCluster, b.name, gds.wall_health, new string[] { CITYWALL_HP_ADDITIVE });
    }


    #region 城战市的加成
    /// <summary>
    /// Adds each listed city through AddCityBuff, looking its city_war row up by cityId. Cities
    /// already held are skipped there.
    /// </summary>
    public void AddAllCityBuff(List<proto_structs.CityWar> city_list)
    {
        for (int i = 0; i < city_list.Count; i++)
        {
            AddCityBuff(GDSKit.city_war.GetInstance((int)city_list[i].cityId));
        }
    }

    public void AddCityBuff(GDSKit.city_war city)
    {
        // city_buff_list stops the same city from being added twice. The skill buff counts only
        // when its type is 1, while the base buff is always added.
        if (!city_buff_list.Contains(city.city_war_id))
        {
            if (city.city_skill_buff_id.type == 1)
            {
                AppendGDSBuffTable(townCluster, string.Empty, GDSKit.buff_table.GetInstance(city.city_skill_buff_id.id));
            }
            AppendGDSBuffTable(townCluster, string.Empty, GDSKit.buff_table.GetInstance(city.city_base_buff));
            city_buff_list.Add(city.city_war_id);
        }
        
    }

    public void RemoveCityBuff(GDSKit.city_war city)
    {
        // A city not held is ignored. Otherwise both of its entries are negated under the same
        // rules AddCityBuff used, and the city is forgotten.
        if (city_buff_list.Contains((int)city.city_war_id))
        {
            if (city.city_skill_buff_id.type == 1)
            {
                EndGDSBuffItemBuff(townCluster, string.Empty, GDSKit.buff_table.GetInstance(city.city_skill_buff_id.id));
            }
            EndGDSBuffItemBuff(townCluster, string.Empty, GDSKit.buff_table.GetInstance(city.city_base_buff));
            city_buff_list.Remove(city.city_war_id);
        }
    }
    #endregion

    #region 根据id迁移
    /// <summary>
    /// Brings the held buildings in line with the message. For example, holding {3, 5} and
    /// receiving {5, 7} ends building 3's buff, adds building 7's, and leaves 5 untouched.
    /// </summary>
    private void OnCapitalWarBuildingBuffListReceived(object param)
    {
        RpCapitalWarBuildingBuffs rp = param as RpCapitalWarBuildingBuffs;
        // The loop runs backwards so removing an element does not shift unvisited ones past the
        // index.
        for (int i = (occupy_capital_building_list.Count - 1); i >= 0; i--)
        {
            if (!rp.buildingIds.Contains(occupy_capital_building_list[i]))
            {
                GDSKit.capital_war_fortress gds = GDSKit.capital_war_fortress.GetInstance((int)occupy_capital_building_list[i]);
                EndGDSBuffItemBuff(fortressCluster, string.Empty, GDSKit.buff_table.GetInstance(gds.building_buff_id));
                occupy_capital_building_list.Remove(occupy_capital_building_list[i]);
            }
        }
        for (int i = 0; i < rp.buildingIds.Count; i++)
        {
            if (!occupy_capital_building_list.Contains(rp.buildingIds[i]))
            {
                occupy_capital_building_list.Add(rp.buildingIds[i]);
                GDSKit.capital_war_fortress gds = GDSKit.capital_war_fortress.GetInstance((int)rp.buildingIds[i]);
                AppendGDSBuffTable(fortressCluster, string.Empty, GDSKit.buff_table.GetInstance(gds.building_buff_id));
            }
        }
    }
    #endregion
    /// <summary>
    /// Adds back the buff of every held capital building after the fortress event has cleared
    /// fortressCluster. The list itself is left unchanged.
    /// </summary>
    private void AddCapitalWarFortressBuffWithDic()
    {
        for (int i = 0; i < occupy_capital_building_list.Count; i++)
        {
            GDSKit.capital_war_fortress gds = GDSKit.capital_war_fortress.GetInstance((int)occupy_capital_building_list[i]);
            AppendGDSBuffTable(fortressCluster, string.Empty, GDSKit.buff_table.GetInstance(gds.building_buff_id));
        }
    }
    #endregion
}
