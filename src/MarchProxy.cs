/*
 * Keeps the client's picture of world-map marches and sends the requests that start them. All
 * marches live in one dictionary keyed by march id. Three server feeds fill it: the player's own
 * marches, marches aimed at the player, and marches seen in map blocks. Each feed keeps its own id
 * set and cache of the same MarchVO objects, and all of them pass through UpdateMarchesInfo, which
 * updates the dictionary and tells MapView to create, move, restate or finish march lines. Path
 * requests to MapProxy are counted per march until CalcPathDone comes back, so repeats are held
 * back. The class also builds spy, attack, mining, reinforcement, sweep and mass-march requests
 * and keeps the alliance mass-march list; DoInit must run first so the socket listeners and the
 * alliance-change event are registered.
 */
using EventKit;
using proto_structs;
using System.Collections.Generic;
using GDSKit;
using Newtonsoft.Json;
using System;
using common;
using UnityEngine;

public partial class MarchProxy : Proxy, IEventListener
{
    public const int MaxReinforceMarchsCount = 10;   //自己最多可以有10条增援马车
    /// <summary>
    /// Set to true by RequestSpy and set back to false only by the callback handed to SendProto
    /// there.
    /// </summary>
    private bool _spying = false;
    /// <summary>
    /// The mass-march type of the latest list or info request; OnRpMassMarchInfo drops pushed
    /// marches of any other type.
    /// </summary>
    private MassMarchType massListType;
    /// <summary>
    /// Stays null until the first mass list or info response arrives, so every reader checks for
    /// null first.
    /// </summary>
    private List<MarchInfo> mMassMarchList;
    /// <summary>
    /// Per march id, holds the endpoints of the latest path request and how many requests are still
    /// waiting; NeedCalcNewPath adds entries and CalcPathDone removes them.
    /// </summary>
    private Dictionary<string, CalcPathData> _calculatingPaths = new Dictionary<string, CalcPathData>();
    /// <summary>
    /// Shared store of every known march. The self, attacker and block caches point at these same
    /// MarchVO instances, so an in-place update here shows in all of them.
    /// </summary>
    private Dictionary<string, MarchVO> _allMarches = new Dictionary<string, MarchVO>();
    #region Network_Proto
    public override void DoInit()
    {
        // Must stay paired with UnRegisterNetworkHandlers in DoDestroy, or responses would still
        // reach a destroyed proxy.
        RegisterNetworkHandlers();
        // The alliance-change subscription lets OnEvent clear the mass-march list, which belongs
        // to the old alliance.
        App.EventMgr.Register(EventId.OnChangeAlliance, this);
    }
    public override void DoDestroy()
    {
        UnRegisterNetworkHandlers();
        App.EventMgr.Remove(EventId.OnChangeAlliance, this);
    }

    /// <summary>
    /// Each response id gets one handler; the same id and delegate pairs are removed in
    /// UnRegisterNetworkHandlers.
    /// </summary>
    public void RegisterNetworkHandlers()
    {
        App.SocketMgr.AddListener(ResponseId.TARGET_MARCH_LIST, OnRpTargetMarchList);
        App.SocketMgr.AddListener(ResponseId.MARCHES, OnRpMarches);
        App.SocketMgr.AddListener(ResponseId.REFRESH_MARCHES_IN_BLOCKS, OnRpRefreshMarchesInBlocks);
        App.SocketMgr.AddListener(ResponseId.UPDATE_MARCHES_IN_BLOCKS, OnRpUpdateMarchesInBlocks);
        App.SocketMgr.AddListener(ResponseId.REINFORCE_TEAMS, OnRpReinforceTeams);
        App.SocketMgr.AddListener(ResponseId.FORTRESS_LEVEL, OnRpFotress);
        App.SocketMgr.AddListener(ResponseId.SWEEP_MONSTER_RESULT, OnRpSweepResult);
        App.SocketMgr.AddListener(ResponseId.MASS_MARCH_INFO, OnRpMassMarchInfo);
        App.SocketMgr.AddListener(ResponseId.MASS_MARCH_LIST, OnRpMassMarchList);
        App.SocketMgr.AddListener(ResponseId.MASS_MARCH_COUNT, OnRpMassMarchCount);
        App.SocketMgr.AddListener(ResponseId.DISMISSED_MASS_MARCH, OnRpDeleteMassMarch);
    }

    public void UnRegisterNetworkHandlers()
    {
        App.SocketMgr.RmListener(ResponseId.TARGET_MARCH_LIST, OnRpTargetMarchList);
        App.SocketMgr.RmListener(ResponseId.MARCHES, OnRpMarches);
        App.SocketMgr.RmListener(ResponseId.REFRESH_MARCHES_IN_BLOCKS, OnRpRefreshMarchesInBlocks);
        App.SocketMgr.RmListener(ResponseId.UPDATE_MARCHES_IN_BLOCKS, OnRpUpdateMarchesInBlocks);
        App.SocketMgr.RmListener(ResponseId.REINFORCE_TEAMS, OnRpReinforceTeams);
        App.SocketMgr.RmListener(ResponseId.FORTRESS_LEVEL, OnRpFotress);
        App.SocketMgr.RmListener(ResponseId.SWEEP_MONSTER_RESULT, OnRpSweepResult);
        App.SocketMgr.RmListener(ResponseId.MASS_MARCH_INFO, OnRpMassMarchInfo);
        App.SocketMgr.RmListener(ResponseId.MASS_MARCH_LIST, OnRpMassMarchList);
        App.SocketMgr.RmListener(ResponseId.MASS_MARCH_COUNT, OnRpMassMarchCount);
        App.SocketMgr.RmListener(ResponseId.DISMISSED_MASS_MARCH, OnRpDeleteMassMarch);

    }

    public void OnEvent(EventId eventId, object param)
    {
        // OnChangeAlliance is the only event handled; any other id is ignored.
        switch (eventId)
        {
            case EventId.OnChangeAlliance:
                OnChangeAlliance();
                break;
        }
    }
    #endregion Network_Proto

    #region MarchLine and MarchProgress
    public void CreateMarchlines()
    {
        // Rebuilds lines for every stored march. The private overload returns at once while
        // MapView.Current is null, so this can be called again once a map view exists.
        List<MarchVO> newMarches = new List<MarchVO>(_allMarches.Values);
        CreateMarchlines(newMarches);
    }

    // move march from-to to new from-to by path
    private void UpdateMarchFromTo(MarchVO marchVo)
    {
        // Called only for marches whose from/to changed. NeedCalcNewPath holds back the request
        // when one for the same endpoints is already waiting.
        if (!NeedCalcNewPath(marchVo.MarchInfo)) return;

        App.ProxyMgr.MapProxy.StartCalcNewPath(marchVo.src, marchVo.dst, CalcPathDone, marchVo.MarchInfo.id);
    }

    // create march line, progress bar, etc.
    private void CreateMarchlines(List<MarchVO> newMarches)
    {
        // Without a map view there is nothing to draw on. The march data is still kept by the
        // callers.
        if (MapView.Current == null) return;

        for (int i = 0; i < newMarches.Count; ++i)
        {
            MarchVO marchVo = newMarches[i];

            // Any line already drawn for this id is finished first, so the march is redrawn from
            // scratch, or left without a line when it no longer needs one.
            if (MapView.Current.MarchLines.ContainsKey(marchVo.MarchInfo.id)) MapView.Current.FinishMarch(marchVo.MarchInfo.id);

            if (!marchVo.HasMarchLine()) continue;

            MarchInfo data = marchVo.MarchInfo;

            // Mass slave marches that are marching or being recalled from a mass get no line and
            // no path request here.
            if (data.massType == MassType.MASS_SLAVE &&
                (data.marchStatus == MarchStatus.MARCH_STATUS_MARCHING || data.marchStatus == MarchStatus.MARCH_STATUS_RECALL_MASS)
                )
            {
                continue;
            }

            // Skipping here when the same path is already waiting also keeps ResetData from wiping
            // a march whose result is still on its way.
            if (!NeedCalcNewPath(marchVo.MarchInfo)) continue;
            // Reset happens before the request, so stale path data is cleared before CalcPathDone
            // hands in the new coordinates.
            marchVo.ResetData();
            // The march id travels with the request and comes back as the last argument of
            // CalcPathDone.
            App.ProxyMgr.MapProxy.StartCalcNewPath(marchVo.src, marchVo.dst, CalcPathDone, data.id);
        }
    }

