using System.Collections.Generic;
using common;
using proto_structs;
using UnityEngine;

/// <summary>
/// The tutorial's first part plays offline (AppEnv.IsFTEFakeFode): SocketMgr sends nothing and
/// leaves each request waiting, and the tutorial answers it with the data made here, dispatched as
/// if the server had sent it. The data comes from the tutorial's own tables (game levels, quests,
/// troops, city blocks, new player areas) and from what the proxies already hold.
/// </summary>
public static class OfflineDataHooker
{
    const string FTE_PLAYER_ID = "fte_player";
    const string FTE_CITY_ID = "fte_city";
    const string FORTRESS = "fortress";
    const uint FORTRESS_SLOT = 1;
    const string SENTRY = "sentry";
    const uint SENTRY_SLOT = 3;
    static readonly string[] BUILT = { "officerquarter", "infantrycamp" };
    const int MAP_SIZE = 800;

    /// <summary>
    /// The troops trained in the tutorial, added to the army from TRAINSOLDIER on.
    /// </summary>
    static string mTrainedType;
    static int mTrainedQuantity;

    #region launch
    /// <summary>
    /// Gives every proxy the state the offline player has at the save point the tutorial resumes
    /// from: player, city, buildings, army, quests, generals and march team.
    /// </summary>
    public static void PrepareOfflineLaunch(FTEStepSavePoint savePoint)
    {
        RpPlayer player = new RpPlayer();
        player.id = FTE_PLAYER_ID;
        player.realmId = App.ProxyMgr.LoginProxy.CurrentCreatingRealmId;
        player.level = 1;
        player.campType = FTEUtils.campType;
        player.completedChapter = CompletedChapter(savePoint);
        App.SocketMgr.FakeDispatch(ResponseId.PLAYER, player);

        App.SocketMgr.FakeDispatch(ResponseId.CITY, CreateCity(player));

        RpBuildingList buildings = new RpBuildingList();
        buildings.buildingList.Add(CreateBuilding(FORTRESS_SLOT, FORTRESS, 1));
        // The sentry stands in every city, unbuilt until the player builds it.
        buildings.buildingList.Add(CreateBuilding(SENTRY_SLOT, SENTRY, 0));
        // The officer quarter, whose level gives the march teams the player leads, and the infantry
        // camp the tutorial trains in stand at their city blocks.
        foreach (GDSKit.city_block block in GDSKit.city_block.Find(b => b.building.Length > 0 && System.Array.IndexOf(BUILT, b.building[0]) >= 0))
        {
            buildings.buildingList.Add(CreateBuilding((uint)block.block, block.building[0], 1));
        }
        App.SocketMgr.FakeDispatch(ResponseId.BUILDING_LIST, buildings);

        FakeTroops(savePoint);

        // No generals yet: the main chrome's hints read the empty list, as does the power of the
        // stage's team.
        App.SocketMgr.FakeDispatch(ResponseId.GENERAL_LIST, new RpGeneralList());
        int stage = GeneralStage(savePoint);
        if (stage >= 0)
        {
            // Quest 1 is claimed: the list is the one its claim gave, with the next quest.
            App.SocketMgr.FakeDispatch(ResponseId.QUESTS, FakeQuests(2, true));
            App.SocketMgr.FakeDispatch(ResponseId.GENERAL_LIST, FakeGeneralList(savePoint, stage));
            if (stage > 0)
            {
                App.SocketMgr.FakeDispatch(ResponseId.MARCH_TEAM_LIST, CreateFakeMarchTeamList(stage));
            }
        }
        // The second level's return is where the tutorial goes online and creates the user; a save
        // point past it skips that level, so the device goes online once the offline city's chrome
        // is loaded (what it asks while loading waits offline, as in the tutorial).
        if (savePoint >= FTEStepSavePoint.PUSHSECONDLEVEL)
        {
            EventKit.EventMgr.PostDelegate online = null;
            online = (eventId, param) =>
            {
                if (eventId == EventId.MainChromeLoaded)
                {
                    App.EventMgr.PostHandler -= online;
                    AppEnv.IsFTEFakeFode = false;
                    App.EventMgr.Post(EventId.FteBeginConnectServer, null);
                }
            };
            App.EventMgr.PostHandler += online;
        }
    }

