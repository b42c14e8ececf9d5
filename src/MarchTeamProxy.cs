/*
 * Keeps the client's cache of the player's march teams in step with server responses, and answers
 * queries and calculations about those teams. The two socket handlers either replace the whole
 * cached list or patch one team. Each compares old and new status to post events, play the
 * battle-begin sound or show a toaster. Query methods read that cache, and builder methods turn
 * configured PVE, boss and game-level formations into MarchTeam objects by reflection.
 * GetSquadPower combines config stats, general bonuses and buffs into a power figure, and the
 * march-time methods turn distance and the slowest squad's speed into seconds. Request methods
 * only send messages to the server, and DoInit must run before any response can reach the cache.
 */
using System;
using System.Collections.Generic;
using proto_structs;
using UnityEngine;
using GDSKit;
using System.Reflection;
using common;

public class MarchTeamProxy : Proxy
{
    /// <summary>
    /// Latest team list from the server; null until the first MARCH_TEAM_LIST response or a call to
    /// the marchTeamList setter. OnRpMarchTeamInfo, GetMostPowerTeam, GetAvailableTeam and
    /// IsGeneralInTeam read its marchTeam list without a null check, so they need it loaded first.
    /// GetMarchTeamById, GetAllMarchTeam, GetTeamAtPos and GetPlayerPower fall back to null, an
    /// empty list or zero instead.
    /// </summary>
    private RpMarchTeamList _marchTeamList;

    public MarchTeamProxy()
    {
    }

    /// <summary>
    /// Listening starts here, so responses that arrive before DoInit never reach the cache.
    /// </summary>
    public override void DoInit()
    {
        RegisterNetworkHandlers();
    }

    /// <summary>
    /// Must stay in step with RegisterNetworkHandlers: each listener added there is removed here
    /// with the same response id and the same handler method.
    /// </summary>
    public override void DoDestroy()
    {
        UnRegisterNetworkHandlers();
    }

    public void RegisterNetworkHandlers()
    {
        // MARCH_TEAM_LIST replaces the whole cache; MARCH_TEAM_INFO patches a single team within
        // it.
        App.SocketMgr.AddListener(ResponseId.MARCH_TEAM_LIST, OnRpMarchTeamList);
        App.SocketMgr.AddListener(ResponseId.MARCH_TEAM_INFO, OnRpMarchTeamInfo);
    }

    public void UnRegisterNetworkHandlers()
    {
        App.SocketMgr.RmListener(ResponseId.MARCH_TEAM_LIST, OnRpMarchTeamList);
        App.SocketMgr.RmListener(ResponseId.MARCH_TEAM_INFO, OnRpMarchTeamInfo);
    }

    /// <summary>
    /// Group and key of a player-config entry read, with "0" as the default, at the start of both
    /// response handlers.
    /// </summary>
    private const String TAG_MARCH_TEAM = "TAG_MARCH_TEAM";
    private const String KEY_PLAYER_POWER = "KEY_PLAYER_POWER";

    /// <summary>
    /// Applies a single-team update and requires _marchTeamList to be loaded. Every cached team
    /// with the same marchTeamId is replaced in place, keeping its index, and compared with the
    /// team it replaced; when none matches, the new team is appended. MarchTeamsReceived is posted
    /// in both cases, after any per-team events.
    /// </summary>
    private void OnRpMarchTeamInfo(object vo)
    {
        String career_str = Utils.GetPlayerConfig(TAG_MARCH_TEAM, KEY_PLAYER_POWER, "0");
        UInt64 last_time_player_power = UInt64.Parse(career_str);

        // vo is expected to be an RpMarchTeamInfo; the as cast yields null for any other type, and
        // rp.marchTeam then throws.
        RpMarchTeamInfo rp = vo as RpMarchTeamInfo;
        MarchTeam oldTeam = null;
        // The loop does not stop at the first match, so duplicate ids are all replaced and oldTeam
        // ends as the last one found.
        for (int i = 0; i < _marchTeamList.marchTeam.Count; i++)
        {
            MarchTeam mt = _marchTeamList.marchTeam[i];
            if (mt.marchTeamId == rp.marchTeam.marchTeamId)
            {
                oldTeam = mt;
                // Writing into index i keeps the team's place in list order, which
                // GetMostPowerTeam and GetAvailableTeam rely on when choosing between teams.
                _marchTeamList.marchTeam[i] = rp.marchTeam;
                mt = _marchTeamList.marchTeam[i];

                if (oldTeam != null)
                {
                    // Three reactions, shared with OnRpMarchTeamList: a status change posts the
                    // team's position, entering TEAM_BATTLE or TEAM_DEFENDER_BATTLE from a
                    // non-battle status plays the battle-begin sound, and TEAM_MARCHING to
                    // TEAM_WAIT_MASS shows the join toaster.
                    if (mt.status != oldTeam.status)
                    {
                        App.EventMgr.Post(EventId.MarchTeamStatUpdated, mt.position);
                    }

                    if (IsTeamInBattle(mt.status) && !IsTeamInBattle(oldTeam.status))
                    {
                        App.SoundMgr.Play("se_map_battlebegin");
                    }

                    if (oldTeam.status == MarchTeamStatus.TEAM_MARCHING && mt.status == MarchTeamStatus.TEAM_WAIT_MASS)
                    {
                        App.GUIMgr.ShowTextToaster(DI18n.T("mass.participant.toaster,join"), -1.0f);
                    }
                    
                }
            }
        }
        // A newly added team fires none of the status reactions, since it has no previous status
        // to compare against.
        if (oldTeam == null)
        {
            _marchTeamList.marchTeam.Add(rp.marchTeam);
        }

        App.EventMgr.Post(EventId.MarchTeamsReceived, null);
    }

    /// <summary>
    /// Replaces the whole cache with the response, then pairs each new team with the team of the
    /// same id in the previous list to fire the same status reactions as OnRpMarchTeamInfo. On the
    /// first response the previous list is null, so no per-team events fire; teams absent from the
    /// previous list and teams dropped by the new one fire none either.
    /// </summary>
    private void OnRpMarchTeamList(object vo)
    {
        String career_str = Utils.GetPlayerConfig(TAG_MARCH_TEAM, KEY_PLAYER_POWER, "0");
        UInt64 last_time_player_power = UInt64.Parse(career_str);

        RpMarchTeamList rp = vo as RpMarchTeamList;
        // The previous list is held only for the comparison below and is dropped after the loop.
        RpMarchTeamList oldTeamList = _marchTeamList;
        _marchTeamList = rp;
        foreach (MarchTeam team in _marchTeamList.marchTeam)
        {
            MarchTeam oldTeam = null;
            if (oldTeamList != null)
            {
                // Linear search for each new team, so the comparison costs new teams × previous
                // teams; Find returns the first match.
                oldTeam = oldTeamList.marchTeam.Find(delegate (MarchTeam obj) {
                    return obj.marchTeamId == team.marchTeamId;
                });
            }
            if (oldTeam != null)
            {
                if (team.status != oldTeam.status)
                {
                    App.EventMgr.Post(EventId.MarchTeamStatUpdated, team.position);
                }

                if (IsTeamInBattle(team.status) && !IsTeamInBattle(oldTeam.status))
                {
                    App.SoundMgr.Play("se_map_battlebegin");
                }

                if (oldTeam.status == MarchTeamStatus.TEAM_MARCHING && team.status == MarchTeamStatus.TEAM_WAIT_MASS)
                {
                    App.GUIMgr.ShowTextToaster(DI18n.T("mass.participant.toaster,join"), -1.0f);
                }
                
            }
        }

        // Posted once after all comparisons, even when no status changed.
        App.EventMgr.Post(EventId.MarchTeamsReceived, null);
    }

    /// <summary>
    /// Returns the first cached team whose id matches exactly, or null when none matches or the
    /// cache is not loaded.
    /// </summary>
    public MarchTeam GetMarchTeamById(string marchTeamId)
    {
        if (_marchTeamList != null && _marchTeamList.marchTeam != null)
        {
            return _marchTeamList.marchTeam.Find(delegate (MarchTeam mt) {
                return mt.marchTeamId == marchTeamId;
            });
        }
        return null;
    }

    /// <summary>
    /// Returns the cached list object itself, not a copy, so callers that add, remove or sort
    /// change the cache. A non-empty cityId always throws; a loaded response whose marchTeam is
    /// null returns null rather than an empty list.
    /// </summary>
    public List<MarchTeam> GetAllMarchTeam(String cityId = null)
    {
        if (string.IsNullOrEmpty(cityId))
        {
            if (_marchTeamList == null)
            {
                return new List<MarchTeam>();
            }
            return _marchTeamList.marchTeam;
        }
        else
        {
            throw new UnityException("we dont have the second city at this moment.");
        }
    }