    private bool NeedCalcNewPath(MarchInfo marchInfo)
    {
        // Returns false only when a waiting entry has exactly these endpoints. Otherwise it
        // records the endpoints and raises the count. Example: a march from (1,1) to (5,5) gets
        // count 1; a repeat with the same endpoints returns false and the count stays 1; a move to
        // (6,6) replaces the endpoints and the count becomes 2, so both callbacks must arrive
        // before the entry goes.
        if (_calculatingPaths.ContainsKey(marchInfo.id))
        {
            if (_calculatingPaths[marchInfo.id].IsSamePath(marchInfo.from, marchInfo.to))
            {
                return false;
            }
            else
            {
                _calculatingPaths[marchInfo.id].UpdatePathData(marchInfo.from, marchInfo.to);
            }
        }
        else
        {
            _calculatingPaths[marchInfo.id] = new CalcPathData(marchInfo.from, marchInfo.to);
        }
        _calculatingPaths[marchInfo.id].AddCount();
        return true;
    }

    // used for continues calc path between two points calling by PathLine
    private void CalcPathDone(List<Coord> coords, long slowDownDistance, string marchId)
    {
        // This lowers the count raised in NeedCalcNewPath. At zero the entry is removed, so a
        // later request with the same endpoints is no longer held back.
        _calculatingPaths[marchId].DecCount();
        if (_calculatingPaths[marchId].NeedRemove())
        {
            _calculatingPaths.Remove(marchId);
        }

        // The march may have gone idle and been removed, or been cleared, while the path was being
        // worked out; the result is then dropped.
        if (!_allMarches.ContainsKey(marchId)) return;
        // A march whose status no longer needs a line ignores the path it asked for.
        if (!_allMarches[marchId].HasMarchLine()) return;
        _allMarches[marchId].CalcPathDone(coords);
    }

    /// <summary>
    /// Bookkeeping for one march's path requests: the last requested endpoints and a count of
    /// requests that have not yet come back.
    /// </summary>
    private class CalcPathData
    {
        private proto_structs.Coord _from;
        private proto_structs.Coord _to;
        private int _count;

        /// <summary>
        /// The parameter names match the fields, but UpdatePathData assigns the fields. The count
        /// starts at zero because NeedCalcNewPath calls AddCount right after creating the entry.
        /// </summary>
        public CalcPathData(proto_structs.Coord _from, proto_structs.Coord _to)
        {
            UpdatePathData(_from, _to);
            _count = 0;
        }

        public bool IsSamePath(proto_structs.Coord from, proto_structs.Coord to)
        {
            // Compares the x and y values of both endpoints rather than the Coord objects.
            return _from.x == from.x && _from.y == from.y && _to.x == to.x && _to.y == to.y;
        }

        public void UpdatePathData(proto_structs.Coord from, proto_structs.Coord to)
        {
            _from = from;
            _to = to;
        }

        public void AddCount()
        {
            _count++;
        }

        public void DecCount()
        {
            _count--;
        }

        public bool NeedRemove()
        {
            // Uses <= rather than == so the entry is still removed if more callbacks arrive than
            // requests were counted.
            return _count <= 0;
        }

    }
    #endregion

    #region Border marches
    public Dictionary<string, MarchVO> AllMarches
    {
        // Returns the live dictionary rather than a copy, so callers see and share later changes.
        get { return _allMarches; }
    }
    // 根据新的信息更新对MarchInfo的索引。并根据是否有更新进行动画的添加和删除。
    // 如果需要更新march动画,  CreateMarchlines(newMarches);
    private void UpdateMarchesInfo(List<MarchInfo> newMarchInfos)
    {
        // Ids are gathered into three lists in the first pass and handled after it, so every
        // MarchInfo is stored before any line is moved, restated or created.
        List<string> newMarchIndexes = new List<string>(); // march id
        List<string> updatePathMarches = new List<string>();// march id
        List<string> updateStatusMarches = new List<string>();// march id
        // remove
        for (int i = 0; i < newMarchInfos.Count; ++i)
        {
            MarchInfo marchInfo = newMarchInfos[i];
            // An idle march leaves everything: its line, every id set and cache through
            // OnRemoveMarchData, and the shared store.
            if (MarchVO.IsMarchIdle(marchInfo.marchStatus))
            {
                RemoveMarchline(marchInfo.id);
                OnRemoveMarchData(marchInfo.id);
                _allMarches.Remove(marchInfo.id);
            }
            else
            {
                // Line decisions are made only while a map view exists; the data below is stored
                // either way.
                if (MapView.Current != null)
                {
                    // A march whose status no longer shows a line has any drawn line finished.
                    if (!MarchVO.HasMarchLine(marchInfo.marchStatus)) // finish_mass_marching
                    {
                        MapView.Current.FinishMarch(marchInfo.id);
                    }
                    else
                    {
                        MarchVO old = _allMarches.ContainsKey(marchInfo.id) ? _allMarches[marchInfo.id] : null;
                        // A drawn line is kept only when the old entry, the drawn line and the
                        // same model all exist. Otherwise the id counts as new and
                        // CreateMarchlines redraws it.
                        if (old != null && MapView.Current.MarchLines.ContainsKey(marchInfo.id) && old.IsSameModel(marchInfo))
                        {
                            if (!old.IsSamePath(marchInfo))
                            {
                                updatePathMarches.Add(marchInfo.id);
                            }
                            if (!old.IsSameStatus(marchInfo))
                            {
                                updateStatusMarches.Add(marchInfo.id);
                            }
                        }
                        else
                        {
                            newMarchIndexes.Add(marchInfo.id);
                        }
                    }
                }
                // Updating in place keeps the same MarchVO instance, which the per-feed caches
                // already point to.
                if (_allMarches.ContainsKey(marchInfo.id))
                {
                    _allMarches[marchInfo.id].MarchInfo = marchInfo;
                    _allMarches[marchInfo.id].src = new Coord(marchInfo.from);
                    _allMarches[marchInfo.id].dst = new Coord(marchInfo.to);
                }
                else
                {
                    // A march seen for the first time gets a new MarchVO. The voice sound plays
                    // only after login and only when the march's player id equals the current
                    // player's id.
                    var newMarch = new MarchVO(marchInfo);
                    _allMarches.Add(newMarch.MarchInfo.id, newMarch);
                    if (App.ProxyMgr.LoginProxy.LoginSuccessful
                      && newMarch.MarchInfo.playerInfo != null
                      && newMarch.MarchInfo.playerInfo.rpPlayerInfo.playerId == App.ProxyMgr.PlayerProxy.player.id)
                    {
                        App.SoundMgr.Play("se_map_marchvoice");
                    }
                }
            }
        }
        // Path changes go through UpdateMarchFromTo, which asks MapProxy for a new path unless the
        // same one is already waiting.
        for (int i = 0; i < updatePathMarches.Count; ++i)
        {
            string marchId = updatePathMarches[i];
            UpdateMarchFromTo(_allMarches[marchId]);
        }

        for (int i = 0; i < updateStatusMarches.Count; ++i)
        {
            var m = _allMarches[updateStatusMarches[i]].MarchInfo;
            // This list was filled only inside the MapView.Current branch above, within the same
            // call. The job's end time, duration (cast to uint) and effect name are passed on to
            // the view.
            MapView.Current.UpdateMarchState(m.id, m.jobParams.endAt, (uint)m.jobParams.duration, m.effectName);
        }

        // Marches marked new are gathered from the updated store and handed to CreateMarchlines,
        // which finishes any old line before asking for a path.
        List<MarchVO> newMarches = new List<MarchVO>();
        for (int i = 0; i < newMarchIndexes.Count; ++i)
        {
            string marchId = newMarchIndexes[i];
            newMarches.Add(_allMarches[marchId]);
        }
        CreateMarchlines(newMarches);
    }

    // 界面切换的时候调用,用以清空缓存数据,否则其他界面发生更新的时候会导致本界面出现无关数据(靠IsMine机制)
    public void ClearAllMarchData()
    {
        // Empties the own, attacker and block id sets, the own and attacker caches and the shared
        // store. The block cache, tile index and waiting path entries are not touched here.
        _selfMarchesSet.Clear();
        _attackerMarchesSet.Clear();
        _blockMarchesSet.Clear();

        _selfCacheMarches.Clear();
        _attackerCacheMarches.Clear();
        _allMarches.Clear();
    }
    private void OnRemoveMarchData(string marchId)
    {
        // Removes the id from every feed's id set and from the own and attacker caches. The shared
        // store is handled by the caller.
        _selfMarchesSet.Remove(marchId);
        _attackerMarchesSet.Remove(marchId);
        _blockMarchesSet.Remove(marchId);

        _selfCacheMarches.Remove(marchId);
        _attackerCacheMarches.Remove(marchId);
    }

    private void RemoveMarchline(string marchId)
    {
        // Does nothing while no map view exists.
        if (MapView.Current != null) MapView.Current.FinishMarch(marchId);
    }

    /// <summary>
    /// Maps a destination tile to the marches battling there. UpdateTileMarches clears and rebuilds
    /// it after every feed update.
    /// </summary>
    private Dictionary<Coord, List<MarchInfo>> _tileMarches = new Dictionary<Coord, List<MarchInfo>>();