    /// <summary>
    /// The player after the camp choice, at the save point before it.
    /// </summary>
    public static void FakePlayer(FTEStepSavePoint savePoint)
    {
        RpPlayer player = ClonePlayer();
        player.campType = FTEUtils.campType;
        player.completedChapter = CompletedChapter(savePoint);
        App.SocketMgr.FakeDispatch(ResponseId.PLAYER, player);
        App.SocketMgr.FakeDispatch(ResponseId.CITY, CreateCity(player));
    }

    /// <summary>
    /// The player has cleared the game levels below level.
    /// </summary>
    public static void FakeGameLevel(int level)
    {
        RpPlayer player = ClonePlayer();
        player.completedChapter = (uint)Mathf.Max(0, level - 1);
        App.SocketMgr.FakeDispatch(ResponseId.PLAYER, player);
    }
    #endregion

    #region building_and_training
    /// <summary>
    /// The city's buildings with the given levels by slot; a slot not built yet gets the building
    /// its city block holds.
    /// </summary>
    public static RpBuildingList FakeBuildingListWith(Dictionary<uint, uint> buildingLevels)
    {
        RpBuildingList list = new RpBuildingList();
        Dictionary<uint, Building> current = App.ProxyMgr.CityProxy.bdlist;
        if (current != null)
        {
            foreach (Building building in current.Values)
            {
                list.buildingList.Add(ProtoBuf.Serializer.DeepClone(building));
            }
        }
        foreach (var pair in buildingLevels)
        {
            Building building = list.buildingList.Find(b => b.slot == pair.Key);
            if (building != null)
            {
                building.level = pair.Value;
            }
            else if (GDSKit.city_block.HasInstance((int)pair.Key))
            {
                list.buildingList.Add(CreateBuilding(pair.Key, GDSKit.city_block.GetInstance((int)pair.Key).building[0], pair.Value));
            }
        }
        return list;
    }

    /// <summary>
    /// The city after paying for quantity level 1 troops of trainType.
    /// </summary>
    public static RpCity FakeCityWithTraining(string trainType, int quantity)
    {
        mTrainedType = trainType;
        mTrainedQuantity = quantity;
        RpCity city = CloneCity();
        if (GDSKit.troop_stats.HasInstance(trainType, 1))
        {
            GDSKit.troop_stats stats = GDSKit.troop_stats.GetInstance(trainType, 1);
            city.food = Pay(city.food, stats.need_food * quantity);
            city.wood = Pay(city.wood, stats.need_wood * quantity);
            city.silver = Pay(city.silver, stats.need_silver * quantity);
        }
        return city;
    }

    /// <summary>
    /// The player after paying gold to finish the job at once.
    /// </summary>
    public static RpPlayer FakePlayerWithGoldCost(string jobId)
    {
        RpPlayer player = ClonePlayer();
        JobVO job = App.ProxyMgr.JobProxy.GetJobByJobID(jobId);
        if (job != null)
        {
            int gold = App.ProxyMgr.CityProxy.GetInstantBuildRubyByProductRate(job.TimeRemain, 0, 0, 0, 0);
            player.gold = Pay(player.gold, gold);
        }
        return player;
    }

    /// <summary>
    /// Dispatches the army the player holds at the save point: the troops held so far, and from
    /// TRAINSOLDIER on the troops the tutorial trained.
    /// </summary>
    public static void FakeTroops(FTEStepSavePoint savePoint)
    {
        RpUnitList unitList = FakeUnitListEmpty();
        foreach (var byType in App.ProxyMgr.TroopProxy.AvailableTroops)
        {
            foreach (var byLevel in byType.Value)
            {
                FakeUnitListAdd(unitList, byType.Key, byLevel.Key, byLevel.Value);
            }
        }
        if (savePoint >= FTEStepSavePoint.TRAINSOLDIER && !string.IsNullOrEmpty(mTrainedType))
        {
            FakeUnitListAdd(unitList, TroopTypeOf(mTrainedType), 1, (ulong)mTrainedQuantity);
            mTrainedType = null;
        }
        App.SocketMgr.FakeDispatch(ResponseId.UNIT_LIST, unitList);
    }