    /// <summary>
    /// Linear scan returning the first general whose teamPosition equals pos, or null; mt and its
    /// generalList must be non-null.
    /// </summary>
    public static General GetMarchTeamGeneralByPos(MarchTeam mt, uint pos)
    {
        for(int i = 0; i < mt.generalList.Count; i++)
        {
            if(mt.generalList[i].teamPosition == pos)
            {
                return mt.generalList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Finds the first team at position pos and, as a side effect, sorts that team's cached
    /// generalList by ascending teamPosition before returning it. Later readers see that order
    /// until something reorders it; GetGeneralByMarchTeam sorts the same list by quality instead.
    /// List.Sort is not stable, which matters only for equal positions.
    /// </summary>
    public MarchTeam GetTeamAtPos(uint pos, String cityId = null)
    {
        if (string.IsNullOrEmpty(cityId))
        {
            if (_marchTeamList == null || _marchTeamList.marchTeam == null)
            {
                return null;
            }
            foreach (MarchTeam team in _marchTeamList.marchTeam)
            {
                if (team.position == pos)
                {
                    team.generalList.Sort(delegate (General a, General b) {
                        return a.teamPosition.CompareTo(b.teamPosition);
                    });
                    return team;
                }
            }
            return null;
        }
        else
        {
            throw new UnityException("we dont have the second city at this moment.");
        }
    }

    /// <summary>
    /// Keeps the highest power; the strict &gt; keeps the earlier team on ties, so powers 500, 800,
    /// 800 return the second team. An empty list returns null.
    /// </summary>
    public MarchTeam GetMostPowerTeam()
    {
        MarchTeam peakTeam = null;
        foreach (MarchTeam mt in _marchTeamList.marchTeam)
        {
            if (peakTeam == null)
            {
                peakTeam = mt;
            }
            else if (mt.power > peakTeam.power)
            {
                peakTeam = mt;
            }
        }
        return peakTeam;
    }

    /// <summary>
    /// Sums the power value stored on each cached team and skips null entries; it does not
    /// recompute power through GetPowerByMarchTeam.
    /// </summary>
    public UInt64 GetPlayerPower()
    {
        if (_marchTeamList == null)
            return 0;
        UInt64 power = 0;
        foreach (MarchTeam team in _marchTeamList.marchTeam)
        {
            if (null != team)
            {
                power += team.power;
            }
        }
        return power;
    }

    /// <summary>
    /// Returns the first team, in cache order, that is idle or stationed at an alliance stronghold
    /// and holds at least one soldier across its generals. A team whose generals all have unitQty 0
    /// is skipped; null when no team qualifies.
    /// </summary>
    public MarchTeam GetAvailableTeam()
    {
        foreach (MarchTeam team in _marchTeamList.marchTeam)
        {
            if (IsTeamInIdle(team.status) ||
                App.ProxyMgr.AllianceTerritoryProxy.CheckIsStrongHoldStation(team))
            {
                if (team.generalList.Count > 0)
                {
                    UInt64 totalQty = 0;
                    foreach (General ge in team.generalList)
                    {
                        totalQty += ge.unitQty;
                    }
                    if (totalQty > 0)
                    {
                        return team;
                    }
                }
            }
        }
        return null;
    }

    public MarchTeam GetBossPVETeam(int bossId)
    {
        // Boss squads and positions come from one config row and must line up by index, as
        // ParsePveSquads pairs squad i with positions[i].
        world_boss_configuration config = world_boss_configuration.GetInstance(bossId);
        object[] squads = config.squad;

        List<int> positions = config.positions;

        return ParsePveSquads(squads, positions);
    }

    /// <summary>
    /// Builds a team from configured squad rows read by reflection, so each row object must expose
    /// public fields general_name, general_level, pvetroop_name and pvetroop_quantity. The i-th
    /// squad gets positions[i], so positions needs at least as many entries as squads. Unlike
    /// GetGameLevelNPCTeam, marchTeamId and status stay as the MarchTeam constructor leaves them.
    /// </summary>
    private MarchTeam ParsePveSquads(object[] squads, List<int> positions)
    {
        MarchTeam team = new MarchTeam();
        int i = 0;
        foreach (object squad in squads)
        {
            General general = new General();
            Type gene = squad.GetType();
            general.name = gene.GetField("general_name").GetValue(squad).ToString();
            // The boxed value is unboxed directly, so it must be stored as an int; any other
            // numeric type throws InvalidCastException. The quantity on the next lines goes
            // through ToString and UInt64.Parse, so any type whose text is a non-negative integer
            // works.
            general.level = (int)gene.GetField("general_level").GetValue(squad);
            general.unitType = gene.GetField("pvetroop_name").GetValue(squad).ToString();
            general.unitQty = UInt64.Parse(gene.GetField("pvetroop_quantity").GetValue(squad).ToString());
            general.teamPosition = positions[i];
            team.generalList.Add(general);
            i++;
        }
        // Power is computed before the unitType trimming below, while unitType still holds the
        // full configured name. The monster branch of GetSquadPower looks that full name up in
        // monster_stats and tests it for "archer".
        team.power = GetPowerByMarchTeam(team, true);

        //规范unyType数据
        for (int j = 0; j < team.generalList.Count; j++)
        {
            General gen = team.generalList[j];
            String str = gen.unitType;
            // Keeps characters from index 4 up to, but not including, the last one, and reads the
            // last character as unitLevel. For a value of length 12, indexes 4 through 10 become
            // unitType and index 11 must be a single digit. A value shorter than 5 characters
            // throws ArgumentOutOfRangeException, and a non-digit last character throws
            // FormatException.
            gen.unitType = str.Substring(4, str.Length - 5);
            gen.unitLevel = int.Parse(str.Substring(str.Length - 1, 1));
        }

        return team;
    }

    public MarchTeam GetPVEEnemyTeam(MapTileType type, String tileName,int x, int y,int tileLevel)
    {
        // x and y are cast to uint for the raid-record lookup; a record exists only for tiles
        // raided before.
        RaidRecord record = App.ProxyMgr.RaidRecordProxy.GetRaidRecord((uint)x, (uint)y);

        int  enemyTeamIndex = 1;

        if(record != null)
        {
            // Cycles through variants 1, 2, 3 with the number of past raids on this tile:
            // raidTimes 4 gives 4 % 3 + 1 = 2. Without a record the first variant is used.
            enemyTeamIndex = (int)record.raidTimes % 3 + 1;
        }

        object[] squads = null;
        List<int> positions = null;
        // Only PVE and SuperPVE tiles fill squads and positions; any other tile type reaches
        // ParsePveSquads with both still null.
        if (type == MapTileType.PVE)
        {
            pve_unitformation formation = pve_unitformation.GetInstance(tileName, tileLevel, enemyTeamIndex);
            squads = formation.squad;
            positions = formation.positions;
        }
        else if (type == MapTileType.SuperPVE)
        {
            super_pve_unitformation pve_unitformation = super_pve_unitformation.GetInstance(tileName, tileLevel, enemyTeamIndex);
            squads = pve_unitformation.squad;
            positions = pve_unitformation.positions;
        }

        return ParsePveSquads(squads, positions);
    }

    /// <summary>
    /// Same construction as ParsePveSquads but reading the game_level_troops_* field names. The
    /// same rules apply: positions pairs by index, the level field must be a boxed int, and
    /// unitType is trimmed only after power is computed.
    /// </summary>
    public MarchTeam GetGameLevelEnemyTeam(int level)
    {
        object[] squads = null;
        List<int> positions = null;
        game_level gameLevel = game_level.GetInstance(level);
        squads = gameLevel.game_level_unitformation;
        positions = gameLevel.positions;

        MarchTeam team = new MarchTeam();
        int i = 0;
        foreach (object squad in squads)
        {
            General general = new General();
            Type gene = squad.GetType();
            general.name = gene.GetField("general_name").GetValue(squad).ToString();
            general.level = (int)gene.GetField("general_level").GetValue(squad);
            general.unitType = gene.GetField("game_level_troops_name").GetValue(squad).ToString();
            general.unitQty = UInt64.Parse(gene.GetField("game_level_troops_quantity").GetValue(squad).ToString());
            general.teamPosition = positions[i];
            team.generalList.Add(general);
            i++;
        }
        team.power = GetPowerByMarchTeam(team, true);

        //规范unyType数据
        for (int j = 0; j < team.generalList.Count; j++)
        {
            General gen = team.generalList[j];
            String str = gen.unitType;
            gen.unitType = str.Substring(4, str.Length - 5);
            gen.unitLevel = int.Parse(str.Substring(str.Length - 1, 1));
        }
        return team;
    }

    /// <summary>
    /// Builds the NPC side of a game level from the npc_ fields. Unlike the other builders it gives
    /// each general an id equal to its squad index ("0", "1", ...), sets marchTeamId to the empty
    /// string and marks the team TEAM_IDLE, which IsTeamInIdle accepts.
    /// </summary>
    public MarchTeam GetGameLevelNPCTeam(int level)
    {
        object[] squads = null;
        List<int> positions = null;
        game_level gameLevel = game_level.GetInstance(level);
        squads = gameLevel.game_level_npc_unitformation;
        positions = gameLevel.npc_positions;

        MarchTeam team = new MarchTeam();
        int i = 0;
        foreach (object squad in squads)
        {
            General general = new General();
            Type gene = squad.GetType();
            general.id = i.ToString();
            general.name = gene.GetField("npc_general_name").GetValue(squad).ToString();
            general.level = (int)gene.GetField("npc_general_level").GetValue(squad);
            general.unitType = gene.GetField("npc_game_level_troops_name").GetValue(squad).ToString();
            general.unitQty = UInt64.Parse(gene.GetField("npc_game_level_troops_quantity").GetValue(squad).ToString());
            general.teamPosition = positions[i];
            team.generalList.Add(general);
            i++;
        }
        team.marchTeamId = string.Empty;
        team.status = MarchTeamStatus.TEAM_IDLE;
        team.power = GetPowerByMarchTeam(team, true);

        //规范unyType数据
        for (int j = 0; j < team.generalList.Count; j++)
        {
            General gen = team.generalList[j];
            String str = gen.unitType;
            gen.unitType = str.Substring(4, str.Length - 5);
            gen.unitLevel = int.Parse(str.Substring(str.Length - 1, 1));
        }
        return team;
    }

    /// <summary>
    /// Classifies a drop name into a DropItemVO of count 1 in NoCount style. The checks run in
    /// order: equipment_list, equipment_list_fragment, the "_fragment" suffix, the "_general"
    /// suffix, then a normal item, so a name found in either table wins over its suffix. Null or
    /// empty input returns null.
    /// </summary>
    public DropItemVO ParsePveDrop(String dropInfo)
    {
        if (!string.IsNullOrEmpty(dropInfo))
        {
            if (equipment_list.HasInstance(dropInfo))
            {
                DropItemVO dropVO = DropItemVO.CreatDropItemVO(ItemType.ITEM_EQUIPMENT, dropInfo
                    , 1, DropItemVO.DropStyle.NoCount, false, false);
                return dropVO;
            }
            else if (equipment_list_fragment.HasInstance(dropInfo))
            {
                DropItemVO dropVO = DropItemVO.CreatDropItemVO(ItemType.ITEM_EQUIPMENT_FRAGMENT,dropInfo, 1,DropItemVO.DropStyle.NoCount, false, false);
                return dropVO;
            }
            else if (dropInfo.EndsWith("_fragment"))
            {
                // Rebuilds the name from the text before the first underscore, so
                // "abc_def_fragment" becomes "abc_fragment".
                DropItemVO dropVO = DropItemVO.CreatDropItemVO(ItemType.ITEM_GENERAL_FRAGMENTS, dropInfo.Split('_')[0]
                    + '_' + "fragment", 1, DropItemVO.DropStyle.NoCount, false, false);
                return dropVO;
            }
            else if (dropInfo.EndsWith("_general"))
            {
                // Only the text before the first underscore is kept, so "abc_general" becomes
                // "abc".
                DropItemVO dropVO = DropItemVO.CreatDropItemVO(ItemType.ITEM_GENERAL, dropInfo.Split('_')[0]
                    , 1, DropItemVO.DropStyle.NoCount, false, false);
                return dropVO;
            }
            else
            {
                DropItemVO dropVO = DropItemVO.CreatDropItemVO(ItemType.ITEM_NORMAL, dropInfo
                    , 1, DropItemVO.DropStyle.NoCount, false, false);
                return dropVO;
            }
        }
        return null;
    }

    /// <summary>
    /// Sums GetSquadPower over the team's generals; an empty team gives 0. isMonster switches every
    /// squad to monster_stats, and is_arena_power switches troop buffs to their arena variants; it
    /// has no effect when isMonster is true.
    /// </summary>
    public UInt64 GetPowerByMarchTeam(MarchTeam mt, bool isMonster = false,bool is_arena_power = false)
    {
        UInt64 _power = 0;
        foreach (General ge in mt.generalList)
        {
            UInt64 p = GetSquadPower(mt, ge, isMonster, is_arena_power);
            _power += p;
        }
        return _power;
    }

    /// <summary>
    /// Derives a squad's power from ten final stats. App.GameFormula computes each from a base
    /// value, the general's contribution at its level, a skill boost with trigger ALL and an
    /// additive buff total. The two branches differ only in where base stats and buffs come from;
    /// the archer test and power formula after them are shared.
    /// </summary>
    private UInt64 GetSquadPower(MarchTeam team, General ge, bool isMonster, bool is_arena_power = false)
    {
        general_stats ge_info = general_stats.GetInstance(ge.name);
        GeneralProxy.GeneralFinalInfo ge_final_info = App.ProxyMgr.GeneralProxy.GetGeneralFinalInfo(ge.name);

        Boolean isArcher = false;
        double attackFian = 0;
        double defenseFian = 0;
        double lifeFian = 0;
        double attackSpeedFian = 0;
        double moveSpeedFian = 0;
        double range = 0;
        double hit = 0;
        double dodge = 0;
        double crit = 0;
        double impale = 0;
        BuffDataProxy buffProxy = App.ProxyMgr.BuffDataProxy;

        // Monster squads take base stats from monster_stats keyed by the untrimmed unitType and
        // pass 0 as the buff total, so player buffs never change monster power. In both branches
        // attack speed, move speed and range pass 0 as the general's contribution.
        if (isMonster)
        {
            isArcher = ge.unitType.Contains("archer");
            monster_stats monster = monster_stats.GetInstance(ge.unitType);

            attackFian = App.GameFormula.CalculateTroopFinalAttack(monster.attack, ge_final_info.GetFinalAttack(ge.level, ge.enhanseTimes,ge.evolveTimes, true), ge.level,
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_ATK, SkillFinalInfoDef.TriggerCondition.ALL), 0);
            defenseFian = App.GameFormula.CalculateTroopFinalDefence(monster.defense, ge_final_info.GetFinalDefence(ge.level, ge.enhanseTimes,ge.evolveTimes, true), ge.level,
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_DEF, SkillFinalInfoDef.TriggerCondition.ALL), 0);
            lifeFian = App.GameFormula.CalculateTroopFinalLife(monster.life, ge_final_info.GetFinalLife(ge.level,ge.enhanseTimes,ge.evolveTimes, true), ge.level,
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_HP, SkillFinalInfoDef.TriggerCondition.ALL), 0);

            attackSpeedFian = App.GameFormula.CalculateTroopFinalAttackSpeed(monster.attack_speed,0, ge.level,
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_ATK_SPEED, SkillFinalInfoDef.TriggerCondition.ALL), 0);
            moveSpeedFian = App.GameFormula.CalculateTroopFinalMoveSpeed(monster.move,0, ge.level,
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_MOVE_SPEED, SkillFinalInfoDef.TriggerCondition.ALL), 0);
            range = App.GameFormula.CalculateTroopFinalRange(monster.range,0, ge.level,
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_ATK_RANGE, SkillFinalInfoDef.TriggerCondition.ALL), 0);

            hit = App.GameFormula.CalculateTroopFinalHitRate(monster.monster_hit_rate, ge_final_info.GetFinalHit(ge.level, true), 
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_HIT, SkillFinalInfoDef.TriggerCondition.ALL), 0);
            dodge = App.GameFormula.CalculateTroopFinalDodge(monster.monster_dodge_rate, ge_final_info.GetFinalDodge(ge.level, true),
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_DODGE, SkillFinalInfoDef.TriggerCondition.ALL), 0);
            crit = App.GameFormula.CalculateTroopFinalCrit(monster.monster_crit_rate, ge_final_info.GetFinalCrit(ge.level, true),
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_CRIT, SkillFinalInfoDef.TriggerCondition.ALL), 0);
            impale = App.GameFormula.CalculateTroopFinalImpale(monster.monster_impale, ge_final_info.GetFinalImpale(ge.level, true),
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_IMPALE, SkillFinalInfoDef.TriggerCondition.ALL), 0);
        }
        else
        {
            // Player squads read troop_stats by type and level. The buff total for each stat adds
            // the troop buff (arena variant when is_arena_power), the squad attribute interaction
            // buff, the general combo buff and the equipment buff. Hit, dodge and crit have no
            // interaction buff, and impale adds only the combo buff.
            isArcher = ge.unitType.Contains("archer");
            troop_stats troop = troop_stats.GetInstance(ge.unitType,ge.unitLevel);

            // Combo info is computed once from the whole squad list and reused for every stat
            // below.
            List<GeneralProxy.GeneralCombInfo> gcis = App.ProxyMgr.GeneralProxy.GetComboInfoBySquardGnerals(team.generalList);

            double attackSABuff = App.ProxyMgr.BuffDataProxy.GetSquadAttrInteractionBuff("attack", ge.unitType, team);
            double attackTalentBuff = buffProxy.GetGeneralComboBuff(gcis, ge, "attack");
            double attackTechBuff = buffProxy.GetGeneralEquipmentBuff(ge, "attack");
            attackFian = App.GameFormula.CalculateTroopFinalAttack(troop.txt_attack, ge_final_info.GetFinalAttack(ge.level, ge.enhanseTimes,ge.evolveTimes, true), ge.level,
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_ATK, SkillFinalInfoDef.TriggerCondition.ALL),
                (is_arena_power ? buffProxy.GetTroopAttackBuff_Arena(ge.unitType, "neither") : buffProxy.GetTroopAttackBuff(ge.unitType, "neither")) + attackSABuff + attackTalentBuff + attackTechBuff);

            double defenseSABuff = App.ProxyMgr.BuffDataProxy.GetSquadAttrInteractionBuff("defense", ge.unitType, team);
            double defenceTalentBuff = buffProxy.GetGeneralComboBuff(gcis, ge, "defense");
            double defenceTechBuff = buffProxy.GetGeneralEquipmentBuff(ge, "defense");
            defenseFian = App.GameFormula.CalculateTroopFinalDefence(troop.txt_defense, ge_final_info.GetFinalDefence(ge.level, ge.enhanseTimes,ge.evolveTimes, true), ge.level,
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_DEF, SkillFinalInfoDef.TriggerCondition.ALL),
                (is_arena_power ? buffProxy.GetTroopDefenceBuff_Arena(ge.unitType, "neither") : buffProxy.GetTroopDefenceBuff(ge.unitType, "neither")) + defenseSABuff + defenceTalentBuff + defenceTechBuff);

            double lifeSABuff = App.ProxyMgr.BuffDataProxy.GetSquadAttrInteractionBuff("life", ge.unitType, team);
            double lifeTalentBuff = buffProxy.GetGeneralComboBuff(gcis, ge, "life");
            double lifeTechBuff = buffProxy.GetGeneralEquipmentBuff(ge, "life");
            lifeFian = App.GameFormula.CalculateTroopFinalLife(troop.txt_life, ge_final_info.GetFinalLife(ge.level, ge.enhanseTimes,ge.evolveTimes, true), ge.level,
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_HP, SkillFinalInfoDef.TriggerCondition.ALL),
                (is_arena_power ? buffProxy.GetTroopLifeBuff_Arena(ge.unitType, "neither") : buffProxy.GetTroopLifeBuff(ge.unitType, "neither")) + lifeSABuff + lifeTalentBuff + lifeTechBuff);

            double attackSpeedSABuff = App.ProxyMgr.BuffDataProxy.GetSquadAttrInteractionBuff("attack_speed", ge.unitType, team);
            double attackSpeedTalentBuff = buffProxy.GetGeneralComboBuff(gcis, ge, "attack_speed");
            double attackSpeedTechBuff = buffProxy.GetGeneralEquipmentBuff(ge, "attack_speed");
            attackSpeedFian = App.GameFormula.CalculateTroopFinalAttackSpeed(troop.txt_attackspeed, 0, ge.level,
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_ATK_SPEED, SkillFinalInfoDef.TriggerCondition.ALL),
                (is_arena_power ? buffProxy.GetTroopAttackSpeedBuff_Arena(ge.unitType, "neither") : buffProxy.GetTroopAttackSpeedBuff(ge.unitType, "neither")) + attackSpeedSABuff + attackSpeedTalentBuff + attackSpeedTechBuff);

            double moveSpeedSABuff = App.ProxyMgr.BuffDataProxy.GetSquadAttrInteractionBuff("speed", ge.unitType, team);
            double moveSpeedTalentBuff = buffProxy.GetGeneralComboBuff(gcis, ge, "speed");
            double moveSpeedTechBuff = buffProxy.GetGeneralEquipmentBuff(ge, "speed");
            moveSpeedFian = App.GameFormula.CalculateTroopFinalMoveSpeed(troop.txt_movespeed, 0, ge.level,
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_MOVE_SPEED, SkillFinalInfoDef.TriggerCondition.ALL),
                (is_arena_power ? buffProxy.GetTroopMoveSpeedBuff_Arena(ge.unitType, "neither") : buffProxy.GetTroopMoveSpeedBuff(ge.unitType, "neither")) + moveSpeedSABuff + moveSpeedTalentBuff + moveSpeedTechBuff);

            double rangeSABuff = App.ProxyMgr.BuffDataProxy.GetSquadAttrInteractionBuff("range", ge.unitType, team);
            double rangeTalentBuff = buffProxy.GetGeneralComboBuff(gcis, ge, "range");
            double rangeTechBuff = buffProxy.GetGeneralEquipmentBuff(ge, "range");
            range = App.GameFormula.CalculateTroopFinalRange(troop.txt_range, 0, ge.level,
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_ATK_RANGE, SkillFinalInfoDef.TriggerCondition.ALL),
                (is_arena_power ? buffProxy.GetTroopRangeBuff_Arena(ge.unitType, "neither") : buffProxy.GetTroopRangeBuff(ge.unitType, "neither")) + rangeSABuff + rangeTalentBuff + rangeTechBuff);

            double hitTalentBuff = buffProxy.GetGeneralComboBuff(gcis, ge, "hit_ratio");
            double hitTechBuff = buffProxy.GetGeneralEquipmentBuff(ge, "hit_ratio");
            hit = App.GameFormula.CalculateTroopFinalHitRate(troop.txt_troop_hit_rate, ge_final_info.GetFinalHit(ge.level,true),
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_HIT, SkillFinalInfoDef.TriggerCondition.ALL),
                (is_arena_power ? buffProxy.GetTroopHitBuff_Arena(ge.unitType, "neither") : buffProxy.GetTroopHitBuff(ge.unitType, "neither")) + hitTalentBuff + hitTechBuff);

            double dodgeTalentBuff = buffProxy.GetGeneralComboBuff(gcis, ge, "dodge_ratio");
            double dodgeTechBuff = buffProxy.GetGeneralEquipmentBuff(ge, "dodge_ratio");
            dodge = App.GameFormula.CalculateTroopFinalDodge(troop.txt_troop_dodge_rate, ge_final_info.GetFinalDodge(ge.level,true),
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_DODGE, SkillFinalInfoDef.TriggerCondition.ALL),
                (is_arena_power ? buffProxy.GetTroopDodgeBuff_Arena(ge.unitType, "neither") : buffProxy.GetTroopDodgeBuff(ge.unitType, "neither")) + dodgeTalentBuff + dodgeTechBuff);

            double critTalentBuff = buffProxy.GetGeneralComboBuff(gcis, ge, "crit_ratio");
            double critTechBuff = buffProxy.GetGeneralEquipmentBuff(ge, "crit_ratio");
            crit = App.GameFormula.CalculateTroopFinalCrit(troop.txt_troop_crit_rate, ge_final_info.GetFinalCrit(ge.level, true),
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_CRIT, SkillFinalInfoDef.TriggerCondition.ALL),
                (is_arena_power ? buffProxy.GetTroopCritBuff_Arena(ge.unitType, "neither") : buffProxy.GetTroopCritBuff(ge.unitType, "neither")) + critTalentBuff + critTechBuff);

            double impaleTalentBuff = buffProxy.GetGeneralComboBuff(gcis, ge, "base_impale");
            impale = App.GameFormula.CalculateTroopFinalImpale(troop.txt_troop_impale, ge_final_info.GetFinalImpale(ge.level,true),
                VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_IMPALE, SkillFinalInfoDef.TriggerCondition.ALL),
                (is_arena_power ? buffProxy.GetTroopImpaleBuff_Arena(ge.unitType, "neither") : buffProxy.GetTroopImpaleBuff(ge.unitType, "neither")) + impaleTalentBuff);
        }

        // Both multipliers come from config; rangedFactor is passed only to the archer formula.
        double rangedFactor = multiplier.GetInstance("archer_range_multiplier").value;
        double squadPowerMuti = multiplier.GetInstance("squadpower_multiplier").value;
        UInt64 power;
        if (isArcher)
        {
            // Calculate archer's power
            power = (UInt64)App.GameFormula.CalculateSquadPower1((Int32)ge.unitQty, ge.level, lifeFian, attackFian, defenseFian, attackSpeedFian, moveSpeedFian, range, hit, dodge, crit, impale, rangedFactor, squadPowerMuti);
        }
        else
        {
            // Calculate non-archer's power
            power = (UInt64)App.GameFormula.CalculateSquadPower2((Int32)ge.unitQty, ge.level, lifeFian, attackFian, defenseFian, attackSpeedFian, moveSpeedFian, range, hit, dodge, crit, impale,squadPowerMuti);
        }

        // Squads with no soldiers get no bonus from skills or enhancement. Each skill of level L
        // adds ceil(j/2) for j from L down to 1, so level 4 adds 2+2+1+1 = 6. Enhancement count E
        // adds ceil(i/5) for i from E down to 1, so E = 7 adds 2+2+1+1+1+1+1 = 9.
        if (ge.unitQty > 0)
        {
            for (int i = 0; i < ge.skillInfos.Count; i++)
            {
                proto_structs.GeneralSkillInfo skill = ge.skillInfos[i];
                for (int j = (int)skill.level; j >= 1; j--)
                {
                    power += (UInt64)Mathf.CeilToInt(j / 2.0f);
                }
            }
            for (int i = ge.enhanseTimes; i >= 1; i--)
            {
                power += (UInt64)Mathf.CeilToInt(i / 5.0f);
            }
        }

        return power;
    }

    /// <summary>
    /// Sorts the team's cached generalList in place with CompareGeneral and returns its head,
    /// leaving the list ordered by quality rather than by teamPosition. Null or empty teams return
    /// null.
    /// </summary>
    public General GetGeneralByMarchTeam(MarchTeam mt)
    {
        if (mt == null || mt.generalList.Count == 0)
            return null;
        mt.generalList.Sort(CompareGeneral);
        return mt.generalList[0];
    }

    /// <summary>
    /// Orders generals by descending general_quality, then descending level, then descending
    /// curexp; negating CompareTo gives the descending order. Full ties fall back to ascending
    /// name.
    /// </summary>
    private int CompareGeneral(General a, General b)
    {
        int qa = general_stats.GetInstance(a.name).general_quality;
        int qb = general_stats.GetInstance(b.name).general_quality;
        int ret = qa.CompareTo(qb);
        if (ret != 0)
        {
            return -ret;
        }
        ret = a.level.CompareTo(b.level);
        if (ret != 0)
        {
            return -ret;
        }
        ret = a.curexp.CompareTo(b.curexp);
        if (ret != 0)
        {
            return -ret;
        }
        return a.name.CompareTo(b.name);
    }

    /// <summary>
    /// mt must be non-null. The status check runs before the soldier count, so a team that is both
    /// busy and empty reports -1.
    /// </summary>
    public int CanMarch(MarchTeam mt)
    {
        if (!IsTeamInIdle(mt.status))
        {
            // State error
            return -1;
        }
        UInt64 totalSoldiers = 0;
        if (mt.generalList.Count > 0)
        {
            foreach (General ge in mt.generalList)
            {
                totalSoldiers += ge.unitQty;
            }
        }
        if (totalSoldiers == 0)
        {
            // No soldiers
            return -2;
        }
        return 0;
    }

    /// <summary>
    /// Returns true when the team may march; otherwise it shows the matching confirmation and
    /// returns false. A team stationed at an alliance stronghold returns true before the CanMarch
    /// result is looked at, whatever its status or soldier count.
    /// </summary>
    public Boolean CanMarchWithConfirmation(MarchTeam mt)
    {
        Boolean result = false;

        if (mt != null)
        {
            int ret = App.ProxyMgr.MarchTeamProxy.CanMarch(mt);
            bool strongholdStation = App.ProxyMgr.AllianceTerritoryProxy.CheckIsStrongHoldStation(mt);
            if (strongholdStation)
            {
                return true;
            }

            if (ret == 0)
            {
                result = true;
            }
            else if (ret == -1)
            {
                App.GUIMgr.OpenConfirmation(DI18n.T("errors.marchteam_not_idle"));
            }
            else if (ret == -2)
            {
                App.GUIMgr.OpenConfirmation(DI18n.T("errors.marchteam_is_empty"));
            }
        }
        else
        {
            // With no team chosen, the message depends on whether any team could march: if one
            // could, the player is told no squad was selected, otherwise that they have none.
            if (App.ProxyMgr.MarchTeamProxy.GetAvailableTeam() != null)
            {
                App.GUIMgr.OpenConfirmation(DI18n.T("popup.no_squad_selected"));
            }
            else
            {
                App.GUIMgr.OpenConfirmation(DI18n.T("popup.player-have-no-marchteam"));
            }
        }

        return result;
    }

    // Defense
    public MarchTeam GetDefenseTeam() {
        // The city's defenseTeamId names the cached team that defends; a null or empty id means
        // none is set, and an id missing from the cache also yields null.
        String defenseTeamId = App.ProxyMgr.CityProxy.city.defenseTeamId;
        if (string.IsNullOrEmpty(defenseTeamId)) {
            return null;
        }
        MarchTeam team = GetMarchTeamById(App.ProxyMgr.CityProxy.city.defenseTeamId);
        return team;
    }

    /// <summary>
    /// The setter swaps the cache without any status comparison or MarchTeamsReceived event, unlike
    /// the two response handlers.
    /// </summary>
    public RpMarchTeamList marchTeamList
    {
        get { return _marchTeamList; }
        set { _marchTeamList = value; }
    }

    /// <summary>
    /// Reads the squad limit from the officer-quarter config row for the building's current level.
    /// The building is matched by name against the lowercased enum name; a missing building or
    /// level 0 gives 0.
    /// </summary>
    public int ActiveSquadCount
    {
        get
        {
            Building building = App.ProxyMgr.CityProxy.GetBuilding(delegate(Building b)
            {
                return b.name == BuildingType.OfficerQuarter.ToString().ToLower();
            });
            if (building == null || building.level == 0)
            {
                return 0;
            }
            int count = building_officerquarter.GetInstance((int)building.level).squad_count;
            return count;
        }
    }

    /// <summary>
    /// Collects every officer-quarter row with exactly this squad_count and returns the lowest
    /// officerquarter_lv among them. If no row has that count, effectOff is empty and indexing it
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    public int GetUnlockSquadBuildingLv(int squadCount)
    {
        List<building_officerquarter> effectOff
            = building_officerquarter.Find(delegate (building_officerquarter b)
            {
                if (b.squad_count == squadCount)
                {
                    return true;
                }
                return false;
            });
        effectOff.Sort(delegate(building_officerquarter a, building_officerquarter b) {
            return a.officerquarter_lv.CompareTo(b.officerquarter_lv);
        });
        return effectOff[0].officerquarter_lv;
    }

    /// <summary>
    /// Sums unitQty over every general in every cached team; it goes through GetAllMarchTeam, so an
    /// unloaded cache gives 0.
    /// </summary>
    public UInt64 AssingedTroopCount
    {
        get
        {
            UInt64 res = 0;
            List<MarchTeam> teams = GetAllMarchTeam();
            for (int i = 0; i < teams.Count; i++)
            {
                MarchTeam team = teams[i];
                for (int j = 0; j < team.generalList.Count; j++)
                {
                    General general = team.generalList[j];
                    res += general.unitQty;
                }
            }
            return res;
        }
    }

    /// <summary>
    /// Returns the defense team's position, or -1 when no defense team is set or found.
    /// </summary>
    public int GetDefenseTeamPosition()
    {
        MarchTeam defenseTeam = GetDefenseTeam();
        if (defenseTeam != null)
        {
            return (int)defenseTeam.position;
        }
        return -1;
    }

    /// <summary>
    /// Matches by general id across all cached teams; requires the cache to be loaded.
    /// </summary>
    public bool IsGeneralInTeam(General general)
    {
        foreach(MarchTeam mt in _marchTeamList.marchTeam) {
            if (mt.generalList.Find(delegate (General g) {
                    return g.id == general.id;
            }) != null) {
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// Copies each configuration entry into the request and sends it. The cache is not changed
    /// here; it changes only through the response handlers or the marchTeamList setter.
    /// </summary>
    public void CreateMarchTeam(MarchTeamVO marchTeamVo)
    {
        RqCreateMarchTeam rq = RequestVO.Create<RqCreateMarchTeam>();
        rq.cityId = marchTeamVo.cityId;
        rq.position = marchTeamVo.position;
        for (int i = 0; i < marchTeamVo.teamConfiguration.Count; i++)
        {
            MarchTeamVO.TeamConfiguration config = marchTeamVo.teamConfiguration[i];
            GeneralInMarchTeam gmt = new GeneralInMarchTeam();
            gmt.generalId = config.generalId;
            gmt.unitLevel = config.unitLevel;
            gmt.unitType = config.unitType;
            gmt.unitQty = config.unitQty;
            gmt.teamPosition = config.teamPosition;
            rq.generalInMarchTeam.Add(gmt);
        }
        App.SocketMgr.SendProto(RequestId.H_CREATE_MARCH_TEAM, rq.rqData.seqNum, rq, true);
    }

    /// <summary>
    /// Like CreateMarchTeam but addresses an existing team by marchTeamId instead of a position,
    /// and forwards suc to SendProto.
    /// </summary>
    public void UpdateMarchTeam(MarchTeamVO marchTeamVo, SocketMgr.SuccessCallback suc = null)
    {
        RqUpdateMarchTeam rq = RequestVO.Create<RqUpdateMarchTeam>();
        rq.cityId = marchTeamVo.cityId;
        rq.marchTeamId = marchTeamVo.marchTeamId;
        for (int i = 0; i < marchTeamVo.teamConfiguration.Count; i++)
        {
            MarchTeamVO.TeamConfiguration config = marchTeamVo.teamConfiguration[i];
            GeneralInMarchTeam gmt = new GeneralInMarchTeam();
            gmt.generalId = config.generalId;
            gmt.unitLevel = config.unitLevel;
            gmt.unitType = config.unitType;
            gmt.unitQty = config.unitQty;
            gmt.teamPosition = config.teamPosition;
            rq.generalInMarchTeam.Add(gmt);
        }
        App.SocketMgr.SendProto(RequestId.H_UPDATE_MARCH_TEAM, rq.rqData.seqNum, rq, true, suc);
    }

    /// <summary>
    /// Dismisses only the general of the first configuration entry; teamConfiguration must hold at
    /// least one entry, or indexing throws.
    /// </summary>
    public void DismissGeneralInMarchTeam(MarchTeamVO marchTeamVo)
    {
        RqDismissGeneralInMarchTeam rq = RequestVO.Create<RqDismissGeneralInMarchTeam>();
        rq.cityId = marchTeamVo.cityId;
        rq.marchTeamId = marchTeamVo.marchTeamId;
        rq.generalId = marchTeamVo.teamConfiguration[0].generalId;
        App.SocketMgr.SendProto(RequestId.H_DISMISS_GENERAL_IN_MARCH_TEAM, rq.rqData.seqNum, rq, true);
    }

    /// <summary>
    /// The request carries just the city, team id and operation, so the operation value alone tells
    /// the kind of change.
    /// </summary>
    public void SetDefenceMarchTeam(MarchTeamVO marchTeamVo, MarchTeamOperation operation)
    {
        RqUpdateMarchTeamOperation rqUpdateMarchTeamOperation =
            RequestVO.Create<RqUpdateMarchTeamOperation>();
        rqUpdateMarchTeamOperation.cityId = marchTeamVo.cityId;
        rqUpdateMarchTeamOperation.marchTeamId = marchTeamVo.marchTeamId;
        rqUpdateMarchTeamOperation.operation = operation;
        App.SocketMgr.SendProto(RequestId.H_UPDATE_MARCH_TEAM_OPERATION,
            rqUpdateMarchTeamOperation.rqData.seqNum, rqUpdateMarchTeamOperation, true);
    }

    /// <summary>
    /// Builds the same request shape as SetDefenceMarchTeam; only the operation passed in differs.
    /// </summary>
    public void SetAutoRefillMarchTeam(MarchTeamVO marchTeamVo, MarchTeamOperation operation)
    {
        RqUpdateMarchTeamOperation rqUpdateMarchTeamOperation =
               RequestVO.Create<RqUpdateMarchTeamOperation>();
        rqUpdateMarchTeamOperation.cityId = marchTeamVo.cityId;
        rqUpdateMarchTeamOperation.marchTeamId = marchTeamVo.marchTeamId;
        rqUpdateMarchTeamOperation.operation = operation;
        App.SocketMgr.SendProto(RequestId.H_UPDATE_MARCH_TEAM_OPERATION,
            rqUpdateMarchTeamOperation.rqData.seqNum, rqUpdateMarchTeamOperation, true);
    }

    /// <summary>
    /// Returns true as soon as the request is sent; the server's answer reaches successCallback
    /// instead of the return value.
    /// </summary>
    public bool RecallMarchTeam(string marchTeamId, SocketMgr.SuccessCallback successCallback = null)
    {
        RqRecallMarchTeam rq = RequestVO.Create<RqRecallMarchTeam>();
        rq.marchTeamId = marchTeamId;
        App.SocketMgr.SendProto(RequestId.H_RECALL_MARCH_TEAM, rq.rqData.seqNum, rq, true, successCallback);
        return true;
    }

    /// <summary>
    /// True only for TEAM_DEFENDER_BATTLE. Like the four other status switches, an unlisted status
    /// throws NotImplementedException.
    /// </summary>
    public static bool IsTeamInDefenderBattle(MarchTeamStatus teamStatus)
    {
        bool res = false;
        switch (teamStatus)
        {
            case MarchTeamStatus.TEAM_LOCKED:
            case MarchTeamStatus.TEAM_IDLE:
            case MarchTeamStatus.TEAM_MARCHING:
            case MarchTeamStatus.TEAM_MINING:
            case MarchTeamStatus.TEAM_REINFORCE:
            case MarchTeamStatus.TEAM_RETREAT:
            case MarchTeamStatus.TEAM_BATTLE:
            case MarchTeamStatus.TEAM_WAITING:
            case MarchTeamStatus.TEAM_WAIT_MASS:
            case MarchTeamStatus.TEAM_JOIN_MASS:
            case MarchTeamStatus.TEAM_RECALL_MASS:
                res = false;
                break;
            case MarchTeamStatus.TEAM_DEFENDER_BATTLE:
                res = true;
                break;
            default:
                throw new NotImplementedException(teamStatus.ToString());
        }
        return res;
    }

    /// <summary>
    /// True for both attacking and defending battles; the response handlers use it to decide when
    /// to play the battle-begin sound.
    /// </summary>
    public static bool IsTeamInBattle(MarchTeamStatus teamStatus)
    {
        bool res = false;
        switch (teamStatus)
        {
            case MarchTeamStatus.TEAM_LOCKED:
            case MarchTeamStatus.TEAM_IDLE:
            case MarchTeamStatus.TEAM_MARCHING:
            case MarchTeamStatus.TEAM_MINING:
            case MarchTeamStatus.TEAM_REINFORCE:
            case MarchTeamStatus.TEAM_RETREAT:
            case MarchTeamStatus.TEAM_WAITING:
            case MarchTeamStatus.TEAM_WAIT_MASS:
            case MarchTeamStatus.TEAM_JOIN_MASS:
            case MarchTeamStatus.TEAM_RECALL_MASS:
                res = false;
                break;
            case MarchTeamStatus.TEAM_BATTLE:
            case MarchTeamStatus.TEAM_DEFENDER_BATTLE:
                res = true;
                break;
            default:
                throw new NotImplementedException(teamStatus.ToString());
        }
        return res;
    }

    /// <summary>
    /// Differs from IsTeamInBattle only in counting TEAM_WAITING as fighting.
    /// </summary>
    public static bool IsTeamInFighting(MarchTeamStatus teamStatus)
    {
        bool res = false;
        // Only the statuses listed here are accepted. The mass statuses count as not fighting.
        // A status added to MarchTeamStatus must be added to all five of these switches.
        switch (teamStatus)
        {
            case MarchTeamStatus.TEAM_LOCKED:
            case MarchTeamStatus.TEAM_IDLE:
            case MarchTeamStatus.TEAM_MARCHING:
            case MarchTeamStatus.TEAM_MINING:
            case MarchTeamStatus.TEAM_REINFORCE:
            case MarchTeamStatus.TEAM_RETREAT:
            case MarchTeamStatus.TEAM_WAIT_MASS:
            case MarchTeamStatus.TEAM_JOIN_MASS:
            case MarchTeamStatus.TEAM_RECALL_MASS:
                res = false;
                break;
            case MarchTeamStatus.TEAM_BATTLE:
            case MarchTeamStatus.TEAM_WAITING:
            case MarchTeamStatus.TEAM_DEFENDER_BATTLE:
                res = true;
                break;
            default:
                throw new NotImplementedException(teamStatus.ToString());
        }
        return res;
    }

    /// <summary>
    /// True for TEAM_MARCHING, TEAM_RETREAT, TEAM_JOIN_MASS and TEAM_RECALL_MASS; TEAM_WAIT_MASS
    /// counts as not marching.
    /// </summary>
    public static bool IsTeamInMarching(MarchTeamStatus teamStatus)
    {
        bool res = false;
        switch (teamStatus)
        {
            case MarchTeamStatus.TEAM_LOCKED:
            case MarchTeamStatus.TEAM_IDLE:
            case MarchTeamStatus.TEAM_MINING:
            case MarchTeamStatus.TEAM_REINFORCE:
            case MarchTeamStatus.TEAM_BATTLE:
            case MarchTeamStatus.TEAM_WAITING:
            case MarchTeamStatus.TEAM_DEFENDER_BATTLE:
            case MarchTeamStatus.TEAM_WAIT_MASS:
                res = false;
                break;
            case MarchTeamStatus.TEAM_MARCHING:
            case MarchTeamStatus.TEAM_RETREAT:
            case MarchTeamStatus.TEAM_JOIN_MASS:
            case MarchTeamStatus.TEAM_RECALL_MASS:
                res = true;
                break;
            default:
                throw new NotImplementedException(teamStatus.ToString());
        }
        return res;
    }

    /// <summary>
    /// True only for TEAM_IDLE, so TEAM_LOCKED counts as not idle; CanMarch and GetAvailableTeam
    /// depend on this.
    /// </summary>
    public static bool IsTeamInIdle(MarchTeamStatus teamStatus)
    {
        bool res = false;
        switch (teamStatus)
        {
            case MarchTeamStatus.TEAM_LOCKED:
            case MarchTeamStatus.TEAM_MARCHING:
            case MarchTeamStatus.TEAM_MINING:
            case MarchTeamStatus.TEAM_REINFORCE:
            case MarchTeamStatus.TEAM_RETREAT:
            case MarchTeamStatus.TEAM_BATTLE:
            case MarchTeamStatus.TEAM_WAITING:
            case MarchTeamStatus.TEAM_DEFENDER_BATTLE:
            case MarchTeamStatus.TEAM_WAIT_MASS:
            case MarchTeamStatus.TEAM_JOIN_MASS:
            case MarchTeamStatus.TEAM_RECALL_MASS:
                res = false;
                break;
            case MarchTeamStatus.TEAM_IDLE:
                res = true;
                break;
            default:
                throw new NotImplementedException(teamStatus.ToString());
        }
        return res;
    }

    /// <summary>
    /// Builds a new list on each call, so callers may change the returned list freely.
    /// </summary>
    public List<int> GetLockedSquadPosition()
    {
        List<int> lockedSquad = new List<int>();
        lockedSquad.Add(5);
        lockedSquad.Add(9);
        return lockedSquad;
    }

    /// <summary>
    /// Formats the seconds from GetMarchTimeSecond with TimeFormatter.FormatH2M2S2Trim.
    /// </summary>
    public String GetMarchTime(Int64 distance, Int64 slowDownDis, MarchTeam mt, MarchType marchType, MarchSubType subType, Int32 srcX, Int32 srcY, Int32 dstX, Int32 dstY, Boolean isSameCamp = true)
    {
        int sec = GetMarchTimeSecond(distance, slowDownDis, mt, marchType, subType, srcX, srcY, dstX, dstY, isSameCamp);
        String res = TimeFormatter.FormatH2M2S2Trim(sec);

        return res;
    }

    /// <summary>
    /// Returns 0 for a null team. Otherwise the distance splits into a normal part covered at spd
    /// and a slowed part of slowDownDis covered at spd × coefficient b, plus fixed seconds. Example
    /// with spd 100, b 0.5, distance 10, slowDownDis 4 and fixRate 0: 3600 × (6/100 + 4/50) = 504
    /// seconds.
    /// </summary>
    public int GetMarchTimeSecond(Int64 distance, Int64 slowDownDis, MarchTeam mt, MarchType marchType, MarchSubType subType, Int32 srcX, Int32 srcY, Int32 dstX, Int32 dstY, bool isSameCamp)
    {
        if (mt == null)
            return 0;
        SpeedQueryVO query = new SpeedQueryVO(mt, marchType, subType);
        Int32 spd = GetMarchTeamSpeed(query, isSameCamp);
        // The slowed stretch counts only when MarchProxy reports a slow-down effect between the
        // two points; otherwise the whole distance runs at spd.
        if (!App.ProxyMgr.MarchProxy.HasSlowDownEffect(srcX, srcY, dstX, dstY))
        {
            slowDownDis = 0;
        }
        
        float surfaceSpeed = float.Parse(parameter.GetInstance("common_march_speed_coefficient_b").parameter_value);
        int fixRate;
        // Treasure marches take their fixed seconds from their own parameter; every other type
        // uses common coefficient c.
        if (query.marchType == MarchType.TREASURE_MARCH)
        {
            fixRate = int.Parse(parameter.GetInstance("treasure_march_speed_coefficient_a").parameter_value);
        }
        else
        {
            fixRate = int.Parse(parameter.GetInstance("common_march_speed_coefficient_c").parameter_value);
        }
        int sec = Mathf.CeilToInt(3600f * ((float)(distance - slowDownDis) / (float)spd + slowDownDis / (spd * surfaceSpeed)) + fixRate);

        // Fortress and capital marches add a further configured number of seconds after rounding.
        if (marchType == MarchType.FRONTIER_FORTRESS_MARCH)
        {
            sec += int.Parse(parameter.GetInstance("fortress_march_cd").parameter_value);
        }else if (marchType == MarchType.CAPITAL_MARCH)
        {
            sec += int.Parse(parameter.GetInstance("capital_building_march_lowest_cd").parameter_value);
        }
        return sec;
    }

    /// <summary>
    /// Bundles the team with its march type and sub type so the speed helpers take a single
    /// argument.
    /// </summary>
    private class SpeedQueryVO
    {
        public MarchTeam mt;
        public MarchType marchType;
        public MarchSubType subType;
        
        public SpeedQueryVO(MarchTeam mt, MarchType marchType, MarchSubType subType)
        {
            this.mt = mt;
            this.marchType = marchType;
            this.subType = subType;
        }
    }

    /// <summary>
    /// Transport marches start from a fixed 50; other types take the slowest squad from
    /// GetSquadSpeed, and an empty generalList leaves -1, clamped to 0. The result is then
    /// multiplied by an integer config coefficient (treasure b or common a). For a different camp
    /// it is also multiplied by 1 plus the march_speed_other_camp buff and rounded up. Example:
    /// slowest 30, coefficient 2 and other-camp buff 0.25 give 60, then ceil(75) = 75.
    /// </summary>
    private Int32 GetMarchTeamSpeed(SpeedQueryVO query ,bool isSameCamp)
    {
        Int32 spd = 0;
        if (query.marchType == MarchType.TRANSPORT_MARCH)
        {
            spd = 50;
        }
        else
        {
            // Computed once for the march type and shared by every squad below.
            double marchSpeedBuff = GetMarchSpeedBuff(query.marchType, query.subType);
            Int32 lowestSpd = -1;

            foreach (General ge in query.mt.generalList)
            {
                Int32 thisGeneralSpd = GetSquadSpeed(ge, query, marchSpeedBuff);
                if (lowestSpd < 0 || thisGeneralSpd < lowestSpd)
                {
                    lowestSpd = thisGeneralSpd;
                }
            }
            if (AppEnv.MarchTimeVerbose)
            {
            }
            spd = Math.Max(0, lowestSpd);
        }
        if (query.marchType == MarchType.TREASURE_MARCH)
        {
            spd *= Int32.Parse(parameter.GetInstance("treasure_march_speed_coefficient_b").parameter_value);
        }
        else
        {
            spd *= Int32.Parse(parameter.GetInstance("common_march_speed_coefficient_a").parameter_value);
        }
        if (!isSameCamp)
        {
            spd = (int)Math.Ceiling(spd * (1 + App.ProxyMgr.BuffDataProxy.GetBuff("march_speed_other_camp")));
        }
        return spd;
    }

    /// <summary>
    /// Speed of one squad: the troop's base movespeed for its type and level, times 1 plus four
    /// boosts, rounded up. The boosts are the general's skill boost for this march, its combo speed
    /// boost, the squad interaction speed buff and the march-type buff. Example: base 25 with
    /// boosts 0.1 and 0.2 gives 32.5, returned as 33.
    /// </summary>
    private Int32 GetSquadSpeed(General ge, SpeedQueryVO query, double buff)
    {
        if (AppEnv.MarchTimeVerbose)
        {
        }
        troop_stats tgds = troop_stats.GetInstance(ge.unitType, ge.unitLevel);
        double boostOfGeneralSkill = GetGeneralSkillSpeedBoost(ge, query.marchType, query.subType);
        double boostOfGeneralCombo = GetGeneralComboSpeedBoost(ge, query.mt);
        double boostOfMarchTeam = App.ProxyMgr.BuffDataProxy.GetSquadAttrInteractionBuff("speed", ge.unitType, query.mt);
        if (AppEnv.MarchTimeVerbose)
        {
        }
        if (AppEnv.MarchTimeVerbose)
        {
        }
        if (AppEnv.MarchTimeVerbose)
        {
        }
        if (AppEnv.MarchTimeVerbose)
        {
        }

        double spd = tgds.txt_movespeed * (1.0 + boostOfGeneralSkill + boostOfGeneralCombo + boostOfMarchTeam + buff);
        int res = (int)Math.Ceiling(spd);
        if (AppEnv.MarchTimeVerbose)
        {
        }
        return res;
    }

    /// <summary>
    /// Maps each march type to the buff key its speed bonus is read from; types not listed use
    /// "neither".
    /// </summary>
    private double GetMarchSpeedBuff(MarchType marchType, MarchSubType subType)
    {
        switch (marchType)
        {
            case MarchType.PVE_BOSS:
                return App.ProxyMgr.BuffDataProxy.GetMarchSpeedBuff("pve_raiding");
            // Attack marches must carry a PVE, boss, PVP or tile sub type; any other sub type
            // throws NotSupportedException.
            case MarchType.ATTACK_MARCH:
                // A mass's time (MassTimeSelectMediator) asks with the boss or tile sub type.
                if (subType == MarchSubType.PVE_MARCH || subType == MarchSubType.BOSS_MARCH)
                {
                    return App.ProxyMgr.BuffDataProxy.GetMarchSpeedBuff("pve_raiding");
                }
                else if (subType == MarchSubType.PVP_MARCH || subType == MarchSubType.TILE_MARCH)
                {
                    return App.ProxyMgr.BuffDataProxy.GetMarchSpeedBuff("siege");
                }
                else
                {
                    throw new NotSupportedException();
                }
            case MarchType.MINING_MARCH:
                return App.ProxyMgr.BuffDataProxy.GetMarchSpeedBuff("resource_gathering");
            case MarchType.FRONTIER_FORTRESS_MARCH:
                return App.ProxyMgr.BuffDataProxy.GetMarchSpeedBuff("front_fortress_raid");
            case MarchType.BOSS_SUMMON_MARCH:
                return App.ProxyMgr.BuffDataProxy.GetMarchSpeedBuff("pve_raiding");
            case MarchType.CAPITAL_MARCH:
                return App.ProxyMgr.BuffDataProxy.GetMarchSpeedBuff("capital_building_raid");
            default:
                return App.ProxyMgr.BuffDataProxy.GetMarchSpeedBuff("neither");
        }
    }

    /// <summary>
    /// Picks which skill trigger condition counts for this march, then returns the general's
    /// move-speed skill boost under it. PVE boss marches and PVE attacks use PVE_ATTACK; PVP
    /// attacks and fortress marches use CITY_PVP_ATTACK; resource attacks use RESOURCE_PVP. Every
    /// other case, including boss and tile attack sub types, stays at ALL.
    /// </summary>
    private double GetGeneralSkillSpeedBoost(General ge, MarchType marchType, MarchSubType subType)
    {
        SkillFinalInfoDef.TriggerCondition triggerCondition = SkillFinalInfoDef.TriggerCondition.ALL;
        switch (marchType)
        {
            case MarchType.PVE_BOSS:
                triggerCondition = SkillFinalInfoDef.TriggerCondition.PVE_ATTACK;
                break;
            case MarchType.ATTACK_MARCH:
                if (subType == MarchSubType.PVE_MARCH)
                {
                    triggerCondition = SkillFinalInfoDef.TriggerCondition.PVE_ATTACK;
                }
                else if (subType == MarchSubType.PVP_MARCH)
                {
                    triggerCondition = SkillFinalInfoDef.TriggerCondition.CITY_PVP_ATTACK;
                }
                break;
            case MarchType.MINING_MARCH:
                if (subType == MarchSubType.RES_ATTACK_MARCH)
                {
                    triggerCondition = SkillFinalInfoDef.TriggerCondition.RESOURCE_PVP;
                }
                break;
            case MarchType.FRONTIER_FORTRESS_MARCH:
                triggerCondition = SkillFinalInfoDef.TriggerCondition.CITY_PVP_ATTACK;
                break;
        }
        general_stats gs = general_stats.GetInstance(ge.name);
        return VOExtension.GetSkillBoost(ge, SkillFinalInfoDef.EffectCode.INCREATE_MOVE_SPEED, triggerCondition);
    }

    /// <summary>
    /// Sums the speed buffs of every combo this general belongs to, each checked against the whole
    /// team. The boost goes to this general's own squad only, so a combo of two generals raises
    /// both squads separately.
    /// </summary>
    private double GetGeneralComboSpeedBoost(General ge, MarchTeam mt)
    {
        double boost = 0;
        general_stats gds = general_stats.GetInstance(ge.name);
        List<GeneralProxy.GeneralCombInfo> kit = App.ProxyMgr.GeneralProxy.GetGeneralComboByName(ge.name);
        foreach(GeneralProxy.GeneralCombInfo info in kit) {
            boost += CheckGeneralCombo(info.gds, mt);
        }
        return boost;
    }

    /// <summary>
    /// Returns 0 unless every general named in the combo is in the team. Type 1 conditions compare
    /// the members' summed level with condition_need; type 2 use their summed evolveTimes. Each met
    /// condition adds its buff id, and only buffs whose type is "speed" add their value. Example:
    /// members at levels 10 and 15 sum to 25, meeting a type 1 condition with need 20.
    /// </summary>
    private double CheckGeneralCombo(general_combo comboGDS, MarchTeam mt)
    {
        double boost = 0;
        List<int> composeEffectIds = new List<int>();

        // 条件一
        int sumLevel = 0;
        // 条件二
        int sumGrow = 0;
        // The first missing member ends the check with 0, before any condition is read.
        foreach (String name in comboGDS.composition_general_condition)
        {
            General gene = mt.generalList.Find(delegate (General general) {
                return general.name == name;
            });
            if (gene == null)
            {
                return 0 ;
            }
            sumLevel += gene.level;
            sumGrow += gene.evolveTimes;
        }
        foreach (general_combo.composed_composition_effect_condition cond in comboGDS.composition_effect_condition)
        {
            if (cond.condition_type == 1)
            {
                if (sumLevel >= cond.condition_need)
                {
                    // condition_effect is stored as text and must parse as an int buff id, or
                    // int.Parse throws FormatException.
                    composeEffectIds.Add(int.Parse(cond.condition_effect));
                }
            }
            else if (cond.condition_type == 2)
            {
                if (sumGrow >= cond.condition_need)
                {
                    composeEffectIds.Add(int.Parse(cond.condition_effect));
                }
            }
            else
            {
                // Any condition type other than 1 or 2 throws NotSupportedException.
                throw new NotSupportedException();
            }
        }

        foreach (int comboBuffId in composeEffectIds)
        {
            buff_table gds = buff_table.GetInstance(comboBuffId);
            if (gds.buff_type == "speed")
            {
                boost += gds.buff_value;
            }
        }

        return boost;
    }

    /// <summary>
    /// Overload for a raw unit dictionary instead of a MarchTeam; formats the seconds from the
    /// matching GetMarchTimeSecond.
    /// </summary>
    public String GetMarchTime(Int64 distance, Dictionary<String, Unit> soldierList, Boolean isSameCamp = true)
    {
        int sec = GetMarchTimeSecond(distance, soldierList, isSameCamp);
        String res = TimeFormatter.FormatH2M2S2Trim(sec);

        return res;
    }

    /// <summary>
    /// No slow-down stretch or config coefficients here: 3600 × distance / spd plus 2 seconds,
    /// rounded up. Example: distance 5 at speed 120 gives 150 + 2 = 152.
    /// </summary>
    public int GetMarchTimeSecond(Int64 distance, Dictionary<String, Unit> rqMarch, Boolean isSameCamp = true)
    {
        int spd = GetLowestSpeed(rqMarch, isSameCamp);
        int sec = Mathf.CeilToInt(3600f * distance / spd + 2f);

        return sec;
    }

    /// <summary>
    /// Speed of the slowest unit type in the dictionary, each taken at its lowest listed level,
    /// times 4 and rounded up, then the other-camp buff as in GetMarchTeamSpeed. Units with an
    /// empty LevelList are skipped; if none remain, the -1 start value times 4 is clamped to 0.
    /// </summary>
    private int GetLowestSpeed(Dictionary<String, Unit> rqMarch, Boolean isSameCamp)
    {
        if (AppEnv.MarchTimeVerbose)
        {
            DebugLogger.LogError("Start Calculate March Speed.");
        }

        int lowestSpd = -1;

        foreach (Unit ge in rqMarch.Values)
        {
            int level = -1;
            if (ge.LevelList.Count == 0)
            {

            }
            else
            {
                for (int i = 0; i < ge.LevelList.Count; i++)
                {
                    // ReturnLowerSpd serves as a minimum over levels here, with -1 meaning no
                    // level seen yet.
                    level = ReturnLowerSpd(level, ge.LevelList[i].Level);
                }

                String typeName = string.Empty;
                // The key is found by scanning for the same Unit reference; if one Unit object
                // sits under two keys, the first key reached is used.
                foreach (KeyValuePair<String, Unit> kvp in rqMarch)
                {
                    if (kvp.Value == ge)
                    {
                        typeName = kvp.Key;
                        break;
                    }
                }

                // The type name and the lowest level together pick the troop_stats row whose
                // movespeed counts for this unit.
                int spd = troop_stats.GetInstance(typeName, level).txt_movespeed;

                lowestSpd = ReturnLowerSpd(lowestSpd, spd);
            }
        }

        double thingyamajigger = lowestSpd;

        thingyamajigger *= 4;

        int spd2 = (int)Math.Ceiling(thingyamajigger);
        if (!isSameCamp)
        {
            spd2 = (int)Math.Ceiling(spd2 * (1 + App.ProxyMgr.BuffDataProxy.GetBuff("march_speed_other_camp")));
        }
        return Mathf.Max(0, spd2);
    }

    /// <summary>
    /// Minimum of two values where a negative old means no value yet: (-1, 3) gives 3, (2, 3) gives
    /// 2, (5, 3) gives 3.
    /// </summary>
    private int ReturnLowerSpd(int old, int now)
    {
        if (old < 0 || old > now)
        {
            return now;
        }
        return old;
    }
}