    private void UpdateMarchesIndex(HashSet<string> currentMarchesSet,
        Dictionary<string, MarchVO> cachedCurrentMarchesDic, List<MarchInfo> newMarchInfos, bool isAttackerMarches)
    {
        // Treats newMarchInfos as the full current list for this feed: ids missing from it are
        // dropped from currentMarchesSet below. Used for own marches (isAttackerMarches false) and
        // for marches aimed at the player (true).
        HashSet<string> newMarchesSet = new HashSet<string>();
        List<string> toBeDeleted = new List<string>();
        // Read once per call; allianceInfo is used without a null check.
        string curAllianceId = App.ProxyMgr.AllianceProxy.allianceInfo.id;
        // update index
        for (int i = 0; i < newMarchInfos.Count; ++i)
        {
            MarchInfo marchInfo = newMarchInfos[i];

            newMarchesSet.Add(marchInfo.id);
            // Ids already in the set need no adding. They still go through UpdateMarchesInfo
            // below.
            if (currentMarchesSet.Contains(marchInfo.id)) continue; // 添加新的MarchLine

            if (isAttackerMarches)
            {
                //创建攻击者行军时忽略自己同盟的马车数据
                MarchPlayerInfo playerInfo = marchInfo.playerInfo;
                string playerAllianeId = playerInfo.rpPlayerInfo.allianceId;

                // A march from the player's own alliance is not counted as an attacker. Both
                // alliance ids must be non-empty, so a player without an alliance adds every
                // march. Skipped marches stay in newMarchesSet and still enter the shared store
                // through UpdateMarchesInfo.
                if (!string.IsNullOrEmpty(playerAllianeId) 
                    && !string.IsNullOrEmpty(curAllianceId) 
                    && playerAllianeId == curAllianceId)
                {
                    continue;//不是攻击者(不能出现在「攻击我的行军」唯一判断条件)
                }
                else// 添加新的攻击者行军
                {
                    currentMarchesSet.Add(marchInfo.id);
                }
            }
            else
            {
                currentMarchesSet.Add(marchInfo.id);
            }
        }

        foreach(string marchId in currentMarchesSet)
        {
            // Ids still in the new list are kept.
            if(newMarchesSet.Contains(marchId)) continue;

            if(!isAttackerMarches)
            {
                // An own march that leaves the list while its cached data says it was retreating
                // triggers the back-to-city toast. The cache lookup uses the indexer, so it relies
                // on the cache rebuilt at the end of the previous call.
                if(cachedCurrentMarchesDic[marchId].IsRetreat())
                {
                    App.GUIMgr.ShowTextToaster(DI18n.T("toaster.march_back_to_city"));
                }
            }

            // Removal is deferred so the set is not changed while the foreach runs over it.
            toBeDeleted.Add(marchId);
        }

        // 检查哪里队有效的行军数据已经被删除了。如果删除了,就删除MarchLine。
        for (int i = 0; i < toBeDeleted.Count; ++i)
        {
            string marchId = toBeDeleted[i];
            currentMarchesSet.Remove(marchId); //循环结束之后再删除

            // Because this feed's set has already dropped the id, ShouldMarchBeRemoved looks only
            // at the other feeds. Example: an own march that is also visible in a block stays in
            // _blockMarchesSet, so its line and data remain.
            if (!ShouldMarchBeRemoved(marchId)) continue;

            RemoveMarchline(marchId);
            _allMarches.Remove(marchId);
        }
        //检查哪些行军的行军信息需要更新。(比如,回城或者剩余时间发生了变化);

        UpdateMarchesInfo(newMarchInfos);// 如果新的MarchInfo和原来的MarchInfo 相比没有变化则跳过。 注意 MarchInfo里的时间信息会每次产生不同的值。导致对象无法直接比对
        //用最新的数据更新Proxy维持的caches
        if (cachedCurrentMarchesDic != null)
        {
            // Rebuilt from the set. Idle marches were removed from this set by OnRemoveMarchData
            // inside UpdateMarchesInfo, so each remaining id is looked up in the shared store.
            cachedCurrentMarchesDic.Clear();
            foreach (string marchId in currentMarchesSet)
            {
                cachedCurrentMarchesDic[marchId] = _allMarches[marchId];
            }
        }

        // The tile index is rebuilt from the shared store after all changes, and
        // TileMarchesUpdated is posted.
        UpdateTileMarches();
    }

    private bool ShouldMarchBeRemoved(string marchId)
    {
        // Returns true only when no feed's id set still holds the march.
        if (_selfMarchesSet.Contains(marchId)) return false;
        if (_blockMarchesSet.Contains(marchId)) return false;
        if (_attackerMarchesSet.Contains(marchId)) return false;

        return true;
    }

    public MarchVO GetMarchByMarchId(string marchId)
    {
        // Returns null for an unknown id.
        return _allMarches.ContainsKey(marchId) ? _allMarches[marchId] : null;
    }

    private bool IsMarchIllegal(MarchInfo info)
    {
        // A march is illegal only when its status carries a job but jobParams is null. The
        // handlers strip such marches before indexing, and UpdateMarchesInfo later reads
        // jobParams.endAt and duration.
        bool ok = true;

        if (MarchVO.MarchHasJob(info.marchStatus) && info.jobParams == null) ok = false;

        if (ok) return false;

        // The whole MarchInfo is logged as indented JSON before true is returned.
        DebugLogger.LogError("Illegal MarchInfo : " + JsonConvert.SerializeObject(info, Formatting.Indented));
        return true;
    }

    public SpyLevelInfo GetSpyLevelInfo(int sentryLevel)
    {
        // A missing sentry row counts as spy level 0.
        building_sentry bs = building_sentry.GetInstance(sentryLevel);
        int spyLevel = bs == null ? 0 : bs.spy_level;
        SpyLevelInfo info = new SpyLevelInfo();
        // At spy level 0 the flags stay false, but an object is still returned, unlike
        // GetAlarmLevelInfo.
        if (spyLevel == 0) 
            return info; // 未解锁间谍报告
        // Each level above 1 turns on one more flag. Example: level 3 shows silver and available
        // troops; level 10 shows everything including buffs; level 1 shows nothing.
        if (spyLevel > 1) info.showSilver = true;
        if (spyLevel > 2) info.showAvailable = true;
        if (spyLevel > 3) info.showPower = true;
        if (spyLevel > 4) info.showDetail = true;
        if (spyLevel > 5) info.showReinforceCount = true;
        if (spyLevel > 6) info.showReinforcePower = true;
        if (spyLevel > 7) info.showReinforceDetail = true;
        if (spyLevel > 8) info.showReinforcePlayer = true;
        if (spyLevel > 9) info.showBuff = true;
        return info;
    }

    public AttackersAlarmLevelInfo GetAlarmLevelInfo()
    {
        // The sentry building is looked up by the lowercased name of its enum value; level 0
        // counts as not built.
        Building building = App.ProxyMgr.CityProxy.GetBuilding(BuildingType.Sentry.ToString().ToLower());
        building_sentry bs = building.level == 0 ? null : building_sentry.GetInstance((int)building.level);
        int warning = bs == null ? 0 : bs.warning_level;
        AttackersAlarmLevelInfo info = new AttackersAlarmLevelInfo();
        // Returns null, not an empty object, when warning is locked; VisibleAttackersMarches
        // relies on this.
        if (warning == 0)
            return null; // 未解锁攻击预警
        if (warning > 1) info.showPlayer = true;
        if (warning > 2) info.showTime = true;
        if (warning > 3) info.showPower = true;
        // Detail depends on the building level rather than the warning level. Example: warning 3
        // with building level 5 gives player, time and detail, but not power.
        if (building.level > 4) info.showDetail = true;
        return info;
    }

    /// <summary>
    /// Returns null when spying is allowed, else a localized reason: sentry locked, or the target
    /// city is still protected.
    /// </summary>
    public string AbleToSpy(uint x, uint y)
    {
        Building building = App.ProxyMgr.CityProxy.GetBuilding(BuildingType.Sentry.ToString().ToLower());
        building_sentry bs = building.level == 0 ? null : building_sentry.GetInstance((int)building.level);
        int spyLevel = bs == null ? 0 : bs.spy_level;
        // lowestLevel is the smallest sentry level that has any spy level. It stays 99 when no row
        // qualifies and is shown in the locked message.
        List<building_sentry> bsList = building_sentry.Find(bs1 => bs1.spy_level >= 1);
        int lowestLevel = 99;
        foreach(var node in bsList)
        {
            if(node.sentry_level < lowestLevel)
            {
                lowestLevel = node.sentry_level;
            }
        }
        if (spyLevel < 1)
        {
            var dictParams = new Dictionary<string, object>();
            dictParams.Add("building_level", lowestLevel);
            return DI18n.T("spy.cannot_spy_locked", dictParams);
        }

        TileData tileData = App.ProxyMgr.MapProxy.GetTileData(new Coord((int)x, (int)y));
        if (tileData != null && tileData.cityData != null)
        {
            // Protection time left is defenseUntil minus the current server time; any positive
            // value blocks spying.
            long underProtectionSeconds =
                tileData.cityData.defenseUntil - Convert.ToInt64(App.ProxyMgr.ApplicationProxy.CurrentServerTime);
            if (underProtectionSeconds > 0)
            {
                return DI18n.T("spy.cannot_spy_protected_city");
            }
        }

        return null;
    }