    public static RpUnitList FakeUnitListEmpty()
    {
        RpUnitList unitList = new RpUnitList();
        unitList.infantry = new Unit();
        unitList.pikeman = new Unit();
        unitList.archer = new Unit();
        unitList.cavalry = new Unit();
        return unitList;
    }

    /// <summary>
    /// Adds count troops of a type and level; a level already listed adds up.
    /// </summary>
    public static void FakeUnitListAdd(RpUnitList unitList, TroopProxy.TroopType type, int level, ulong count)
    {
        Unit unit = null;
        switch (type)
        {
            case TroopProxy.TroopType.Infantry: unit = unitList.infantry; break;
            case TroopProxy.TroopType.PikeMan: unit = unitList.pikeman; break;
            case TroopProxy.TroopType.Archer: unit = unitList.archer; break;
            case TroopProxy.TroopType.Cavalry: unit = unitList.cavalry; break;
        }
        if (unit == null)
        {
            return;
        }
        LevelInfo info = unit.LevelList.Find(l => l.Level == level);
        if (info == null)
        {
            info = new LevelInfo();
            info.Level = level;
            unit.LevelList.Add(info);
        }
        info.count += count;
    }
    #endregion

    #region quests_and_generals
    /// <summary>
    /// The quest list with quest going on, or with completed reached and ready to claim, which the
    /// list gives among its completed quests; the quests before it are claimed and listed no more.
    /// </summary>
    public static RpQuests FakeQuests(uint quest, bool completed)
    {
        RpQuests quests = new RpQuests();
        if (completed)
        {
            quests.completedQuests.Add(quest);
            return quests;
        }
        RpOnGoingQuest onGoing = new RpOnGoingQuest();
        onGoing.questId = quest;
        quests.onGoingQuests.Add(onGoing);
        return quests;
    }

    /// <summary>
    /// The city with the food, wood and silver of the quest's reward.
    /// </summary>
    public static RpCity FakeCityWithQuest(uint quest)
    {
        int questId = (int)quest;
        RpCity city = CloneCity();
        foreach (GDSKit.quest.composed_drop_content drop in QuestDrops(questId))
        {
            switch ((ItemType)drop.drop_type)
            {
                case ItemType.ITEM_FOOD: city.food += (ulong)drop.drop_quantity; break;
                case ItemType.ITEM_WOOD: city.wood += (ulong)drop.drop_quantity; break;
                case ItemType.ITEM_SILVER: city.silver += (ulong)drop.drop_quantity; break;
            }
        }
        return city;
    }

    /// <summary>
    /// The player with the experience and gold of the quest's reward.
    /// </summary>
    public static RpPlayer FakePlayerWithQuest(uint quest)
    {
        int questId = (int)quest;
        RpPlayer player = ClonePlayer();
        if (GDSKit.quest.HasInstance(questId))
        {
            player.exp += (ulong)GDSKit.quest.GetInstance(questId).quest_reward_exp;
        }
        foreach (GDSKit.quest.composed_drop_content drop in QuestDrops(questId))
        {
            if ((ItemType)drop.drop_type == ItemType.ITEM_GOLD)
            {
                player.gold += (ulong)drop.drop_quantity;
            }
        }
        return player;
    }

    /// <summary>
    /// The generals the tutorial has given by its stage: the generals of the allied squads of game
    /// level stage + 1, in no team before the formation (stage 0), else in the march team.
    /// </summary>
    public static RpGeneralList FakeGeneralList(FTEStepSavePoint savePoint, int stage)
    {
        RpGeneralList list = new RpGeneralList();
        list.generalList.AddRange(StageTeam(stage).generalList);
        if (stage == 0)
        {
            list.generalList.ForEach(general => general.teamPosition = -1);
        }
        return list;
    }

    /// <summary>
    /// One idle march team of the stage's generals.
    /// </summary>
    public static RpMarchTeamList CreateFakeMarchTeamList(int stage)
    {
        MarchTeam team = StageTeam(stage);
        team.marchTeamId = "fte_team";
        team.position = 0;
        team.status = MarchTeamStatus.TEAM_IDLE;
        RpMarchTeamList list = new RpMarchTeamList();
        list.marchTeam.Add(team);
        return list;
    }
    #endregion