    /// <summary>
    /// Works out the spy cost for a non-city tile once the owner's fortress level arrives, and
    /// posts it as SpyCostGot.
    /// </summary>
    private void OnRpFotress(object vo)
    {
        proto_structs.RpFortressLevel data = vo as proto_structs.RpFortressLevel;
        Building building = App.ProxyMgr.CityProxy.GetBuilding(BuildingType.Sentry.ToString().ToLower());
        building_sentry bs = building.level == 0 ? null : building_sentry.GetInstance((int)building.level);
        int spyLevel = bs == null ? 0 : bs.spy_level;

        // Each coefficient comes from the parameter table when present and is 100 when absent.
        int a = GDSKit.parameter.HasInstance("spy_sentry_coefficient") ? int.Parse(GDSKit.parameter.GetInstance("spy_sentry_coefficient").parameter_value) : 100;
        int b = GDSKit.parameter.HasInstance("spy_fortress_coefficient") ? int.Parse(GDSKit.parameter.GetInstance("spy_fortress_coefficient").parameter_value) : 100;
        int c = GDSKit.parameter.HasInstance("spy_base_coefficient") ? int.Parse(GDSKit.parameter.GetInstance("spy_base_coefficient").parameter_value) : 100;
        // cost = a*(spyLevel-1) + b*fortressLevel + c. Example with defaults, spy level 2 and
        // fortress level 5: 100 + 500 + 100 = 700. Spy level 0 subtracts a.
        int cost = (a * (spyLevel - 1)) + (b * data.level) + c;
        App.EventMgr.Post(EventId.SpyCostGot, cost);
    }

    public void RequestFortressLevel(string playerId)
    {
        RqGetPlayerFortressLevel request = RequestVO.Create<RqGetPlayerFortressLevel>();
        request.playerId = playerId;
        App.SocketMgr.SendProto(RequestId.H_GET_PLAYER_FORTRESS_LEVEL, request.rqData.seqNum, request);
    }

    /// <summary>
    /// For a city tile the cost is worked out at once from the city level. For owned resource,
    /// treasure, territory or super-resource tiles it sends a fortress-level request and returns 0;
    /// the real cost then comes through OnRpFotress as SpyCostGot.
    /// </summary>
    public int GetSpyCost(uint x, uint y)
    {
        int a = GDSKit.parameter.HasInstance("spy_sentry_coefficient") ? int.Parse(GDSKit.parameter.GetInstance("spy_sentry_coefficient").parameter_value) : 100;
        int b = GDSKit.parameter.HasInstance("spy_fortress_coefficient") ? int.Parse(GDSKit.parameter.GetInstance("spy_fortress_coefficient").parameter_value) : 100;
        int c = GDSKit.parameter.HasInstance("spy_base_coefficient") ? int.Parse(GDSKit.parameter.GetInstance("spy_base_coefficient").parameter_value) : 100;

        Building building = App.ProxyMgr.CityProxy.GetBuilding(BuildingType.Sentry.ToString().ToLower());
        building_sentry bs = building.level == 0 ? null : building_sentry.GetInstance((int)building.level);
        int spyLevel = bs == null ? 0 : bs.spy_level;

        TileData tileData = App.ProxyMgr.MapProxy.GetTileData(new Coord((int)x, (int)y));
        if (tileData != null && tileData.cityData != null)
        {
            // Same formula as OnRpFotress, with the city level in place of the fortress level.
            int cost = (a * (spyLevel - 1)) + (b * (int)tileData.cityData.cityLevel) + c;
            return cost;
        }
        //资源田和堡垒
        if (tileData != null)
        {
            // Only one owner is asked about, in this order: resource owner, treasure player,
            // territory creator, first super-resource member.
            if (tileData.resourceData != null || tileData.treasureData != null || tileData.allianceTerritoryData != null || tileData.superResourceData != null)
            {
                if (tileData.resourceData != null)
                {
                    //这个时候需要掉服务器接口去查询
                    if (tileData.resourceData.owner != null)
                    {
                        RequestFortressLevel(tileData.resourceData.owner.playerId);
                    }
                }
                else if (tileData.treasureData != null)
                {
                    //这个时候需要掉服务器接口去查询1
                    RequestFortressLevel(tileData.treasureData.pid);
                }
                else if (tileData.allianceTerritoryData != null)
                {
                    //这个时候需要掉服务器接口去查询2
                    RequestFortressLevel(tileData.allianceTerritoryData.terr.createdBy);
                }
                else if (tileData.superResourceData != null)
                {
                    // A super-resource tile with no members sends no request.
                    SuperResourceTileOwner playerInfo = tileData.superResourceData.members.Count > 0 ? tileData.superResourceData.members[0] : null;
                    if (playerInfo != null)
                    {
                        RequestFortressLevel(playerInfo.playerId);
                    }
                }
            }
        }
        return 0;
    }
    public bool Spying
    {
        get
        {
            return _spying;
        }
    }

    /// <summary>
    /// Records whether the last spy request targeted a stronghold; set after the request is sent.
    /// </summary>
    public bool last_spy_strong_hold { get; private set; }

    public void RequestSpy(uint x, uint y, string playerId, bool is_strong_hold = false)
    {
        // Spying stays true until the callback passed to SendProto runs.
        _spying = true;
        RqSpy request = RequestVO.Create<RqSpy>();
        request.x = x;
        request.y = y;
        request.spyPlayerId = playerId;
        App.SocketMgr.SendProto(RequestId.H_GET_SPY_INFO, request.rqData.seqNum, request, true,
            delegate
            {
                _spying = false;
            });
        last_spy_strong_hold = is_strong_hold;
    }
    #endregion

    #region 防守者的行军数据

    /// <summary>
    /// Filled only by UpdateMarchesIndex with isAttackerMarches true; marches from the player's own
    /// alliance are left out.
    /// </summary>
    private HashSet<string> _attackerMarchesSet = new HashSet<string>(); // 防守者拥有的行军队伍
    private Dictionary<string, MarchVO> _attackerCacheMarches = new Dictionary<string, MarchVO>(); // 防守者拥有的行军队伍对应的行军详细数据

    // UI的可见性影响防守者行军信息的可见性;listPage优先级高于MapCityDetail界面
    public Dictionary<string, MarchVO> AttackerMarches
    {
        get
        {
            return _attackerCacheMarches;
        }
    }

    // targetMarchStatus : InDefense, InAttack. Not in SourceTargetInfo.march_status
    private List<MarchDetailInfo> _detailList = new List<MarchDetailInfo>();

    public MarchDetailInfo GetMarchDetail(string marchId)
    {
        // Linear search; returns null when no detail has this id.
        return _detailList.Find(md => md.id == marchId);
    }