    #region battles
    public static void PlayFirstLevelBattle()
    {
        PlayLevelBattle(1);
    }

    public static void PlaySecondLevelBattle()
    {
        PlayLevelBattle(2);
    }

    /// <summary>
    /// Answers the challenge of a game level as the server does: a closed challenge battle in which
    /// the level's enemy squads, named by the level's number, attack the team that takes on the
    /// level (the reinforcements when the level lends its NPC team), and the defending player wins.
    /// </summary>
    static void PlayLevelBattle(int level)
    {
        Battle battle = new Battle();
        battle.id = "fte_level_" + level;
        battle.type = BattleType.BATTLE_TYPE_CHALLENGE_MISSION;
        battle.status = BattleStatus.BATTLE_STATUS_CLOSED;
        battle.lastTurn = true;
        battle.createdAt = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
        battle.attacker = TroopInfoOf(App.ProxyMgr.MarchTeamProxy.GetGameLevelEnemyTeam(level));
        battle.attacker_name = level.ToString();
        bool isNPC;
        battle.defender = TroopInfoOf(App.ProxyMgr.GameLevelProxy.GetChallengeTeam(level, out isNPC));
        battle.defender.player_id = App.ProxyMgr.PlayerProxy.player.id;
        battle.defender_name = isNPC ? GDSKit.parameter.GetInstance("reinforcements_name").parameter_value : App.ProxyMgr.PlayerProxy.player.name;
        battle.result = new BattleResultInfo();
        battle.result.winner_faction_id = (int)FactionID.FactionID_Defender;

        RpBattleList list = new RpBattleList();
        list.battleList.Add(battle);
        App.SocketMgr.FakeDispatch(ResponseId.BATTLE_LIST, list);
        App.SocketMgr.FakeReceivedAllRCs();
    }

    static TroopInfo TroopInfoOf(MarchTeam team)
    {
        TroopInfo troops = new TroopInfo();
        if (team == null)
        {
            return troops;
        }
        foreach (General general in team.generalList)
        {
            UnitGroupInfo group = new UnitGroupInfo();
            group.pos = general.teamPosition;
            group.hero_name = general.name;
            group.hero_level = general.level;
            group.hero_evolve = general.evolveTimes;
            group.unit_name = general.unitType;
            group.unit_level = general.unitLevel;
            group.unit_qty = general.unitQty;
            troops.groups.Add(group);
        }
        return troops;
    }
    #endregion

    #region map_search
    /// <summary>
    /// The nearest PvE tile to from, or from itself when the map holds none.
    /// </summary>
    public static Coord NearestPVECoord(Coord from)
    {
        return NearestTile(from, tile => tile.type == MapTileType.PVE);
    }

    /// <summary>
    /// The nearest super PvE tile of the level.
    /// </summary>
    public static Coord NearestSuperPVECoord(Coord from, int level)
    {
        return NearestTile(from, tile => tile.type == MapTileType.SuperPVE && tile.pveLevel == level);
    }

    /// <summary>
    /// A random free tile of the city's camp in the land tier next inward from the city's.
    /// </summary>
    public static Coord GetRandomMiddleAreaCoord(Coord from)
    {
        MapProxy map = App.ProxyMgr.MapProxy;
        MapTileVO home = map.GetTile(from);
        int camp = home.camp;
        int level = home.level + 1;
        List<Coord> found = new List<Coord>();
        for (int x = 0; x < MAP_SIZE; x++)
        {
            for (int y = 0; y < MAP_SIZE; y++)
            {
                MapTileVO tile = map.GetTile(x, y, MapTileVO.StaticTileVO);
                if (tile.type == 0 && tile.blockType == MapBlockType.Empty && tile.camp == camp && tile.level == level)
                {
                    found.Add(new Coord(x, y));
                }
            }
        }
        return found.Count == 0 ? from : found[Random.Range(0, found.Count)];
    }