    private void OnRpTargetMarchList(object vo)
    {
        RpTargetMarchList data = vo as RpTargetMarchList;
        // The detail list is replaced wholesale by each response.
        _detailList = data.detailList;
        // Illegal marches are removed before indexing so they never reach the shared store.
        data.marchList.RemoveAll(_marchInfo => IsMarchIllegal(_marchInfo));

        UpdateMarchesIndex(_attackerMarchesSet, _attackerCacheMarches, data.marchList, true);
        // Posted after the index and caches are updated, so listeners read fresh data.
        App.EventMgr.Post(EventId.AttackerMarchesReceived);
    }
    public Dictionary<string, MarchVO> VisibleAttackersMarches()
    {
        // Returns null while attack warning is locked, and an empty dictionary when warning is on
        // but no cached attacker is hostile; callers can tell the two apart.
        AttackersAlarmLevelInfo info = GetAlarmLevelInfo();
        if (info == null)
        {
            return null;
        }
        Dictionary<string, MarchVO> attackers = new Dictionary<string, MarchVO>();
        foreach (KeyValuePair<string, MarchVO> node in AttackerMarches)
        {
            if (node.Value.IsHostileMarch())
            {
                attackers.Add(node.Key, node.Value);
            }
        }
        return attackers;
    }
    public bool IsCoordBeAttacked(uint x, uint y)
    {
        // A march counts when it is battling or marching toward exactly (x, y), and only among
        // attackers visible at the current warning level.
        Dictionary<string, MarchVO> attackers = App.ProxyMgr.MarchProxy.VisibleAttackersMarches();
        if (attackers == null)
        {
            return false;
        }
        else
        {
            foreach (MarchVO march in attackers.Values)
            {
                if (march.MarchInfo.marchStatus == MarchStatus.MARCH_STATUS_BATTLE ||
                    march.MarchInfo.marchStatus == MarchStatus.MARCH_STATUS_MARCHING)
                {
                    if (march.MarchInfo.to.x == x && march.MarchInfo.to.y == y)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    public bool HasCityAttackers()
    {
        // Unlike IsCoordBeAttacked, this ignores the warning level and counts only battle status
        // aimed at the player's own city tile.
        foreach (var node in AttackerMarches)
        {
            MarchInfo info = node.Value.MarchInfo;
            if (info.marchStatus == MarchStatus.MARCH_STATUS_BATTLE &&
                (long)info.to.x == App.ProxyMgr.CityProxy.city.Coord().x &&
                (long)info.to.y == App.ProxyMgr.CityProxy.city.Coord().y)
                return true;
        }
        return false;
    }
    #endregion

    #region 自己的行军数据

    private HashSet<string> _selfMarchesSet = new HashSet<string>(); // 自己拥有的行军队伍
    private Dictionary<string, MarchVO> _selfCacheMarches = new Dictionary<string, MarchVO>(); // 自己拥有的行军队伍对应的行军详细数据

    // UI的可见性影响自己行军信息的可见性;listPage优先级高于MapCityDetail界面
    public Dictionary<string, MarchVO> Marches
    {
        get
        {
            return _selfCacheMarches;
        }
    }


    public MarchVO GetMarchByMarchTeamId(string marchTeamId)
    {
        // Linear search of the shared store; returns the first march with this team id, or null.
        foreach (var node in _allMarches)
        {
            if (node.Value.MarchInfo.marchTeamId == marchTeamId)
            {
                return node.Value;
            }
        }
        return null;
    }

    public MarchVO GetMasterMassMarchByMarchTeamId(string marchTeamId)
    {
        foreach (var node in _allMarches)
        {
            // Only mass masters are searched, and a match is any member whose march team has this
            // id.
            if (node.Value.MarchInfo.massMarchInfo != null &&
                node.Value.MarchInfo.massMarchInfo != null &&
                node.Value.MarchInfo.massType == MassType.MASS_MASTER)
            {
                foreach (var obj in node.Value.MarchInfo.massMarchInfo.memberList)
                {
                    if (obj.marchTeam.marchTeamId == marchTeamId)
                    {
                        return node.Value;
                    }
                }
            }
        }
        return null;
    }

    public bool IsMine(string marchId)
    {
        // True only for marches in the own-march feed.
        return _selfMarchesSet.Contains(marchId);
    }

    public void RequestAttackPVEMarch(Coord src, Coord dst, string teamId, MarchStartPositionType ty)
    {
        // Sent without any protection check.
        DoRequestAttackMarch(src, dst, teamId, ty);
    }

    public void RequestAttackBossPveMarch(Coord src, Coord dst, string teamId, MarchStartPositionType ty)
    {
        RqAttackMarch request = RequestVO.Create<RqAttackMarch>();

        // Coordinates are narrowed to ushort for the request; siege count is fixed at 0.
        request.fromX = (ushort)src.x;
        request.fromY = (ushort)src.y;
        request.toX = (ushort)dst.x;
        request.toY = (ushort)dst.y;
        request.marchTeamId = teamId;
        request.siegeCount = 0;// pve预定义为0

        request.positionType = ty;

        App.SocketMgr.SendProto(RequestId.H_POST_PVE_BOSS_ATTACK_MARCH, request.rqData.seqNum, request);
    }

    public void RequestAttackCityMarch(Coord src, Coord dst, string teamId, MarchStartPositionType ty)
    {
        // If the city is protected, the request is wrapped in a double-confirm dialog and sent
        // only on confirmation; otherwise it is sent at once.
        if (App.ProxyMgr.CityProxy.IsUnderProtection(false))
        {
            App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm,
                new Tupple<string, Action>(DI18n.T("popup.cancel_protection"),
                () => { DoRequestAttackMarch(src, dst, teamId, ty); }));
        }
        else
        {
            DoRequestAttackMarch(src, dst, teamId, ty);
        }
    }

    public void RequestFFortressMarch(string fortressId, string teamId, Coord src, MarchStartPositionType ty)
    {
        // Asserts the fortress belongs to the player's camp before the same protection prompt used
        // for city attacks.
        Utils.Assert(BorderFortressProxy.IsMyCampFortress(fortressId), string.Empty);
        if (App.ProxyMgr.CityProxy.IsUnderProtection(false))
        {
            App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm,
                new Tupple<string, Action>(DI18n.T("popup.cancel_protection"),
                () => { DoRequestFFortressMarch(fortressId, teamId, src, ty); }));
        }
        else
        {
            DoRequestFFortressMarch(fortressId, teamId, src, ty);
        }
    }


    private void DoRequestFFortressMarch(string fortressId, string teamId, Coord src, MarchStartPositionType ty)
    {
        RqFrontierFortressMarch request = RequestVO.Create<RqFrontierFortressMarch>();

        request.fortressId = fortressId;
        request.marchTeamId = teamId;

        // The target is given by fortressId, so only the start coordinates are sent, narrowed to
        // uint.
        request.fromX = (uint)src.x;
        request.fromY = (uint)src.y;
        request.positionType = ty;

        App.SocketMgr.SendProto(RequestId.H_CREATE_FRONTIER_FORTRESS_MARCH, request.rqData.seqNum, request);
    }

    private void DoRequestAttackMarch(Coord src, Coord dst, string teamId, MarchStartPositionType ty)
    {
        // Shared by PVE and city attacks; the request id is what tells the server the kind of
        // attack.
        RqAttackMarch request = RequestVO.Create<RqAttackMarch>();

        request.fromX = (ushort)src.x;
        request.fromY = (ushort)src.y;
        request.toX = (ushort)dst.x;
        request.toY = (ushort)dst.y;
        request.marchTeamId = teamId;
        request.positionType = ty;
        request.siegeCount = 0;


        App.SocketMgr.SendProto(RequestId.H_POST_ATTACK_MARCH, request.rqData.seqNum, request);
    }

    public void RequestMiningMarch(Coord src, Coord dst, string teamId, MarchStartPositionType ty)
    {
        TileData targetTileData = App.ProxyMgr.MapProxy.GetTileData(dst);
        // The prompt appears only when the city is protected, the target tile is known, it has a
        // resource owner or super-resource members, and that owner is neither the player nor the
        // player's alliance.
        if (App.ProxyMgr.CityProxy.IsUnderProtection(false) && targetTileData != null)
        {
            if ((targetTileData.resourceData != null && targetTileData.resourceData.owner != null) ||
                (targetTileData.superResourceData != null && targetTileData.superResourceData.members != null && targetTileData.superResourceData.members.Count > 0))
            {
                // Resource tile data wins over super-resource data; for a super resource the first
                // member's id and the tile's alliance id are used.
                string ownerPlayerId = targetTileData.resourceData != null ?
                targetTileData.resourceData.owner.playerId : targetTileData.superResourceData.members[0].playerId;
                string ownerAllianceId = targetTileData.resourceData != null ?
                    targetTileData.resourceData.owner.allianceId : targetTileData.superResourceData.allianceId;
                // Super-resource owners are treated as the neutral camp when the relation is
                // worked out.
                CampType ownerCamp = targetTileData.resourceData != null ?
                    targetTileData.resourceData.owner.playerCamp : CampType.CAMP_TYPE_NEUTRAL;
                RelationType r = TempRelationFunc.GetRelation(ownerPlayerId, ownerAllianceId, ownerCamp);
                bool isEnemy = r != RelationType.my && r != RelationType.guild;
                if (isEnemy)
                {
                    App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm,
                        new Tupple<string, Action>(DI18n.T("popup.cancel_protection"),
                            () => { DoRequestMiningMarch(src, dst, teamId, ty); }));
                }
                else
                {
                    DoRequestMiningMarch(src, dst, teamId, ty);
                }
            }
            else
            {
                DoRequestMiningMarch(src, dst, teamId, ty);
            }
        }
        else
        {
            DoRequestMiningMarch(src, dst, teamId, ty);
        }
    }

    private void DoRequestMiningMarch(Coord src, Coord dst, string teamId, MarchStartPositionType posTy)
    {
        RqMiningMarch request = RequestVO.Create<RqMiningMarch>();

        request.fromX = (ushort)src.x;
        request.fromY = (ushort)src.y;
        request.toX = (ushort)dst.x;
        request.toY = (ushort)dst.y;
        request.marchTeamId = teamId;
        request.positionType = posTy;//arg..

        App.SocketMgr.SendProto(RequestId.H_POST_MINING_MARCH, request.rqData.seqNum, request);
    }

    public void RequestTreasureMarch(Coord src, Coord dst, string teamId, MarchStartPositionType ty)
    {
        DoRequestTreasureMarch(src, dst, teamId, ty);
    }

    /// <summary>
    /// Reuses the mining request type but sends it under the treasure request id.
    /// </summary>
    private void DoRequestTreasureMarch(Coord src, Coord dst, string teamId, MarchStartPositionType ty)
    {

        //x 3090 已弃用,请使用通用接口
        RqMiningMarch request = RequestVO.Create<RqMiningMarch>();

        request.fromX = (ushort)src.x;
        request.fromY = (ushort)src.y;
        request.toX = (ushort)dst.x;
        request.toY = (ushort)dst.y;
        request.marchTeamId = teamId;
        request.positionType = ty;


        App.SocketMgr.SendProto(common.RequestId.H_POST_TREASURE_MARCH, request.rqData.seqNum, request);
    }

    // 同盟召唤boss行军
    public void ReqAllianceBossAttackMarch(Coord src, Coord dst, string teamId, MarchStartPositionType ty)
    {
        DoReqAllianceBossAttackMarch(src, dst, teamId, ty);
    }

    private void DoReqAllianceBossAttackMarch(Coord src, Coord dst, string teamId, MarchStartPositionType ty)
    {
        // Same fields as an attack march, sent under the boss-summon request id.
        RqAttackMarch request = RequestVO.Create<RqAttackMarch>();

        request.fromX = (ushort)src.x;
        request.fromY = (ushort)src.y;
        request.toX = (ushort)dst.x;
        request.toY = (ushort)dst.y;
        request.marchTeamId = teamId;
        request.siegeCount = 0;
        request.positionType = ty;

        App.SocketMgr.SendProto(RequestId.H_POST_BOSS_SUMMON_ATTACK_MARCH, request.rqData.seqNum, request);
    }

    private void OnRpMarches(object vo)
    {
        RpMarches data = vo as RpMarches;
        // Illegal marches are stripped before the own-march index is updated; MyMarchUpdated is
        // posted afterwards.
        data.marches.RemoveAll(march => IsMarchIllegal(march));

        UpdateMarchesIndex(_selfMarchesSet, _selfCacheMarches, data.marches, false);
        App.EventMgr.Post(EventId.MyMarchUpdated);
    }
    #endregion

    #region 视野进入block里的行军数据

    private HashSet<string> _blockMarchesSet = new HashSet<string>(); // 视野内行军
    private Dictionary<string, MarchVO> _blockCacheMarches = new Dictionary<string, MarchVO>(); // 视野内行军对应的行军详细数据

    private void UpdateMarchesIndexBlock(
        HashSet<string> currentMarchesSet,
        Dictionary<string, MarchVO> cachedCurrentMarchesDic, List<MarchInfo> newMarchInfos)
    {
        // Unlike UpdateMarchesIndex, this only adds ids; block ids leave the set only through
        // OnRemoveMarchData when a march turns idle.
        HashSet<string> newMarchesSet = new HashSet<string>();
        for (int i = 0; i < newMarchInfos.Count; ++i)
        {
            MarchInfo marchInfo = newMarchInfos[i];

            newMarchesSet.Add(marchInfo.id);
            if (!currentMarchesSet.Contains(marchInfo.id))
            {
                // 添加新的行军
                currentMarchesSet.Add(marchInfo.id);
            }
        }

        //检查哪些行军的行军信息需要更新。(比如,回城或者剩余时间发生了变化);

        UpdateMarchesInfo(newMarchInfos);// 如果新的MarchInfo和原来的MarchInfo 相比没有变化则跳过。 注意 MarchInfo里的时间信息会每次产生不同的值。导致对象无法直接比对
        //用最新的数据更新Proxy维持的caches
        if (cachedCurrentMarchesDic != null)
        {
            // The block cache is rebuilt from the full block id set after UpdateMarchesInfo has
            // stored every march.
            cachedCurrentMarchesDic.Clear();
            foreach (string marchId in currentMarchesSet)
            {
                cachedCurrentMarchesDic[marchId] = _allMarches[marchId];
            }
        }

        UpdateTileMarches();
    }

    private void OnRpRefreshMarchesInBlocks(object vo)
    {
        RpRefreshMarchesInBlock data = vo as RpRefreshMarchesInBlock;
        // A full block refresh posts no event of its own; TileMarchesUpdated is still posted by
        // UpdateTileMarches.
        data.marchList.RemoveAll(_marchInfo => IsMarchIllegal(_marchInfo));

        UpdateMarchesIndexBlock(_blockMarchesSet, _blockCacheMarches, data.marchList);
    }

    private void OnRpUpdateMarchesInBlocks(object vo)
    {
        RpUpdateMarchesInBlock data = vo as RpUpdateMarchesInBlock;
        // Only the first march in an update is registered in the block index, after illegal
        // entries are filtered out.
        data.marchList.RemoveAll(_marchInfo => IsMarchIllegal(_marchInfo));
        if (data.marchList.Count > 0 && !_blockMarchesSet.Contains(data.marchList[0].id))
        {
            _blockMarchesSet.Add(data.marchList[0].id);
        }
        // Every remaining march in the update enters the shared store, even those not added to the
        // block set.
        UpdateMarchesInfo(data.marchList);
        UpdateTileMarches();

        App.EventMgr.Post(EventId.BlockMarchesReceived);
    }

    public Dictionary<Coord, List<MarchInfo>> TileMarches
    {
        // Returns the live index, which UpdateTileMarches clears and refills.
        get { return _tileMarches; }
    }

    public List<MarchInfo> GetTileMarchList(Coord coord)
    {
        // Returns null, not an empty list, for a tile with no battling marches.
        if (_tileMarches.ContainsKey(coord))
        {
            return _tileMarches[coord];
        }
        return null;
    }

    public bool IsInBattle(Coord coord)
    {
        // True only when at least one battling march has this tile as its destination.
        if (!_tileMarches.ContainsKey(coord)) return false;

        return _tileMarches[coord].Count > 0;
    }

    private void UpdateTileMarches()
    {
        // Rebuilt from scratch by grouping every battling march in the shared store under its
        // destination coordinate.
        _tileMarches.Clear();
        foreach (var march in AllMarches)
        {
            if (march.Value.IsBattling())
            {
                if (!_tileMarches.ContainsKey(march.Value.dst))
                    _tileMarches.Add(march.Value.dst, new List<MarchInfo>());

                _tileMarches[march.Value.dst].Add(march.Value.MarchInfo);
            }
        }
        App.EventMgr.Post(EventId.TileMarchesUpdated);
    }

    #endregion

    #region 自己的联盟收到所有的增援行军数据

    private List<RpReinforceTeam> _reinforceTeams = new List<RpReinforceTeam>(); // 自己的同盟中收到增援的城市列表

    /// <summary>
    /// Replaced wholesale by each reinforce-teams response.
    /// </summary>
    public List<RpReinforceTeam> ReinforceTeams { get { return _reinforceTeams; } }

    public void RequestReinforceMarch(Coord src, Coord dst, string teamId, MarchStartPositionType ty)
    {
        // Sent without any protection check.
        RqReinforceMarch request = RequestVO.Create<RqReinforceMarch>();
        request.toX = (ushort)dst.x;
        request.toY = (ushort)dst.y;
        request.fromX = (ushort)src.x;
        request.fromY = (ushort)src.y;

        request.marchTeamId = teamId;
        request.positionType = ty;

        App.SocketMgr.SendProto(RequestId.H_PUT_REINFORCE_MARCH, request.rqData.seqNum, request);
    }

    private void OnRpReinforceTeams(object vo)
    {
        RpReinforceTeams data = vo as RpReinforceTeams;
        _reinforceTeams = data.teams;

        App.EventMgr.Post(EventId.AllianceReinforceReceived);
    }

    public void GetReinforceMarches()
    {
        // This request carries no fields beyond the empty request data.
        RqData request = RequestVO.CreateEmpty();

        App.SocketMgr.SendProto(RequestId.H_GET_REINFORCE_TEAMS, request.seqNum, request);
    }

    #endregion

    #region PVE扫荡

    public void RequestSweep(Coord dst, Coord fromCoord, string teamId = "", bool isSuper = false)
    {
        // Sweeps once per request. isSuper picks the super-monster request id instead of the sweep
        // one; teamId defaults to empty.
        RqSweepMonster request = RequestVO.Create<RqSweepMonster>();

        request.marchTeamId = teamId;
        request.times = 1;
        request.toX = (uint)dst.x;
        request.toY = (uint)dst.y;
        request.fromX = (uint)fromCoord.x;
        request.fromY = (uint)fromCoord.y;

        RequestId id = isSuper ? RequestId.H_GET_PVE_SUPER_MONSTER_INFO : RequestId.H_GET_SWEEP_MONSTER_INFO;
        App.SocketMgr.SendProto(id, request.rqData.seqNum, request);
    }

    private void OnRpSweepResult(object vo)
    {
        RpSweepMonsterResult data = vo as RpSweepMonsterResult;
        // Only the battle part of the result is passed on to listeners.
        App.EventMgr.Post(EventId.PveSweepReceived, data.battle);
    }

    #endregion

    #region 联盟集结马车
    public List<MarchInfo> MassMarchList
    {
        get
        {
            // Null until the first mass list or info response arrives.
            return mMassMarchList;
        }
    }

    /// <summary>
    /// Both counts are overwritten by each mass-count response.
    /// </summary>
    public uint MassAttackCount { get; set; }

    public uint MassDefenseCount { get; set; }

    /// <summary>
    /// 获取集结马车详情
    /// </summary>
    /// <returns></returns>
    public MarchInfo GetMassMarchInfo(string marchId)
    {
        // Linear search of the cached mass list; null when the list or the march is missing.
        if (mMassMarchList == null)
            return null;

        for (int i = 0; i < mMassMarchList.Count; i++)
        {
            MarchInfo marchInfo = mMassMarchList[i];
            if (marchInfo.id == marchId)
            {
                return marchInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// 参与集结等级限制
    /// </summary>
    public int MassedAblePlayerLevel
    {
        get
        {
            // Parsed from the parameter table on every read, with no fallback default, unlike the
            // spy coefficients.
            return int.Parse(parameter.GetInstance("can_be_mass_need_player_level").parameter_value);
        }
    }

    /// <summary>
    /// 获取集结列表
    /// </summary>
    /// <param name="massType"></param>
    public void RequestMassMarchList(MassMarchType massType)
    {
        RqGetMassMarchList request = RequestVO.Create<RqGetMassMarchList>();
        request.type = massType;
        // Recorded before sending, so later pushed infos of other types are filtered out.
        massListType = massType;

        App.SocketMgr.SendProto(RequestId.H_GET_MASS_MARCH_LIST, request.rqData.seqNum, request);
    }

    public void RequestMassMarchInfo(string marchId, MassMarchType massType, SocketMgr.SuccessCallback sc, SocketMgr.FailCallbak fc)
    {
        RqGetMassMarchInfo request = RequestVO.Create<RqGetMassMarchInfo>();
        request.marchId = marchId;
        // Also sets the list type, so info pushes for this type are accepted afterwards.
        massListType = massType;
        App.SocketMgr.SendProto(RequestId.H_GET_MASS_MARCH_INFO, request.rqData.seqNum, request, true, sc, fc);
    }

    /// <summary>
    /// 发起集结
    /// </summary>
    public void RequestCreateMassMarch(Coord fromCoord, Coord toCoord, string marchTeamId, uint time, SocketMgr.SuccessCallback sc)
    {
        MarchTeam marchTeam = App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(marchTeamId);
        // An unknown march team sends nothing and does not call sc.
        if (marchTeam == null)
        {
            return;
        }
        Coord src = fromCoord;
        MarchStartPositionType ty = MarchStartPositionType.POSITION_CITY;
        // The out parameters overwrite src and ty, so the start comes from the team's state: the
        // city for idle teams, the stronghold destination for stationed teams, else (1,1).
        App.ProxyMgr.MarchProxy.GetMarchStartInfo(marchTeam, out ty, out src);
        Action doCreateMass = delegate
        {
            RqCreateMassMarch request = RequestVO.Create<RqCreateMassMarch>();

            request.fromX = (uint)src.x;
            request.fromY = (uint)src.y;
            request.toX = (uint)toCoord.x;
            request.toY = (uint)toCoord.y;
            request.marchTeamId = marchTeamId;
            request.duration = time;

            request.positionType = ty;
            App.SocketMgr.SendProto(RequestId.H_CREATE_MASS_MARCH, request.rqData.seqNum, request, true, sc);
        };
        TileData td = App.ProxyMgr.MapProxy.GetTileData(toCoord);
        MassTargetType massTargetType = MassUtils.GetMassTargetType(td);
        // The shield-break prompt is skipped when the mass target is a boss; the dialog waits only
        // for the animation lock.
        if (App.ProxyMgr.CityProxy.IsUnderProtection(false) && massTargetType != MassTargetType.Boss)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm,
                new Tupple<string, Action>(DI18n.T("mass.sponsor.prompt.break_shield"),
                () => { doCreateMass(); }), null, null, GUIMgr.GUIDialogWaitOption.WaitForAnimLockOnly);
        }
        else
        {
            doCreateMass();
        }
    }

    /// <summary>
    /// 集结参与
    /// </summary>
    /// <param name="src"></param>
    /// <param name="marchTeamId"></param>
    /// <param name="marchId"></param>
    public void RequestJoinMassMarch(Coord src, string marchTeamId, string marchId, MarchStartPositionType ty)
    {
        Action doJoinMass = delegate
        {
            RqJoinMassMarch request = RequestVO.Create<RqJoinMassMarch>();
            request.marchId = marchId;
            request.marchTeamId = marchTeamId;
            request.fromX = (uint)src.x;
            request.fromY = (uint)src.y;
            request.positionType = ty;
            App.SocketMgr.SendProto(RequestId.H_JOIN_MASS_MARCH, request.rqData.seqNum, request);
        };
        // The target type is taken from the cached mass list entry for this march.
        MarchInfo marchInfo = App.ProxyMgr.MarchProxy.GetMassMarchInfo(marchId);
        MassTargetType massTargetType = MassUtils.GetMassTargetType(marchInfo);
        // As with creating a mass, joining a non-boss mass while protected asks for confirmation
        // first.
        if (App.ProxyMgr.CityProxy.IsUnderProtection(false) && massTargetType != MassTargetType.Boss)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm,
                new Tupple<string, Action>(DI18n.T("mass.participant.prompt.break_shield"),
                () => { doJoinMass(); }));
        }
        else
        {
            doJoinMass();
        }
    }

    /// <summary>
    /// 集结队长撤销集结
    /// </summary>
    public void RequestDismissMassMarch(string marchID, SocketMgr.SuccessCallback sc = null)
    {
        RqDismissMassMarch request = RequestVO.Create<RqDismissMassMarch>();
        request.marchId = marchID;
        // sc, if given, is passed to SendProto as the callback; no local state changes here.
        App.SocketMgr.SendProto(RequestId.H_DISMISS_MASS_MARCH, request.rqData.seqNum, request, true, sc);
    }

    private void OnChangeAlliance()
    {
        // Only the mass list is cleared; the mass counts keep their old values.
        if (mMassMarchList != null)
        {
            mMassMarchList.Clear();
        }
    }

    private void OnRpMassMarchList(object vo)
    {
        RpMassMarchList data = vo as RpMassMarchList;
        List<MarchInfo> tempMergeMarchList = new List<MarchInfo>();
        foreach (MarchInfo info in data.massMarchList)
        {
            // Retreating marches are dropped, and the rest are sorted by the starting player's id
            // with string.Compare.
            if (info.marchStatus != MarchStatus.MARCH_STATUS_RETREAT)
            {
                tempMergeMarchList.Add(info);
            }
        }
        tempMergeMarchList.Sort((infoA, infoB) =>
        {
            return string.Compare(infoA.playerInfo.rpPlayerInfo.playerId, infoB.playerInfo.rpPlayerInfo.playerId);
        });
        // The old list is cleared before being replaced, so anyone still holding it through
        // MassMarchList sees it empty.
        if (this.mMassMarchList != null)
        {
            this.mMassMarchList.Clear();
        }
        this.mMassMarchList = tempMergeMarchList;
        App.EventMgr.Post(EventId.MassMarchUpdate);
    }