    /// <summary>
    /// Searches ring by ring outward from from.
    /// </summary>
    static Coord NearestTile(Coord from, System.Predicate<MapTileVO> match)
    {
        MapProxy map = App.ProxyMgr.MapProxy;
        for (int r = 1; r < MAP_SIZE; r++)
        {
            for (int dx = -r; dx <= r; dx++)
            {
                for (int dy = -r; dy <= r; dy++)
                {
                    if (System.Math.Abs(dx) != r && System.Math.Abs(dy) != r)
                    {
                        continue;
                    }
                    int x = from.x + dx;
                    int y = from.y + dy;
                    if (x < 0 || y < 0 || x >= MAP_SIZE || y >= MAP_SIZE)
                    {
                        continue;
                    }
                    if (match(map.GetTile(x, y, MapTileVO.StaticTileVO)))
                    {
                        return new Coord(x, y);
                    }
                }
            }
        }
        return from;
    }
    #endregion

    #region private_method
    /// <summary>
    /// The first game level is cleared from PUSHFIRSTLEVEL on.
    /// </summary>
    static uint CompletedChapter(FTEStepSavePoint savePoint)
    {
        return savePoint >= FTEStepSavePoint.PUSHFIRSTLEVEL ? 1u : 0u;
    }

    /// <summary>
    /// Which general stage the save point stands at, -1 before any general is given.
    /// </summary>
    static int GeneralStage(FTEStepSavePoint savePoint)
    {
        if (savePoint >= FTEStepSavePoint.FORMATIONGENERAL)
        {
            return 2;
        }
        return savePoint >= FTEStepSavePoint.GETGENERALQUEST ? 0 : -1;
    }

    static MarchTeam StageTeam(int stage)
    {
        MarchTeam team = App.ProxyMgr.MarchTeamProxy.GetGameLevelNPCTeam(stage + 1);
        for (int i = 0; i < team.generalList.Count; i++)
        {
            team.generalList[i].id = "fte_general_" + i;
        }
        return team;
    }

    /// <summary>
    /// The city in the middle of the new player area of the player's camp.
    /// </summary>
    static RpCity CreateCity(RpPlayer player)
    {
        RpCity city = new RpCity();
        city.id = FTE_CITY_ID;
        city.playerId = player.id;
        GDSKit.new_player_areas area = null;
        GDSKit.new_player_areas.Find(a =>
        {
            if (area == null && a.camp_type == (int)player.campType)
            {
                area = a;
            }
            return false;
        });
        if (area != null)
        {
            city.x = (uint)((area.startx + area.endx) / 2);
            city.y = (uint)((area.starty + area.endy) / 2);
        }
        return city;
    }

    static Building CreateBuilding(uint slot, string name, uint level)
    {
        Building building = new Building();
        building.id = "fte_building_" + slot;
        building.slot = slot;
        building.name = name;
        building.level = level;
        return building;
    }

    static RpPlayer ClonePlayer()
    {
        return ProtoBuf.Serializer.DeepClone(App.ProxyMgr.PlayerProxy.player);
    }

    static RpCity CloneCity()
    {
        return ProtoBuf.Serializer.DeepClone(App.ProxyMgr.CityProxy.city);
    }

    static ulong Pay(ulong have, int cost)
    {
        return cost <= 0 ? have : have > (ulong)cost ? have - (ulong)cost : 0;
    }

    static GDSKit.quest.composed_drop_content[] QuestDrops(int questId)
    {
        if (!GDSKit.quest.HasInstance(questId) || GDSKit.quest.GetInstance(questId).drop_content == null)
        {
            return new GDSKit.quest.composed_drop_content[0];
        }
        return GDSKit.quest.GetInstance(questId).drop_content;
    }

    static TroopProxy.TroopType TroopTypeOf(string troopName)
    {
        switch (troopName)
        {
            case "infantry": return TroopProxy.TroopType.Infantry;
            case "pikeman": return TroopProxy.TroopType.PikeMan;
            case "archer": return TroopProxy.TroopType.Archer;
            case "cavalry": return TroopProxy.TroopType.Cavalry;
        }
        return TroopProxy.TroopType.None;
    }
    #endregion
}