    private void OnRpMassMarchInfo(object vo)
    {
        if (mMassMarchList == null)
        {
            mMassMarchList = new List<MarchInfo>();
        }
        RpMassMarchInfo data = vo as RpMassMarchInfo;
        MarchInfo info = data.massMarchInfo;
        bool isFind = false;
        // Pushed infos whose mass type differs from the last requested list type leave the list
        // untouched and post no event.
        MassMarchType massType = MassUtils.GetMassType(info);
        if (massType != massListType)
            return;
        for (int i = 0; i < mMassMarchList.Count; i++)
        {
            MarchInfo temp = mMassMarchList[i];
            if (temp.id == info.id)
            {
                // A retreating entry is removed from the list; any other entry is replaced with
                // the new info.
                if (info.marchStatus != MarchStatus.MARCH_STATUS_RETREAT)
                {
                    mMassMarchList[i] = info;
					// The join toast shows only when the player is a member and a member moved
					// from join-mass to wait-mass status since the previous info.
					if (MassUtils.IsMarchMember(info) && HasNewArrivedMember(temp.massMarchInfo.memberList, info.massMarchInfo.memberList))
					{
						App.GUIMgr.ShowTextToaster(DI18n.T("mass.participant.toaster.join"));
					}
                }
                else
                {
                    mMassMarchList.RemoveAt(i);
                }
                isFind = true;
            }
        }
        // An unknown march is appended unless it is already retreating.
        if (!isFind && info.marchStatus != MarchStatus.MARCH_STATUS_RETREAT)
        {
            mMassMarchList.Add(info);
        }
        App.EventMgr.Post(EventId.MassMarchUpdate);
    }

    private bool HasNewArrivedMember(List<MassMarchMember> prevList, List<MassMarchMember> newList)
    {
        // Matches members by march id. Example: a member that was MARCH_STATUS_JOIN_MASS before
        // and is MARCH_STATUS_WAIT_MASS now returns true; a member new to the list is not counted.
        for (int i = 0; i < newList.Count; i++)
        {
            MassMarchMember current = newList[i];
            for (int j = 0; j < prevList.Count; j++)
            {
                MassMarchMember prev = prevList[j];
                if (current.marchId == prev.marchId && 
                    current.marchStatus == MarchStatus.MARCH_STATUS_WAIT_MASS &&
                    prev.marchStatus == MarchStatus.MARCH_STATUS_JOIN_MASS)
                {
                    return true;
                }
            }
        }
        return false;
    }

    private void OnRpDeleteMassMarch(object vo)
    {
        if (mMassMarchList == null)
        {
            return;
        }
        RpDismissedMassMarch data = vo as RpDismissedMassMarch;
        bool isFind = false;
        // Removes the first entry with the dismissed id; MassMarchUpdate is posted only when one
        // was found.
        for (int i = 0; i < mMassMarchList.Count; i++)
        {
            MarchInfo info = mMassMarchList[i];
            if (info.id == data.marchId)
            {
                mMassMarchList.RemoveAt(i);
                isFind = true;
                break;
            }
        }
        if (isFind)
        {
            App.EventMgr.Post(EventId.MassMarchUpdate);
        }
    }

    private void OnRpMassMarchCount(object vo)
    {
        RpMassMarchCount data = vo as RpMassMarchCount;
        // Active and passive counts are stored as attack and defense counts before the update
        // event.
        MassAttackCount = data.activeMassMarchCount;
        MassDefenseCount = data.passiveMassMarchCount;
        App.EventMgr.Post(EventId.MassMarchCountUpdate);
    }

	public void CreatAllianceTerritoryMarch(Coord src, Coord dst, string marchTeamId, MarchStartPositionType posType, SocketMgr.SuccessCallback sc = null, SocketMgr.FailCallbak fc = null)
	{
        // Reuses the mining request type under the territory request id, and passes sc and fc to
        // SendProto.
        Action doCreatTerritoryMarch = delegate
        {
            RqMiningMarch request = RequestVO.Create<RqMiningMarch>();
            request.fromX = (uint)src.x;
            request.fromY = (uint)src.y;
            request.toX = (uint)dst.x;
            request.toY = (uint)dst.y;
            request.marchTeamId = marchTeamId;
            request.positionType = posType;//arg..
            App.SocketMgr.SendProto(RequestId.H_POST_CREATE_ALLIANCE_TERRITORY_MARCH, request.rqData.seqNum, request, true, sc, fc);
        };
        TileData td = App.ProxyMgr.MapProxy.GetTileData(dst);
        // Confirmation is asked only when the city is protected and the target territory belongs
        // to another alliance.
        if (App.ProxyMgr.CityProxy.IsUnderProtection(false) && td.allianceTerritoryData.allianceId != App.ProxyMgr.AllianceProxy.allianceInfo.id)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm,
                new Tupple<string, Action>(DI18n.T("popup.cancel_protection"),
                () => { doCreatTerritoryMarch(); }));
        }
        else
        {
            doCreatTerritoryMarch();
        }
    }

	#endregion

    public void HandlePositionTransport(JobVO job)
    {
        // Only transport jobs are handled, and the job id is used as the march id.
        if (job == null || job.Type != JobVO.JobType.Transport) { return; }

        string jobId = job.JobID;

        MarchVO march = GetMarchByMarchId(jobId);
        if (march != null)
        {
            MarchStatus ms = march.MarchInfo.marchStatus;

            // Only a march still in marching status is focused.
            if (ms != MarchStatus.MARCH_STATUS_MARCHING) { return; }
            
            if(App.SceneMgr.IsInMapScene)
            {
                // In the map scene the view focuses the march directly; otherwise the scene
                // switches with an argument asking it to focus this march.
                MapView.Current.SetFocusMarch(march.MarchInfo.id);
            }
            else
            {
                GameUtils.SwitchToMapScene(new SceneMap.EnterArg { action = SceneMap.EnterArg.Action.FocusOnMarch, marchId = march.MarchInfo.id });
            }
        }
    }

    /// <summary>
    /// 获取马车出发点配置
    /// </summary>
    /// <param name="marchTeam"></param>
    /// <param name="startPosType"></param>
    /// <returns></returns>
    public bool GetMarchStartInfo(MarchTeam marchTeam, out MarchStartPositionType startPosType, out Coord coord)
    {
        // Idle teams start from the main city.
        if (marchTeam.status == MarchTeamStatus.TEAM_IDLE)//待命出发点为主城
        {
            startPosType = MarchStartPositionType.POSITION_CITY;
            coord = new Coord((int)App.ProxyMgr.CityProxy.city.x, (int)App.ProxyMgr.CityProxy.city.y);
            return true;
        }
        // Teams stationed at an alliance stronghold start from the destination of their current
        // march, found by team id.
        bool isStrongHoldMarch = App.ProxyMgr.AllianceTerritoryProxy.CheckIsStrongHoldStation(marchTeam);

        if (isStrongHoldMarch)
        {
            startPosType = MarchStartPositionType.POSITION_ALLIANCE_STRONGHOLD;
            MarchVO march = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(marchTeam.marchTeamId);
            coord = march.dst;
            return true;
        }
        // Any other team state returns false with city type and coordinates (1,1).
        startPosType = MarchStartPositionType.POSITION_CITY;
        coord.x = 1;
        coord.y = 1;
        return false;
    }

    public bool GetMarchStartInfo(MarchTeam marchTeam, out Coord coord)
    {
        // Discards the start type and returns only the coordinate and the success flag.
        MarchStartPositionType startPosType;
        return GetMarchStartInfo(marchTeam, out startPosType, out coord);
    }

    /// <summary>
    /// A scratch tile reused by HasSlowDownEffect; each GetTile call fills it again.
    /// </summary>
    MapTileVO mTempTileVo = new MapTileVO();
    public bool HasSlowDownEffect(int srcX, int srcY, int dstX, int dstY)
    {
        // True when either end tile slows marches; the destination is checked only if the start
        // tile does not.
        App.ProxyMgr.MapProxy.GetTile(srcX, srcY, mTempTileVo);
        if (mTempTileVo.IsSlowDown())
        {
            return true;
        }
        App.ProxyMgr.MapProxy.GetTile(dstX, dstY, mTempTileVo);
        return mTempTileVo.IsSlowDown();
    }
}
public partial class MarchProxy
{
    /// <summary>
    /// Flags filled by GetSpyLevelInfo; each stays false unless the spy level is above its
    /// threshold.
    /// </summary>
    public class SpyLevelInfo
    {
        public bool showSilver;  //显示银币
        public bool showAvailable;  //显示可用兵员
        public bool showPower;   //显示精准战斗力
        public bool showDetail;   //显示兵种详情
        public bool showReinforceCount;    //显示增援人数
        public bool showReinforcePower;   //显示增援战力
        public bool showReinforceDetail;  //显示增援兵种官员
        public bool showReinforcePlayer;  //显示增援发起人
        public bool showBuff;     //显示特效buffID
    }

    /// <summary>
    /// Flags filled by GetAlarmLevelInfo. All are false by default, and showDetail depends on the
    /// sentry building level.
    /// </summary>
    public class AttackersAlarmLevelInfo
    {
        public bool showPlayer;   //行军发起人
        public bool showTime;     //行军攻击或重导时间
        public bool showPower;    //行军战斗力
        public bool showDetail;   //行军兵种详情
    }

    public enum SpyType
    {
        Attacker,
        Defender,
        Reinforce,
        Coattack

    }

}
