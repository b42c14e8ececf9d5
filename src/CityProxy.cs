/*
 * Holds the client-side state of the player's city: the city record, its building slots,
 * resource-building stock, auto-build status, destroy debuff and castle skins. DoInit registers
 * socket handlers that store each server reply (SeedCity, SeedBuilidingList, resBldDict and the
 * skin fields) and post events so views refresh; DoDestroy removes the socket handlers. Request
 * methods build a proto with RequestVO.Create and send it through App.SocketMgr. Most queries read
 * _bdlist_dict and _city and combine them with GDSKit config rows and BuffDataProxy buffs to
 * derive capacities, production, collectable stock, instant-build cost and defense recovery, so
 * they need the city and building list to have arrived first. A HeartBeat listener expires timed
 * castle skins.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using proto_structs;
using Newtonsoft.Json;

public class CityProxy:Proxy, EventKit.IEventListener
{
    /// <summary>
    /// Stock records of resource buildings, keyed by slot. OnRqResBuildingList inserts or
    /// overwrites entries and never removes them, so a slot missing from a later reply keeps its
    /// last record. GetResCollectable reads the stored value and lastUpdatedAt from here.
    /// </summary>
    private Dictionary<uint, ResBuilding> resBldDict = new Dictionary<uint, ResBuilding>();

    /// <summary>
    /// Replaced whole by SeedCity on every CITY reply. It is null until the first reply and again
    /// after DoDestroy, and members that dereference it need it to be set.
    /// </summary>
    private RpCity _city;
    /// <summary>
    /// Rebuilt as a new dictionary on every BUILDING_LIST reply. It holds the server's buildings
    /// plus a placeholder (empty id, level 0) for each city_block slot the server did not send. It
    /// is null before the first list arrives.
    /// </summary>
    private Dictionary<uint, Building> _bdlist_dict;
    /// <summary>
    /// Cache that GetBuildingDisplayVO fills on its first call. Each entry groups every
    /// buildingInfo config row that shares a name.
    /// </summary>
    private Dictionary<string, BuildingInfoDisplayVO> _buildingDisplayVODic;
    /// <summary>
    /// Looked up case-insensitively through GetBuilding(string) to find the fortress level.
    /// </summary>
    private string FortressName = "fortress";

    /// <summary>
    /// Last auto-build status. Once it is non-null, RequestAutoBuildStatus stops asking the server.
    /// A local timer in OnRpAutoBuildStatus may flip it to disabled.
    /// </summary>
    public RpAutobuildingStatus rp_auto_building_status_;
    /// <summary>
    /// Currently chosen skin. Null means none is chosen, and IsCastleSkinInEffect then treats the
    /// normal or camp-leader skin as the one in effect.
    /// </summary>
    public SkinItemVO current_castle_skin_;
    /// <summary>
    /// Owned skins, rebuilt by UpdateCastleSkinDic from each skin reply and pruned on HeartBeat
    /// when timed skins end.
    /// </summary>
    public List<SkinItemVO> current_castle_skin_list_ = new List<SkinItemVO>();
    /// <summary>
    /// Filled once by InitCastleSkinDic from skin and item config. Only skins with a matching
    /// castle-skin item get an entry.
    /// </summary>
    public Dictionary<int, SkinItemVO> all_castle_skin_dic_; // key is skinId

    /// <summary>
    /// Stack count from the last debuff reply. It is used as the exponent when city_debuff_time is
    /// computed.
    /// </summary>
    public long rp_city_destroy_debuff_overlying; // debuff value
    /// <summary>
    /// Parsed from the first comma-separated field of the debuff exInfo.
    /// </summary>
    public int city_destroy_before_pos_X; // before debuff destroyed pos x
    /// <summary>
    /// Parsed from the second comma-separated field of the debuff exInfo.
    /// </summary>
    public int city_destroy_before_pos_Y; //  before debuff destroyed pos y
    private string city_destroy_debuff_before_exinfo = string.Empty; // before barrya position
    /// <summary>
    /// Localized area names picked in OnRpCityDestroyDebuff from the tile at the city's position
    /// before destruction.
    /// </summary>
    public string city_rebuild_area_name_before = string.Empty;
    public string city_rebuild_area_name_after = string.Empty;
    /// <summary>
    /// Computed as exile_punish_time * 2^(overlying-1). For example, a parameter of 3600 and an
    /// overlying of 3 give 3600 * 4 = 14400.
    /// </summary>
    public int city_debuff_time;
   
    /// <summary>
    /// Result of GetBuildingStatus. WAITUNLOCK marks an empty slot whose fortress requirement is
    /// already met.
    /// </summary>
    public enum BuildingLockStatus
    {
        LOCKED,
        WAITUNLOCK,
        UNLOCKED,
    }

    /// <summary>
    /// Chooses main-city slots, outer slots or both in CheckCityFilterType and
    /// GetProductRateOfType.
    /// </summary>
    public enum CityFilterType
    {
        Main,
        Outer,
        All,
    }

    /// <summary>
    /// Client resource kinds. Their integer values are the keys of ResTypeNameDic, and
    /// ClientResTypeToServerResType maps them to the proto enum.
    /// </summary>
    public enum ResType
    {
        NONE,
        SILVER,
        FOOD,
        WOOD,
    }

    /// <summary>
    /// Maps (int)ResType to its lowercase resource name. NONE maps to an empty string.
    /// </summary>
    public static Dictionary<int, string> ResTypeNameDic = new Dictionary<int, string>()
    {
        {(int)ResType.NONE, string.Empty},
        {(int)ResType.SILVER, "silver"},
        {(int)ResType.FOOD, "food"},
        {(int)ResType.WOOD, "wood"},
    };

    /// <summary>
    /// CheckMassDisplayLevel compares these values numerically against the sentry config, so the
    /// order matters: an option is shown once the sentry's mass_warning_level is at least its
    /// value.
    /// </summary>
    public enum MassDisplayOption {
        PREPARE_TIME = 1, //准备时间
        MEMBER_NUM = 2, //参与人数
        MEMBER_NUM_LIMIT = 3, //人数上限
        TOTAL_POWER = 4, //玩家战力
        MASS_SIMPLE_INFO = 5, //集结简略信息
        NOT_MASS_SIMPLE_INFO = 6, //非集结简略信息
        MASS_DETAIL_INFO = 7, //集结详细信息
    }

    /// <summary>
    /// Reads the city id through App.ProxyMgr.CityProxy, so the city must already be received. No
    /// callback is passed with this request.
    /// </summary>
    public void RequestAutoBuilding(bool enable)
    {
        RqAutobuilding rq = RequestVO.Create<RqAutobuilding>();
        rq.cityId = App.ProxyMgr.CityProxy.city.id;
        rq.enable = enable;
        App.SocketMgr.SendProto(common.RequestId.H_AUTOBUILDING, rq.rqData.seqNum, rq, true);
    }

    /// <summary>
    /// Sends at most while no status is cached. It also skips in the FTE environment. When it
    /// skips, the callback is never invoked, so callers must not rely on it firing.
    /// </summary>
    public void RequestAutoBuildStatus(SocketMgr.SuccessCallback callback = null)
    {
        if (rp_auto_building_status_ != null)
        {
            return;
        }

        if (AppEnv.IsFTE)
        {
            return;
        }
        RqGetAutobuildingStatus rq = RequestVO.Create<RqGetAutobuildingStatus>();
        App.SocketMgr.SendProto(common.RequestId.H_GET_AUTOBUILDING_STATUS, rq.rqData.seqNum, rq, true, callback);
    }

    /// <summary>
    /// The reply arrives through the CITY_DESTROY_DEBUFF handler, OnRpCityDestroyDebuff.
    /// </summary>
    public void RequestGetCityDestroyDebuff()
    {
        RqCityDestroyDebuff rq = RequestVO.Create<RqCityDestroyDebuff>();
        rq.cid = App.ProxyMgr.CityProxy.city.id;
        App.SocketMgr.SendProto(common.RequestId.H_GET_CITY_DESTROY_DEBUFF, rq.rqData.seqNum, rq, true);
    }
    
    /// <summary>
    /// On the first call it loads the "buildingInfo" text asset and deserializes it as a JSON list.
    /// Rows that share a name are appended to one BuildingInfoDisplayVO's customHdlList. If the
    /// asset is missing, it throws and leaves the cache null, so the next call tries again. Unknown
    /// names return null.
    /// </summary>
    public BuildingInfoDisplayVO GetBuildingDisplayVO(string name)
    {
        if (_buildingDisplayVODic == null)
        {
            TextAsset text = App.ResMgr.LoadSync<TextAsset>("buildingInfo");
            if (text != null)
            {
                _buildingDisplayVODic = new Dictionary<string, BuildingInfoDisplayVO>();
                List<BuildingInfoConfig> configList = JsonConvert.DeserializeObject<List<BuildingInfoConfig>>(text.text);
                for (int i = 0; i < configList.Count; i++)
                {
                    BuildingInfoConfig conifg = configList[i];
                    BuildingInfoDisplayVO vo = null;
                    // Several config rows can share a name, so an existing VO is reused instead of
                    // calling Add twice, which would throw.
                    if (_buildingDisplayVODic.ContainsKey(conifg.name))
                    {
                        vo = _buildingDisplayVODic[conifg.name];
                    }
                    else
                    {
                        vo = new BuildingInfoDisplayVO();
                        _buildingDisplayVODic.Add(conifg.name, vo);
                    }
                    vo.customHdlList.Add(conifg);
                }
                // Unloaded right after parsing because the dictionary now holds everything needed.
                App.ResMgr.Unload("buildingInfo", typeof(TextAsset));
            }
            else
            {
                throw new UnityException("Config/buildingInfo is not exist.");
            }
        }
        if (_buildingDisplayVODic.ContainsKey(name))
        {
            return _buildingDisplayVODic[name];
        }
        return null;
    }

    /// <summary>
    /// Config validation and listener registration come first. The skin dictionary that
    /// OnRpCastleSkin and UpdateCastleSkinDic index is built last.
    /// </summary>
    public override void DoInit()
    {
        CheckBuildingTypes();
        RegisterListeners();
        InitCastleSkinDic();
    }

    public override void DoDestroy()
    {
        // Removes only the socket handlers added in RegisterListeners. Clearing _city makes
        // members that dereference it unusable until a new CITY reply arrives.
        UnRegisterListeners();
        _city = null;
    }

    public RpCity city
    {
        get
        {
            return _city;
        }
    }

    /// <summary>
    /// Compares the old and new records before replacing them. CityResourceUpdate is posted only
    /// when wood, food or silver differ, and PlayerItemBuffUpdate only when defenseUntil differs.
    /// The first seed posts neither. The new record is stored before posting, so listeners read the
    /// new values.
    /// </summary>
    public void SeedCity(RpCity city)
    {
        if (_city != null)
        {
            bool resChanged = (_city.wood != city.wood || _city.food != city.food || _city.silver != city.silver);
            bool defenseChanged = (_city.defenseUntil != city.defenseUntil);

            //重要：更新市政厅
            _city = city;

            if (resChanged)
            {
                App.EventMgr.Post(EventId.CityResourceUpdate);
            }
            if (defenseChanged)
            {
                App.EventMgr.Post(EventId.PlayerItemBuffUpdate);
            }
        }
        else
        {
            _city = city;
        }
    }

    /// <summary>
    /// 推送盾牌状态
    /// </summary>
    /// <returns></returns>
    public bool DefenseRemain()
    {
        // True only while defenseUntil is later than the current server time. For example, 10000
        // against 9000 leaves 1000 and gives true; equal values give false.
        long serverTimeInMs = Convert.ToInt64(App.ProxyMgr.ApplicationProxy.CurrentServerTime);
        long remainTime = this.city.defenseUntil - serverTimeInMs; //已粗略计算网络延迟
        if (remainTime > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    //从client.ParseFrom_RpBuildingList_s()得到的建筑物信息
    public Dictionary<uint, Building> bdlist
    {
        // Null until the first BUILDING_LIST reply. Callers that index it directly need the list
        // to have arrived.
        get {
            return _bdlist_dict;
        }
    }

    void CheckBuildingTypes()
    {
        // Casts 0 through 13 to BuildingType, lowercases each name and checks that a level-1
        // city_building row exists. A missing row is only logged, and startup continues.
        for (int i = 0; i < 14; i++)
        {
            String strBuildingName = ((BuildingType)i).ToString().ToLower();
            GDSKit.city_building cityBuilding = GDSKit.city_building.GetInstance(strBuildingName, 1);
            if (cityBuilding == null)
            {
                Debug.LogError(strBuildingName + " does not occur in city_building.csv");
            }
        }
    }

    void OnJobInfo(object rp)
    {
        RpJobInfo jobInfo = rp as RpJobInfo;
    }

    /// <summary>
    /// Every socket handler added here has a matching RmListener in UnRegisterListeners, and the
    /// two must stay in step. HeartBeat is delivered through OnEvent.
    /// </summary>
    public void RegisterListeners()
    {
        App.SocketMgr.AddListener(common.ResponseId.CITY, OnRqCity);
        App.SocketMgr.AddListener(common.ResponseId.BUILDING_LIST, OnRqBuildingList);
        App.SocketMgr.AddListener(common.ResponseId.JOB_INFO, OnJobInfo);
        App.SocketMgr.AddListener(common.ResponseId.RES_BUILDING_LIST, OnRqResBuildingList);
        App.SocketMgr.AddListener(common.ResponseId.AUTOBUILDING_STATUS, OnRpAutoBuildStatus);
        App.SocketMgr.AddListener(common.ResponseId.CITY_DESTROY_DEBUFF, OnRpCityDestroyDebuff);
        App.SocketMgr.AddListener(common.ResponseId.CASLE_SKIN, OnRpCastleSkin);

        App.EventMgr.Register(EventId.HeartBeat, this);
    }


    public void UnRegisterListeners()
    {
        App.SocketMgr.RmListener(common.ResponseId.CITY, OnRqCity);
        App.SocketMgr.RmListener(common.ResponseId.BUILDING_LIST, OnRqBuildingList);
        App.SocketMgr.RmListener(common.ResponseId.JOB_INFO, OnJobInfo);
        App.SocketMgr.RmListener(common.ResponseId.RES_BUILDING_LIST, OnRqResBuildingList);
        App.SocketMgr.RmListener(common.ResponseId.AUTOBUILDING_STATUS, OnRpAutoBuildStatus);
        App.SocketMgr.RmListener(common.ResponseId.CITY_DESTROY_DEBUFF, OnRpCityDestroyDebuff);
        App.SocketMgr.RmListener(common.ResponseId.CASLE_SKIN, OnRpCastleSkin);
    }

    /// <summary>
    /// The flag is true only when a city was stored before this reply. Because of it, the
    /// destroy-debuff request is skipped on the first city of a session and sent on later updates
    /// that show the city as broken.
    /// </summary>
    void OnRqCity(object rp) {
        bool destroyStatusChanged = (_city != null);
        RpCity city = rp as RpCity;
        if (city != null)
        {
            //重要：保存市政厅
            SeedCity(city);
            //广播市政厅已收到
            App.EventMgr.Post(EventId.CityReceived);

            //广播行军队列已收到
            App.EventMgr.Post(EventId.MarchTeamsReceived);
        }

        if (App.ProxyMgr.LoginProxy.LoginSuccessful && city.cityStatus == CityStatusType.CITYSTATUS_BROKEN && destroyStatusChanged)
        {
            App.ProxyMgr.CityProxy.RequestGetCityDestroyDebuff();
        }
        // Rechecks the fire state only when logged in and the city scene is showing.
        if (App.ProxyMgr.LoginProxy.LoginSuccessful && App.SceneMgr.IsInCityScene)
        {
            CityView.Current.CheckIfCityInFire();
        }
        
    }

    void OnRqBuildingList(object rp)
    {
        // The whole building list is replaced before BuildingListReceived is posted, so listeners
        // see the new slots and placeholders.
        RpBuildingList rpBldlist = rp as RpBuildingList;
        if (rpBldlist != null)
        {
            //重要：保存 _bdlist
            SeedBuilidingList(rpBldlist);
            //广播 建筑物列表
            App.EventMgr.Post(EventId.BuildingListReceived);
        }
    }

    
    /// <summary>
    /// exInfo is expected to hold "x,y". For example, "120,45" gives X = 120 and Y = 45. int.Parse
    /// throws if either field is missing or not numeric. The tile at that old position chooses the
    /// before and after area-name keys.
    /// </summary>
    void OnRpCityDestroyDebuff(object rp) {
        RpCityDestroyDebuff debuffInfo = rp as RpCityDestroyDebuff;
        rp_city_destroy_debuff_overlying = debuffInfo.overlying;
        
        city_destroy_debuff_before_exinfo = debuffInfo.exInfo;
        city_destroy_before_pos_X = int.Parse(App.ProxyMgr.CityProxy.city_destroy_debuff_before_exinfo.Split(',')[0]);
        city_destroy_before_pos_Y = int.Parse(App.ProxyMgr.CityProxy.city_destroy_debuff_before_exinfo.Split(',')[1]);
        
        Coord localCoord = new Coord(App.ProxyMgr.CityProxy.city_destroy_before_pos_X, App.ProxyMgr.CityProxy.city_destroy_before_pos_Y);

        // A tile with camp 4 gives neutral then high. Otherwise a level-1 tile gives high then
        // newbie, and any other tile gives newbie for both.
        if(App.ProxyMgr.MapProxy.GetTile(localCoord).camp == 4)
        {
            city_rebuild_area_name_before = DI18n.T("common.neutral_area");
            city_rebuild_area_name_after = DI18n.T("common.high_area");
        }
        else
        {
            if (App.ProxyMgr.MapProxy.GetTile(localCoord).level == 1)
            {
                city_rebuild_area_name_before = DI18n.T("common.high_area");
                city_rebuild_area_name_after = DI18n.T("common.newbie_area");
            }
            else
            {
                city_rebuild_area_name_before = DI18n.T("common.newbie_area");
                city_rebuild_area_name_after = DI18n.T("common.newbie_area");
            }
        }
        int exilePunishTime = int.Parse(GDSKit.parameter.GetInstance("exile_punish_time").parameter_value);
        // With an overlying of 1 the factor is 1, with 2 it is 2 and with 3 it is 4. An overlying
        // of 0 gives Math.Pow 0.5, which the int cast turns into 0, so the time becomes 0.
        city_debuff_time = exilePunishTime * (int)Math.Pow(2, (int)App.ProxyMgr.CityProxy.rp_city_destroy_debuff_overlying - 1);
        // The rebuild dialog opens only when logged in, the city is broken and its x coordinate is
        // above 1000.
        if (App.ProxyMgr.LoginProxy.LoginSuccessful && this.city.cityStatus == CityStatusType.CITYSTATUS_BROKEN && this.city.x > 1000)
        {
            App.GUIMgr.PopUpReBuildCityDialog();
        }
    }

    /// <summary>
    /// Rebuilds the owned list first. The chosen skin is updated only when the reply's list is
    /// non-empty, and with an empty list the current skin is kept. A chosen value of 0 clears the
    /// skin. A chosen id with no config entry makes the dictionary index throw. CastleSkinChanged
    /// always carries the previous skin id, or 0 when there was none.
    /// </summary>
    void OnRpCastleSkin(object rp)
    {
        RpCastleSkinList rpCastleSkinList = rp as RpCastleSkinList;
        if (rpCastleSkinList != null)
        {
            List<CastleSkin> castleSkinList = rpCastleSkinList.list.list;
            UpdateCastleSkinDic(rpCastleSkinList.list.list);
            // up old information
            var oldCastleSkin = current_castle_skin_;

            if (castleSkinList != null && castleSkinList.Count > 0)
            {
                if (rpCastleSkinList.list.chosen == 0)
                {
                    current_castle_skin_ = null;
                }
                else
                {
                    current_castle_skin_ = all_castle_skin_dic_[(int)rpCastleSkinList.list.chosen];
                }
            }
            int lastSkinId = (oldCastleSkin == null || oldCastleSkin.skin == null) ? 0 : oldCastleSkin.skin.skin_id;
            App.EventMgr.Post(EventId.CastleSkinChanged, lastSkinId);
            // Posts the city's block as sub-map coordinates so the map redraws the castle with the
            // new skin.
            if (_city != null)
            {
                App.EventMgr.Post(EventId.MapDataReceived, MapBlockData.BlockId2SubMapCoord(_city.blockId));
            }
        }
    }

    /// <summary>
    /// Id of the pending expiry timer. A value of -1 means none is pending.
    /// </summary>
    int auto_build_status_timer = -1;
    /// <summary>
    /// An enabled status with time left schedules a delayed call after leftTime that marks the
    /// status disabled and posts AutoBuildingStatusReceived again with no new request. Any other
    /// status cancels a pending timer. The event is also posted immediately in every case.
    /// </summary>
    public void OnRpAutoBuildStatus(object rp) {
        rp_auto_building_status_ = rp as RpAutobuildingStatus;
        if (rp_auto_building_status_.enabled && rp_auto_building_status_.leftTime > 0)
        {
            auto_build_status_timer = TimerManager.Instance().DelayCallFunc((float dt) => {
                rp_auto_building_status_.enabled = false;
                rp_auto_building_status_.leftTime = 0;
                App.EventMgr.Post(EventId.AutoBuildingStatusReceived);
            }, rp_auto_building_status_.leftTime);
        }
        else if (auto_build_status_timer > 0)
        {
            TimerManager.Instance().DestroyTimer(auto_build_status_timer);
            auto_build_status_timer = -1;
        }
        App.EventMgr.Post(EventId.AutoBuildingStatusReceived);
    }

    /// <summary>
    /// Upserts each record by slot and then posts ResBuildingUpdated once for the whole batch.
    /// </summary>
    public void OnRqResBuildingList(object rp)
    {
        RpResBuildingList list = rp as RpResBuildingList;
        foreach (var bd in list.resBuildingList)
        {
            if (resBldDict.ContainsKey(bd.slot))
            {
                resBldDict[bd.slot] = bd;
            }
            else
            {
                resBldDict.Add(bd.slot, bd);
            }
        }
        App.EventMgr.Post(EventId.ResBuildingUpdated);
    }

    /// <summary>
    /// Scans every job in JobProxy and returns the first building job whose slot id matches. Jobs
    /// with empty args are logged and skipped before GetSlotId is called. Returns null when no such
    /// job exists.
    /// </summary>
    public JobVO GetBuildingJob(uint slot)
    {
        var jobsDict = App.ProxyMgr.JobProxy.Jobs;
        foreach (var job in jobsDict.Values)
        {
            if (!job.IsBuildingJob)
            {
                continue;
            }
            if (job.JobData.args == string.Empty)
            {
                Debug.LogError("GetBuildingJob  job.JobData.args ==  ");
                continue;
            }
            uint jobSlotId = job.GetSlotId();

            if (jobSlotId == slot)
            {
                return job;
            }
        }
        return null;
    }

    /// <summary>
    /// Needs a fortress in the building list; the cast is applied to the level of whatever
    /// GetBuilding(FortressName) returns.
    /// </summary>
    public int GetFortressLevel()
    {
        return (int)GetBuilding(FortressName).level;
    }

    /// <summary>
    /// Compares with the lowercased enum names, so buildingName must already be lowercase to match.
    /// </summary>
    public static bool IsCampBuilding(string buildingName)
    {
        return buildingName == BuildingType.InfantryCamp.ToString().ToLower() ||
               buildingName == BuildingType.CavalryCamp.ToString().ToLower() ||
               buildingName == BuildingType.ArcherCamp.ToString().ToLower()  ||
               buildingName == BuildingType.PikemanCamp.ToString().ToLower();
    }

    /// <summary>
    /// True while a building job targets the slot, that is, while it is being built or upgraded.
    /// </summary>
    public bool IsInBuilding(uint slot)
    {
        JobVO jobVO = GetBuildingJob(slot);
        return jobVO != null;
    }

    /// <summary>
    /// 依据 slot 获取建筑物的状态
    /// </summary>
    /// <param name="slot"></param>
    /// <returns></returns>
    public BuildingLockStatus GetBuildingStatus(uint slot)
    {
        // Unknown slots and slots with a building id count as unlocked. An empty placeholder slot
        // checks its city_block fortress_unlock_level. A value of 0 or less unlocks it. A value
        // above the fortress level locks it. Otherwise the slot is WAITUNLOCK. For example, a
        // requirement of 5 gives LOCKED at fortress 3 and WAITUNLOCK at fortress 5.
        if (!_bdlist_dict.ContainsKey(slot))
        {
            return BuildingLockStatus.UNLOCKED;
        }
        Building b = _bdlist_dict[slot];
        if (!String.IsNullOrEmpty(b.id)) {
            return BuildingLockStatus.UNLOCKED;
        }

        GDSKit.city_block cityBlock = GDSKit.city_block.GetInstance((int)slot);
        if(cityBlock.fortress_unlock_level<=0) {
            return BuildingLockStatus.UNLOCKED;
        }
        
        int fortressLv = (int)GetFortressLevel();
        if(cityBlock.fortress_unlock_level>fortressLv) {
            return BuildingLockStatus.LOCKED;
        }

        return BuildingLockStatus.WAITUNLOCK;
    }

    
    /// <summary>
    /// Starts a fresh dictionary, so references to the previous one keep the old data. Add throws
    /// if the reply repeats a slot. After the server's buildings, every city_block row without a
    /// matching slot gets a placeholder named after the first building entry of that block.
    /// </summary>
    public void SeedBuilidingList(RpBuildingList bdList)
    {
        _bdlist_dict = new Dictionary<uint, Building>();
        for (int i=0; i < bdList.buildingList.Count; i++)
        {
            _bdlist_dict.Add(bdList.buildingList[i].slot, bdList.buildingList[i]);
            //把升级中的建筑设为可用，并且createAt为0; // 由服务器决定
            if (IsInBuilding(bdList.buildingList[i].slot))
            {
            }
        }
        //整座城市的块数量最大为96
        List<GDSKit.city_block> cityBlockList = GDSKit.city_block.Find(delegate (GDSKit.city_block cb)
        {
            return true;
        });
        foreach (GDSKit.city_block cb in cityBlockList)
        {
            if (!_bdlist_dict.ContainsKey((uint)cb.block))
            {
                GDSKit.city_block blockIns = GDSKit.city_block.GetInstance(cb.block);
                _bdlist_dict.Add((uint)cb.block,
                    new Building()
                    {
                        id = String.Empty, level = 0, name = blockIns.building[0],
                        slot = (uint) cb.block
                    });
            }
        }
    }

    /// <summary>
    /// 筛选建筑中等级最高的一个
    /// </summary>
    /// <returns></returns>
    public Building MaxSelfBuildingLevel(string name, int outerCityIndex)
    {
        // Names that belong to the outer city are answered by OuterCityProxy for the given index.
        // Otherwise it returns the highest-level building with exactly this name. Starting max at
        // -1 lets a level-0 placeholder still qualify. Ties keep the first one met in dictionary
        // order. Returns null when no slot matches.
        Building maxBuilding = null;
        int max = -1;

        // 如果是外城的建筑返回外城的建筑
        if (App.ProxyMgr.OuterCityProxy.IsBuildNameInOuterCity(name))
        {
            return App.ProxyMgr.OuterCityProxy.GetBuildingByOuterCityIndexAndName(outerCityIndex, name);
        }

        // 免费升级是按照城内最高
        foreach (var b in _bdlist_dict)
        {
            if (b.Value.name == name)
            {
                int level = Convert.ToInt32(b.Value.level);
                if (level > max)
                {
                    max = level;
                    maxBuilding = b.Value;
                }
            }
        }
        return maxBuilding;
    }
    /// <summary>
    /// 筛选符合建筑名的等级最高的一个
    /// </summary>
    /// <returns></returns>
    public Building MaxLevelBuidingByBuildName(string name) {
        Building maxBuilding = null;
        int max = -1;
        foreach (var b in _bdlist_dict) {
            if (b.Value.name == name) {
                int level = Convert.ToInt32(b.Value.level);
                if (level > max) {
                    max = level;
                    maxBuilding = b.Value;
                }
            }
        }
        return maxBuilding;
    }

    public Building GetBuilding(uint slotId)
    {
        // Needs the building list to exist. Returns null for a slot with no entry.
        if (bdlist.ContainsKey(slotId))
        {
            return bdlist[slotId];
        }
        return null;
    }

    public Building GetBuilding(string name)
    {
        // The match ignores case. When several slots share a name, it returns whichever comes
        // first in dictionary order.
        return App.ProxyMgr.CityProxy.GetBuilding(delegate (Building b)
        {
            return String.Compare(b.name, name, StringComparison.OrdinalIgnoreCase) == 0;
        });
    }

    public Building GetBuilding(System.Predicate<Building> bdPredict)
    {
        // Returns null before the list arrives, and also when no building satisfies the predicate.
        // Otherwise the first match in enumeration order wins.
        if (this.bdlist == null)
        {
            return null;
        }
        foreach (Building building in this.bdlist.Values)
        {
            if (bdPredict(building))
            {
                return building;
            }
        }
        return null;
    }

    //通过建筑物名称，得到建筑物列表
    public List<Building> GetBuildingList(string name)
    {
        // Exact, case-sensitive name match. Returns an empty list, never null, when nothing
        // matches or the list is missing.
        List<Building> listBuilding = new List<Building>();
        if (this.bdlist != null)
        {
            foreach (var b in this.bdlist.Values)
            {
                if (b.name == name)
                {
                    listBuilding.Add(b);
                }
            }
        }
        return listBuilding;
    }

    /// <summary>
    /// cityPosition is filled only for outer-city slots. Needs _city to be set and the slot to be
    /// in _bdlist_dict, otherwise the indexer throws. A placeholder slot sends an empty building
    /// id.
    /// </summary>
    public void UpgradeBuilding(uint slot, SocketMgr.SuccessCallback successCallback = null, SocketMgr.FailCallbak failCallback = null)
    {
        RqBuilding rq = RequestVO.Create<RqBuilding>();
        if (OuterCityProxy.IsSlotInOuterCity(slot))
        {
            rq.cityPosition = App.ProxyMgr.OuterCityProxy.SlotIDToCityIndex(slot);
        }
        rq.slot = slot;
        rq.cityId = _city.id;
        rq.buildingId = _bdlist_dict[slot].id;
        App.SocketMgr.SendProto(common.RequestId.H_PUT_UPGRADE_BUILDING, rq.rqData.seqNum, rq, true, successCallback, failCallback);
    }

    /// <summary>
    /// Builds the same request fields as UpgradeBuilding and only sends it under the
    /// instant-upgrade request id.
    /// </summary>
    public void InstanceUpgradeBuilding(uint slot, SocketMgr.SuccessCallback successCallback = null, SocketMgr.FailCallbak failCallback = null)
    {
        RqBuilding rq = RequestVO.Create<RqBuilding>();
        if (OuterCityProxy.IsSlotInOuterCity(slot))
        {
            rq.cityPosition = App.ProxyMgr.OuterCityProxy.SlotIDToCityIndex(slot);
        }
        rq.slot = slot;
        rq.cityId = _city.id;
        rq.buildingId = _bdlist_dict[slot].id;
        App.SocketMgr.SendProto(common.RequestId.H_INSTANCE_UPGRADE_BUILDING, rq.rqData.seqNum, rq, true, successCallback, failCallback);
    }

    /// <summary>
    /// Same request fields again, sent under the free-upgrade request id.
    /// </summary>
    public void FreeInstanceUpgradeBuilding(uint slot, SocketMgr.SuccessCallback successCallback = null, SocketMgr.FailCallbak failCallback = null)
    {
        RqBuilding rq = RequestVO.Create<RqBuilding>();
        if (OuterCityProxy.IsSlotInOuterCity(slot))
        {
            rq.cityPosition = App.ProxyMgr.OuterCityProxy.SlotIDToCityIndex(slot);
        }
        rq.slot = slot;
        rq.cityId = _city.id;
        rq.buildingId = _bdlist_dict[slot].id;
        App.SocketMgr.SendProto(common.RequestId.H_FREE_UPGRADE_BUILDING, rq.rqData.seqNum, rq, true, successCallback, failCallback);
    }

    /// <summary>
    /// Divides the millisecond duration by 1 + build buff, converts it to seconds and rounds up,
    /// with a floor of 1. For example, 90000 with a buff of 0.5 gives 60, and 500 with no buff
    /// gives 0.5, which rounds up to 1.
    /// </summary>
    public int GetNeedTime(int needTime)
    {
        double buffValue = App.ProxyMgr.BuffDataProxy.GetBuff(new string[] { "build" });
        int flyNeedTime = Mathf.Max((int)Math.Ceiling(needTime/(1 + buffValue)/1000.0), 1);
        return flyNeedTime;
    }

    /// <summary>
    /// 有没有新手保护
    /// </summary>
    public bool IsUnderProtection(bool isNewbieProtection)
    {
        // Without the newbie flag, any active shield counts. With the flag, the shield counts only
        // if defenseUntil lies within 5 of createAt + new_player_protection_time. For example,
        // 1000 + 500 expects 1500: 1503 passes and is then compared with server time, while 1600
        // returns false.
        long serverTimeInMs = Convert.ToInt64(App.ProxyMgr.ApplicationProxy.CurrentServerTime);
        if (!isNewbieProtection)
            return serverTimeInMs < city.defenseUntil;

        long newPlayerProtectionTime = long.Parse(GDSKit.parameter.GetInstance("new_player_protection_time").parameter_value);
        long defenseUntilServerTimeMs = newPlayerProtectionTime + App.ProxyMgr.PlayerProxy.player.createAt;
        int tolerance = 5; // 误差值不超过5s
        if (city.defenseUntil >= (defenseUntilServerTimeMs - tolerance) && city.defenseUntil <= (defenseUntilServerTimeMs + tolerance))
            return serverTimeInMs < city.defenseUntil;
        return false;
    }

    /// <summary>
    /// 给定资源类型，得到市政厅中此类资源的大概值
    /// </summary>
    /// <param name="t"></param>
    /// <returns></returns>
    public ulong GetResource(ResType t)
    {
        // Returns the stored city amount, which is not extrapolated with production. NONE or any
        // other value throws.
        switch (t)
        {
            case ResType.SILVER:
                return _city.silver;
            case ResType.WOOD:
                return _city.wood;
            case ResType.FOOD:
                return _city.food;
            default:
                throw new System.Exception();
        }
    }

    public ulong GetResourceULong(ResType t)
    {
        // Uses the same mapping and the same throw for NONE as GetResource.
        switch (t)
        {
            case ResType.SILVER:
                return _city.silver;
            case ResType.WOOD:
                return _city.wood;
            case ResType.FOOD:
                return _city.food;
            default:
                throw new System.Exception();
        }
    }

    /// <summary>
    /// 以[已经建造的storehouse的等级]为依据，得到某种类型的资源的容量
    /// </summary>
    /// <param name="t"></param>
    /// <returns></returns>
    public ulong GetResourceCapacity(ResType t)
    {
        // Adds the own_*limit of every storehouse slot, then applies (base + additive) * (1 +
        // proportional) and rounds up. For example, storehouses giving 1000 and 2000, an additive
        // of 500 and 0.1 proportional give 3500 * 1.1 = 3850. NONE throws only if a storehouse
        // exists.
        int base_capacity = 0;
        foreach (var item in _bdlist_dict)
        {
            if (item.Value.level < 0)
            {
                continue;
            }
            //开始计算
            if ("storehouse" == item.Value.name)
            {
                // A level-0 storehouse, including an unbuilt placeholder, is looked up as config
                // row -1 instead of 0, so that row's limits are still added.
                int buildingLv = item.Value.level == 0 ? -1 : (int)item.Value.level;
                var bds = GDSKit.building_storehouse.GetInstance(buildingLv);
                switch (t)
                {
                    case ResType.SILVER:
                        base_capacity += bds.own_silverlimit;
                        break;
                    case ResType.WOOD:
                        base_capacity += bds.own_woodlimit;
                        break;
                    case ResType.FOOD:
                        base_capacity += bds.own_foodlimit;
                        break;
                    default:
                        throw new System.Exception();
                }
            }
        }
        int additiveBuff = App.ProxyMgr.BuffDataProxy.GetResourceCapacityAdditiveBuff(t);
        double propBuff = App.ProxyMgr.BuffDataProxy.GetResourceCapacityBuff(t);
        return (ulong)Math.Ceiling((base_capacity + additiveBuff) * (1 + propBuff));
    }

    /// <summary>
    /// 以[已经建造的storehouse的等级]为依据，得到某种类型的资源的保护资源上限
    /// </summary>
    /// <param name="resType"></param>
    /// <returns></returns>
    public ulong GetResourceProtectLimit(ResType resType)
    {
        // Same storehouse summing and buff formula as GetResourceCapacity, but over the
        // protect_*limit columns.
        int baseProtectLimit = 0;

        foreach (var item in _bdlist_dict)
        {
            if (item.Value.level < 0)
            {
                continue;
            }

            if ("storehouse" == item.Value.name)
            {
                int buildingLv = item.Value.level == 0 ? -1 : (int)item.Value.level;
                var bds = GDSKit.building_storehouse.GetInstance(buildingLv);
                switch (resType)
                {
                    case ResType.SILVER:
                        baseProtectLimit += bds.protect_silverlimit;
                        break;
                    case ResType.WOOD:
                        baseProtectLimit += bds.protect_woodlimit;
                        break;
                    case ResType.FOOD:
                        baseProtectLimit += bds.protect_foodlimit;
                        break;
                    default:
                        throw new System.Exception();
                }
            }
           
        }
        int additiveBuff = App.ProxyMgr.BuffDataProxy.GetResourceProtectAdditiveBuff(resType);
        double propBuff = App.ProxyMgr.BuffDataProxy.GetResourceProtectBuff(resType);

        var abc = (ulong)Math.Ceiling((baseProtectLimit + additiveBuff) * (1 + propBuff));
        return abc;
    }

    public static bool IsResearchCenter(Building b)
    {
        return b.name == "researchcenter";
    }

    public static bool IsMassCenter(Building b)
    {
        return b.name == "mass_center";
    }

    public static bool IsGacha(Building b) {
        return b.name == "gacha";
    }

    public static bool IsOnlineGift(Building b) {
        return b.name == "online_gift";
    }

    /// <summary>
    /// True for both main-city and outer-city resource buildings.
    /// </summary>
    public static bool IsResBuilding(Building b)
    {
        return ResType.NONE != GetResType(b);
    }

    /// <summary>
    /// Tries the main-city names first and falls back to the outer ones. For example, "farm" gives
    /// FOOD directly, "secondary_farm" gives FOOD through the outer mapping, and anything else
    /// gives NONE.
    /// </summary>
    public static ResType GetResType(Building b)
    {
        ResType result = GetResTypeMainCity(b);
        ResType result1 = GetResTypeOuterCity(b);
        return result == ResType.NONE ? result1 : result;
    }

    public static bool CheckCityFilterType(Building building, CityFilterType type)
    {
        // All returns before OuterCityProxy is consulted. Outer is taken to mean any slot that is
        // not in the main city.
        if (type == CityFilterType.All)
        {
            return true;
        }
        var bl = App.ProxyMgr.OuterCityProxy.IsSlotInMainCity(building.slot);
        if (type == CityFilterType.Main)
        {
            return bl;
        }
        return !bl;
    }

    public static ResType GetResTypeMainCity(Building b)
    {
        switch (b.name)
        {
            case "farm":
            {
                return ResType.FOOD;
            }
            case "home":
            {
                return ResType.SILVER;
            }
            case "loggingcamp":
            {
                return ResType.WOOD;
            }
        }
        return ResType.NONE;
    }

    public static ResType GetResTypeOuterCity(Building b)
    {
        switch (b.name)
        {
            case "secondary_farm":
                {
                    return ResType.FOOD;
                }
            case "secondary_home":
                {
                    return ResType.SILVER;
                }
            case "secondary_loggingcamp":
                {
                    return ResType.WOOD;
                }
        }
        return ResType.NONE;
    }

    /// <summary>
    /// NONE, or any value not listed, falls through and keeps the RES_FOOD default.
    /// </summary>
    public static ResourceType ClientResTypeToServerResType(ResType type)
    {
        ResourceType rt = ResourceType.RES_FOOD;
        switch (type)
        {
            case ResType.FOOD:
                rt = ResourceType.RES_FOOD;
                break;
            case ResType.SILVER:
                rt = ResourceType.RES_SILVER;
                break;
            case ResType.WOOD:
                rt = ResourceType.RES_WOOD;
                break;
            default:
                break;
        }
        return rt;
    }

    //根据时间计算单位数量
    private int CalculateResNumber(long serverTime, long lastUpdate, float rate)
    {
        // Multiplies the elapsed time by the rate and floors it, clamping to 0 when lastUpdate is
        // ahead of serverTime. For example, an elapsed 125 at 0.5 gives 62.
        return Math.Max(0, (int)Math.Floor((serverTime - lastUpdate) * rate));
    }

    //根据建筑物和建筑物等级，得到该建筑物产生的资源数量/秒
    private float GetResRate(Building b, bool addBuff = true)
    {
        // Buildings at level 0 produce nothing. The hourly rate comes from the farm, home or
        // loggingcamp table by level, and outer-city buildings use these same tables through
        // GetResType. The rate is multiplied by 1 + produce buff unless addBuff is false, then
        // divided by 3600. For example, 7200 with a 0.25 buff gives 2.5. A non-resource building
        // throws.
        int level = (int)b.level;
        if (level <= 0)
        {
            return 0f;
        }

        float timesPerHour = 0f; //该建筑每小时产生的资源数量
        double percentage = 0; // 资源产出buff百分比

        switch (GetResType(b))
        {
            case ResType.FOOD:
                timesPerHour = GDSKit.building_farm.GetInstance(level).food_rate;
                percentage = App.ProxyMgr.BuffDataProxy.GetResourceProduceBuff(ResType.FOOD);
                break;
            case ResType.SILVER:
                timesPerHour = GDSKit.building_home.GetInstance(level).silver_rate;
                percentage = App.ProxyMgr.BuffDataProxy.GetResourceProduceBuff(ResType.SILVER);
                break;
            case ResType.WOOD:
                timesPerHour = GDSKit.building_loggingcamp.GetInstance(level).wood_rate;
                percentage = App.ProxyMgr.BuffDataProxy.GetResourceProduceBuff(ResType.WOOD);
                break;
            default:
                throw new System.Exception();
        }
        double buffMultiplier = addBuff ? (1 + percentage) : 1;
        return (float)(timesPerHour * buffMultiplier / 3600);     //按秒计算
    }

    public int GetCollectCapacity(uint slot)
    {
        // The slot must exist in _bdlist_dict. Level 0 returns 0, and non-resource buildings fall
        // to the default branch and return 0.
        Building b = _bdlist_dict[slot];
        int level = (int)b.level;
        if (level <= 0)
        {
            return 0;
        }
        ResType resType = GetResType(b);
        int additiveBuff = App.ProxyMgr.BuffDataProxy.GetResourceCollectCapAdditiveBuff(resType);
        double propBuff = App.ProxyMgr.BuffDataProxy.GetResourceCollectCapBuff(resType);
        switch (resType)
        {
            case ResType.FOOD:
                {
                    int baseCapacity = GDSKit.building_farm.GetInstance(level).food_collectlimit;
                    // Works as (base + additive) * (1 + proportional), rounded up. For example, a
                    // limit of 10000 with no additive and 0.2 proportional gives 12000.
                    return (int)Math.Ceiling((baseCapacity + additiveBuff) * (1 + propBuff));
                }
            case ResType.SILVER:
                {
                    int baseCapacity = GDSKit.building_home.GetInstance(level).silver_collectlimit;
                    return (int)Math.Ceiling((baseCapacity + additiveBuff) * (1 + propBuff));

                }
            case ResType.WOOD:
                {
                    int baseCapacity = GDSKit.building_loggingcamp.GetInstance(level).wood_collectlimit;
                    return (int)Math.Ceiling((baseCapacity + additiveBuff) * (1 + propBuff));
                }
            default:
                return 0;
        }
    }

    //得到1个[某种资源建筑物<a>]可以收取的资源数量
    public int GetResCollectable(uint slot)
    {
        // Adds the stored value to the production since lastUpdatedAt and caps the total at the
        // collect capacity. For example, a value of 300 plus 0.5 * 400 = 200 gives 500, which a
        // capacity of 450 cuts to 450. Level 0, non-resource buildings and slots without a stock
        // record give 0. The slot must be in _bdlist_dict, because a miss leaves building null.
        Building building = null;
        ResBuilding resbld = null;
        _bdlist_dict.TryGetValue(slot, out building);
        if (building.level <= 0 || !IsResBuilding(building))
        {
            return 0; //如果是不是：资源类别的建筑：则返回0
        }
        resBldDict.TryGetValue(slot, out resbld);
        if (resbld == null)
        {
            return 0;
        }
        long serverTime = (long) App.ProxyMgr.ApplicationProxy.CurrentServerTime; //当前服务器时间
        int deltaRes = CalculateResNumber(serverTime, resbld.lastUpdatedAt, GetResRate(building));

        ulong totRes = resbld.value + (ulong)deltaRes;      //该建筑的资源=数据库-已记录资源量+当前时间-上次记录时间）
        ulong capacity = (ulong)GetCollectCapacity(slot);

        return totRes >= capacity ? (int)capacity : (int)totRes;            //返回game中的存储量和容量中的较小值
    }

    //得到3种不同类型的资源总和
    public int GetResCollectableOfType(ResType t)
    {
        // Adds the collectable amount of every slot of this type, main and outer city alike.
        int totRes = 0;
        foreach(var kv in _bdlist_dict)
        {
            var res_type = GetResType(kv.Value);
            if(res_type == t)
            {
                totRes += GetResCollectable(kv.Key);
            }
        }
        return totRes;
    }

    public int GetResCollectCapacityOfType(ResType t)
    {
        // Adds the collect capacity of every slot of this type, main and outer city alike.
        int totCapacity = 0;
        foreach (var kv in _bdlist_dict)
        {
            var res_type = GetResType(kv.Value);
            if (res_type == t)
            {
                totCapacity += GetCollectCapacity(kv.Key);
            }
        }
        return totCapacity;
    }

    public float GetProductRateOfType(ResType resType, CityFilterType cityFilterType = CityFilterType.All, bool addBuff = true)
    {
        // Adds the per-second rates of the matching slots. With addBuff false it gives the
        // unbuffed base that the instant-build cost uses.
        float totRate = 0f;
        foreach (var kv in _bdlist_dict)
        {
            var res_type = GetResType(kv.Value);
            if (res_type == resType && CheckCityFilterType(kv.Value, cityFilterType))
            {
                totRate += GetResRate(kv.Value, addBuff);
            }
        }
        return totRate;
    }
    
    public void CollectRes(ResourceType resType, SocketMgr.SuccessCallback sc)
    {
        // The request carries only the city id and the server resource type. Callers convert from
        // ResType with ClientResTypeToServerResType.
        RqGatherResByType rq = RequestVO.Create<RqGatherResByType>();
        rq.cityId = this._city.id;
        rq.type = resType;
        App.SocketMgr.SendProto(common.RequestId.H_GATHER_RES_BY_TYPE, rq.rqData.seqNum, rq, false, sc);
    }

    /// <summary>
    /// 计算额外产出资源的buff
    /// </summary>
    /// <param name="resType"></param>
    /// <returns></returns>
    public float GetOuterCityResAdditive(ResType resType)
    {
        // Adds the per-rate values of every built secondary_productionstatue. The config is in
        // 1/10000 units, so two statues of 500 and 700 give 1200 / 10000 = 0.12. NONE adds nothing
        // and gives 0.
        float totalResAdditive = 0; // in 1/10000 as unit
        foreach (var kv in _bdlist_dict)
        {
            Building building = kv.Value;
            if (building.name == "secondary_productionstatue" && building.level > 0)
            {
                var config = GDSKit.building_secondary_productionstatue.GetInstance((int)building.level);
                switch (resType)
                {
                    case ResType.SILVER:
                        {
                            totalResAdditive += config.silver_per_rate;
                            break;
                        }
                    case ResType.FOOD:
                        {
                            totalResAdditive += config.food_per_rate;
                            break;
                        }
                    case ResType.WOOD:
                        {
                            totalResAdditive += config.wood_per_rate;
                            break;
                        }
                }
            }
        }
        return totalResAdditive / 10000f;
    }

    #region formular for instant building
    /// <summary>
    /// Floor on hourly production used as the divisor in the instant-build cost, which keeps the
    /// cost finite when production is low or zero.
    /// </summary>
    public int MIN_RESOURCE_PRODUCT_RATE = 130000;
    public double DiscountFactor(int orgGold)
    {
        // Falls from 1 toward a floor of 0.5. For example, 0 gives 1, 25000 gives about 0.667, and
        // 50000 or more gives 0.5.
        return Math.Max(0.5, 50000.0 / (50000 + orgGold));
    }


    public int GetInstantBuildRubyByProductRate(float timeNeeded, double timeBuff, float foodNeeded, float woodNeeded, float silverNeeded)
    {

        // Uses unbuffed main-city production per hour, raised to the minimum when lower.
        double foods = App.ProxyMgr.CityProxy.GetProductRateOfType(CityProxy.ResType.FOOD, CityFilterType.Main, false) * 3600;
        if (foods < App.ProxyMgr.CityProxy.MIN_RESOURCE_PRODUCT_RATE)
        {
            foods = App.ProxyMgr.CityProxy.MIN_RESOURCE_PRODUCT_RATE;
        }

        double wood = App.ProxyMgr.CityProxy.GetProductRateOfType(CityProxy.ResType.WOOD, CityFilterType.Main, false) * 3600;
        if (wood < App.ProxyMgr.CityProxy.MIN_RESOURCE_PRODUCT_RATE)
        {
            wood = App.ProxyMgr.CityProxy.MIN_RESOURCE_PRODUCT_RATE;
        }
        double silver = App.ProxyMgr.CityProxy.GetProductRateOfType(CityProxy.ResType.SILVER, CityFilterType.Main, false) * 3600;
        if (silver < App.ProxyMgr.CityProxy.MIN_RESOURCE_PRODUCT_RATE)
        {
            silver = App.ProxyMgr.CityProxy.MIN_RESOURCE_PRODUCT_RATE;
        }
        double cost = 60;
        // Charges 60 per hour of buff-reduced time and 60 per hour of production for each
        // resource, then applies the discount. For example, 7200 time with no buff gives 120, and
        // 260000 food at 130000 per hour gives 120. The total of 240 times 50000/50240 is about
        // 238.85, which rounds up to 239.
        int timeCostGold =(int) Math.Ceiling(timeNeeded / (1 + timeBuff) * cost / 3600);
        int resourceCostGold = (int)Math.Ceiling(foodNeeded * cost / foods +
                                                 woodNeeded * cost / wood +
                                                 silverNeeded * cost / silver);
        int orgGold = timeCostGold + resourceCostGold;
        return (int)Math.Ceiling(orgGold * DiscountFactor(orgGold));
    }
    public int GetInstantBuildRuby(string buildingName, int nextLv) {
        // Reads the config row for the target level. need_time is divided by 1000 before it
        // becomes the time argument, and the current build buff is applied.
        GDSKit.city_building cb = GDSKit.city_building.GetInstance(buildingName, nextLv);
        return GetInstantBuildRubyByProductRate(cb.need_time / 1000,
            App.ProxyMgr.BuffDataProxy.GetBuff(new string[] { "build" }),
            cb.need_food, cb.need_wood, cb.need_silver);
    }
    #endregion


    /// <summary>
    /// 集结点
    /// </summary>
    /// <param name="b"></param>
    /// <returns></returns>
    public static bool IsRallypoint(Building b)
    {
        return b.name == "rallypoint";
    }

    public static bool IsReinforce(Building b)
    {
        return b.name == "reinforce";
    }

    public GDSKit.building_rallypoint getMarketGDSInfo(int level = 0)
    {
        // A level of 0 means the current rally point level, found case-insensitively by name. Any
        // other value is used as given.
        if (level == 0)       //默认是没有设置级别，如果为0，就设置为当前级别，否则就判定为市场将要达到的级别
        {
            level = (int)GetBuilding(BuildingType.RallyPoint.ToString()).level;
        }

        var bd = GDSKit.building_rallypoint.GetInstance(level); // CSV索引为1-25

        return bd;
    }

    private void getTransportTimeDone(List<Coord> coords, long slowDownCoordCount, string key)
    {
        // coords must hold at least one point: the first is the start and the last the
        // destination. A temporary team with speed 50 estimates a resource-gathering transport
        // march, and the formatted time is posted as AllianceTransportTimeEnd.
        int teamCoordCount = coords.Count;
        MarchTeam team = new MarchTeam();
        team.speed = 50;
        Coord coordFrom = coords[0];
        Coord coordTo = coords[coords.Count - 1];
        string time = App.ProxyMgr.MarchTeamProxy.GetMarchTime(teamCoordCount, slowDownCoordCount, team, proto_structs.MarchType.TRANSPORT_MARCH, proto_structs.MarchSubType.RES_GATHER_MARCH, coordFrom.x, coordFrom.y, coordTo.x, coordTo.y);
        App.EventMgr.Post(EventId.AllianceTransportTimeEnd, time);
    }

    public void getTransportTime(Coord dest)
    {
        // Pathfinding starts from the city's coordinate. The result arrives later through
        // getTransportTimeDone and its event, not as a return value.
        App.ProxyMgr.MapProxy.StartCalcNewPath(VOExtension.Coord(city), dest, getTransportTimeDone);
    }

    public bool IsAllianceBuildingActived
    {
        get
        {
            // Depends only on whether the player has joined an alliance, not on any building
            // state.
            return App.ProxyMgr.PlayerProxy.player.alreadyJoinedAlliance;
        }
    }

    public bool CheckMassDisplayLevel(uint sentryLevel, CityProxy.MassDisplayOption displayOption)
    {
        // Sentry level 0 shows nothing. Otherwise an option is shown when its value is at most the
        // sentry's mass_warning_level. For example, level 3 allows options 1 through 3.
        if (sentryLevel > 0)
        {
            GDSKit.building_sentry warningLevelInfo = GDSKit.building_sentry.GetInstance((int)sentryLevel);
            return displayOption <= (CityProxy.MassDisplayOption)warningLevelInfo.mass_warning_level;
        }
        return false;
    }

    /// <summary>
    /// 能否升级
    /// </summary>
    /// <param name="slot"></param>
    /// <returns></returns>
    public bool IsBuildingUpgradable(uint slot)
    {
        // Checks run in order. The building must exist and its feature be available. The job count
        // must stay under the limit. The slot must not already be upgrading. The lock status must
        // be UNLOCKED. The level must be below 25. Finally RequirementProxy must accept level + 1.
        // The first failing check returns false.
        Building b=GetBuilding(slot);
        if (b != null)
        {
            if (AppEnv.BuildingFunctionNotAviYet(b.name)) {
                return false;
            }
            JobVO.JobType jobType = OuterCityProxy.GetSlotJobType(slot);
            Dictionary<string,JobVO>.Enumerator jobVOEn= App.ProxyMgr.JobProxy.Jobs.GetEnumerator();
            int maxJobCotLimit = App.ProxyMgr.JobProxy.BuildingMaxJobCount;
            int curJobCo = 0;
            while (jobVOEn.MoveNext())
            {
                KeyValuePair<string, JobVO> keyValue = jobVOEn.Current;
                // Main and satellite-city building jobs both count, so an outer-city job uses the
                // same queue limit.
                if (keyValue.Value.Type == JobVO.JobType.Building || keyValue.Value.Type == JobVO.JobType.SatelliteCityBuilding)
                {
                    curJobCo++;
                }
            }
            //已经有一个任务，返回false
            if (curJobCo>= maxJobCotLimit)
            {
                return false;
            }
            //建筑物正在升级，返回False
            if (IsInBuilding(slot))
            {
                return false;
            }
            //建筑物正在处于锁定状态，返回false
            var buildingLockStatus = App.ProxyMgr.CityProxy.GetBuildingStatus(slot);
            if (buildingLockStatus == BuildingLockStatus.LOCKED || buildingLockStatus == BuildingLockStatus.WAITUNLOCK)
            {
                return false;
            }
            //要升级的建筑等级达到最高级25以上，或是限时建筑，不可升级
            if (b.level < 25)
            {
                RequirementProxy.CheckResult  reqCheck=App.ProxyMgr.RequirementProxy.CheckBuildingReq(b.name, (int)b.level + 1, b.slot);
                return reqCheck.isOk;
            }
        }
        return false;
    }

    public int GetBuildingNeedTime(GDSKit.city_building gds)
    {
        double buffValue = App.ProxyMgr.BuffDataProxy.GetBuff(new string[] { "build" });
        // Uses the same formula as GetNeedTime, applied to the config row's need_time.
        int flyNeedTime = Mathf.Max((int)Math.Ceiling(gds.need_time/(1+ buffValue)/1000.0), 1);
        return flyNeedTime;
    }

    /// <summary>
    /// 城市状态
    /// </summary>
    /// <returns></returns>
    public CityStatusType GetCityStatus()
    {
        return _city.cityStatus;
    }

    public int GetCityNowDefense() {
        int fortressLv = (int)GetFortressLevel();
        // Scales the stored values by 10000 for the float helper, and GetCityDenfense rounds the
        // result back up.
        return GetCityDenfense(fortressLv, _city.curCityDefenceVal, _city.maxCityDefenceVal, _city.recoverAt, _city.cityStatus);
    }

    public int GetCityMaxDefense()
    {
        return (int)_city.maxCityDefenceVal;
    }

    public static int GetCityDenfense(int fortressLv, long curVal, long maxVal, long recoverAt, CityStatusType status) {
        // Works in 10000x units and rounds up on the way back, so a partial point of recovered
        // defense already shows as a full point.
        float curVal10K = curVal * 10000f;
        float maxVal10K = maxVal * 10000f;
        float val = GetCityDenfense10K(fortressLv, curVal10K, maxVal10K, recoverAt, status);
        return Mathf.CeilToInt(val / 10000f);
    }

    public static float GetCityDenfense10K(int fortressLv, float curVal10K, float maxVal10K, long recoverAt, CityStatusType status) {
        // A full city returns the maximum. A city that is not recovering returns the stored value
        // unchanged. Otherwise the elapsed time since recoverAt is spent across the recovery
        // stages.
        if (curVal10K >= maxVal10K) {
            return maxVal10K;
        }

        //城市已经修复好
        if (status != proto_structs.CityStatusType.CITYSTATUS_RECOVERING) {
            return curVal10K;
        }


        GDSKit.city_defense_repair defRepairConf = GDSKit.city_defense_repair.GetInstance(fortressLv);
        float val = (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime - recoverAt;
        // The ratio is taken once from the starting value. A city that begins at 40% or below
        // therefore also passes the 70% stage after being moved up to the 40% mark.
        float perFird = curVal10K / maxVal10K;
        if (perFird <= 0.4f) {
            float recoverPerSec = GetDefenseRecoverSec10K(defRepairConf, 0.4f);
            // Each stage returns a partial value if the remaining time cannot reach the stage's
            // threshold. Otherwise it spends the needed time and moves up to the threshold. For
            // example, with max 1000, current 200, stage rates 1 and 0.5 and an elapsed 300: 200
            // is spent reaching 400, and the remaining 100 adds 50, giving 450.
            if ((maxVal10K * 0.4f - curVal10K) / recoverPerSec > val) {
                return curVal10K + val * recoverPerSec;
            }
            val = val - (maxVal10K * 0.4f - curVal10K) / recoverPerSec;
            curVal10K = maxVal10K * 0.4f;
        }

        if (perFird <= 0.7f) {
            float recoverPerSec = GetDefenseRecoverSec10K(defRepairConf, 0.7f);
            if ((maxVal10K * 0.7f - curVal10K) / recoverPerSec > val) {
                return curVal10K + val * recoverPerSec;
            }
            val = val - (maxVal10K * 0.7f - curVal10K) / recoverPerSec;
            curVal10K = maxVal10K * 0.7f;
        }

        // The last stage runs from 70% to full at the step_one rate, selected by passing 0.8.
        float recoverPerSec2 = GetDefenseRecoverSec10K(defRepairConf, 0.8f);
        if ((maxVal10K - curVal10K) / recoverPerSec2 > val) {
            return curVal10K + val * recoverPerSec2;
        }
        return maxVal10K;

    }

    public static float GetDefenseRecoverSec10K(GDSKit.city_defense_repair cfg, float value) {
        // A value above 0.7 selects step_one, above 0.4 selects step_two, and anything else
        // selects step_three. The hourly rate is scaled by 10000 and divided by 3600. Callers pass
        // 0.4, 0.7 and 0.8 to pick the stages.
        if (value > 0.7f) {
            return cfg.level_step_one_recovery * 10000f / 3600f;
        }
        else if (value > 0.4f) {
            return cfg.level_step_two_recovery * 10000f / 3600f;
        }
        return cfg.level_step_three_recovery * 10000f / 3600f;
    }

    /// <summary>
    /// Adds the time of each remaining stage from the stored value up to the maximum. When
    /// recovering, it subtracts the time elapsed since recoverAt, clamps at 0 and rounds up. For
    /// example, current 200 of 1000 at rates 1, 0.5 and 0.1 gives 200 + 600 + 3000 = 3800, and an
    /// elapsed 300 leaves 3500.
    /// </summary>
    public int GetDefenseRecoverNeedTime() {
        int fortressLv = (int)GetFortressLevel();
        var config = GDSKit.city_defense_repair.GetInstance(fortressLv);
        float curVal10K = _city.curCityDefenceVal * 10000f;
        float maxVal10K = _city.maxCityDefenceVal * 10000f;
        float per = curVal10K / maxVal10K;
        float result = 0f;
        if (per <= 0.4f) {
            result += (maxVal10K * 0.4f - curVal10K) / GetDefenseRecoverSec10K(config, 0.4f);
            curVal10K = maxVal10K * 0.4f;
        }

        if (per <= 0.7f) {
            result += (maxVal10K * 0.7f - curVal10K) / GetDefenseRecoverSec10K(config, 0.7f);
            curVal10K = maxVal10K * 0.7f;
        }

        result += (maxVal10K - curVal10K) / GetDefenseRecoverSec10K(config, 0.8f);
        if (_city.cityStatus == CityStatusType.CITYSTATUS_RECOVERING) {
            result -= (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime - (int)_city.recoverAt;
        }

        if (result <= 0) {
            result = 0;
        }
        return Mathf.CeilToInt(result);
    }

    public bool IsCityDemaged()
    {
        // The FTE environment never counts as damaged. Otherwise the city is damaged while its
        // recovered defense is below the maximum.
        if (AppEnv.IsFTE || GetCityNowDefense() >= GetCityMaxDefense())
        {
            return false;
        }
        else
        {
            return true;
        } 
    }

    public float GetCityDefensePercentage() {
        int fortressLv = (int)GetFortressLevel();
        float nowV = GetCityDenfense10K(fortressLv, _city.curCityDefenceVal * 10000f, _city.maxCityDefenceVal * 10000f, _city.recoverAt, _city.cityStatus);
        float maxV = _city.maxCityDefenceVal * 10000f;
        // Uses the unrounded 10000x value, so the ratio is clamped to the range 0 to 1 without
        // integer rounding.
        return Mathf.Clamp01(nowV / maxV);
    }

    public int GetCityDefenseItemNeedCount(ItemVO itemVO) {
        int curV = App.ProxyMgr.CityProxy.GetCityNowDefense();
        int maxV = App.ProxyMgr.CityProxy.GetCityMaxDefense();
        if (curV >= maxV) {
            return 0;
        }
        // parameter_1 is the defense one item restores. The missing amount is divided by it and
        // rounded up, then clamped to between 1 and the owned count. For example, 250 missing at
        // 100 each gives 3, and owning only 2 gives 2.
        int cfg_v = itemVO.item.parameter_1;
        int needCount = Mathf.CeilToInt((float)(maxV - curV) / (float)cfg_v);
        needCount = Mathf.Clamp(needCount, 1, itemVO.ownCnt);
        return needCount;
    }

    private void InitCastleSkinDic()
    {
        all_castle_skin_dic_ = new Dictionary<int, SkinItemVO>();

        // Find is used only to visit every skin row: the predicate always returns false. For each
        // skin, the first CASTLE_SKIN item whose parameter_1 equals the skin id is used, with a
        // shop row attached when one exists under the item name. A last_time of 0 marks the skin
        // permanent. Add throws on a repeated skin_id.
        GDSKit.skin.Find(delegate (GDSKit.skin skin)
        {
            List<GDSKit.item> items = GDSKit.item.Find(delegate (GDSKit.item item)
            {
                return item.item_type == (int)(ItemType.CASTLE_SKIN) && item.parameter_1 == skin.skin_id;
            });
            if (items != null && items.Count > 0)
            {
                GDSKit.shop shop = null;
                if (GDSKit.shop.HasInstance(items[0].item_name))
                {
                    shop = GDSKit.shop.GetInstance(items[0].item_name);
                }
                SkinItemVO item = new SkinItemVO
                {
                    skin = skin,
                    item = items[0],
                    shop = shop,
                    type = skin.last_time == 0 ? CastleSkinType.Permanent : CastleSkinType.Temporary,
                };
                all_castle_skin_dic_.Add(skin.skin_id, item);
            }
            return false;
        });
    }

    private void UpdateCastleSkinDic(List<CastleSkin> castleSkinList)
    {
        // Clears the owned list before the empty check, so an empty reply leaves no owned skins.
        // The SkinItemVO objects are the shared dictionary entries, and setting proto changes them
        // in place. Ids with no config entry are skipped.
        current_castle_skin_list_.Clear();
        if (castleSkinList == null || castleSkinList.Count == 0)
        {
            return;
        }
        for (int i = 0; i < castleSkinList.Count; ++i)
        {
            int skinId = (int)(castleSkinList[i].skinId);
            if (all_castle_skin_dic_.ContainsKey(skinId))
            {
                SkinItemVO skinItem = all_castle_skin_dic_[skinId];
                skinItem.proto = castleSkinList[i];
                current_castle_skin_list_.Add(skinItem);
            }
        }
    }

    public void RqChangeCastleSkin(int skinId, SocketMgr.SuccessCallback scb)
    {
        RqChangeCastleSkin rq = RequestVO.Create<RqChangeCastleSkin>();
        // Reads the city id through CityProxy, so the city must be received. Only the callback
        // reports the outcome here.
        rq.cid = App.ProxyMgr.CityProxy.city.id;
        rq.skinId = skinId;
        App.SocketMgr.SendProto(common.RequestId.H_CHANGE_CASTLE_SKIN, rq.rqData.seqNum, rq, true, scb);
    }

    public Dictionary<string, List<SkinItemVO>> GetSkinItemGroupByIcon()
    {
        // Groups every configured skin, owned or not, under its skin_icon. Icons shared by several
        // skins end up in one list.
        Dictionary<string, List<SkinItemVO>> group = new Dictionary<string, List<SkinItemVO>>();
        foreach (KeyValuePair<int, SkinItemVO> kv in all_castle_skin_dic_)
        {
            if (group.ContainsKey(kv.Value.skin.skin_icon))
            {
                group[kv.Value.skin.skin_icon].Add(kv.Value);
            }
            else
            {
                List<SkinItemVO> skinItems = new List<SkinItemVO>();
                skinItems.Add(kv.Value);
                group.Add(kv.Value.skin.skin_icon, skinItems);
            }
        }
        return group;
    }

    public bool IsOwnCastleSkin(int skinId)
    {
        // Checks ownership by proto skinId in the owned list. Skins removed by the HeartBeat
        // expiry no longer count.
        return current_castle_skin_list_.Find(s => { return s.proto.skinId == skinId; }) == null ? false : true;
    }

    public bool IsCastleSkinInEffect(SkinItemVO skinItem)
    {
        // A chosen skin is matched by its proto id. With none chosen, the default skin from
        // GetNormalOrCampLeaderSkin is the one in effect. That is skin id -1 for ordinary players.
        if (current_castle_skin_ != null && current_castle_skin_.proto != null && skinItem.skin.skin_id == current_castle_skin_.proto.skinId)
        {
            return true;
        }
        else if (current_castle_skin_ == null && skinItem.skin.skin_id == GetNormalOrCampLeaderSkin().skin.skin_id)
        {
            return true;
        }
        return false;
    }

    // 得到基础城堡  (无陈列系统时返回基础城堡皮肤，有陈列系统时返回阵营领导人皮肤-需测试后确定)
    public SkinItemVO GetNormalOrCampLeaderSkin()
    {
        // Builds a new VO on every call. An ordinary player gets skin id -1 and an icon built from
        // the fortress display level; for example, display level 3 gives "tex_map_castle_lv3_w".
        // Any other camp position uses the fortress model from its camp_leadership row.
        SkinItemVO skinItem;
        CampPosition pos = App.ProxyMgr.PlayerProxy.player.campPosition;
        if (pos == CampPosition.POSITION_MASSES)
        {
            uint fortressLv = App.ProxyMgr.CityProxy.GetBuilding(BuildingType.Fortress.ToString()).level;
            uint skin_level = (uint)BuildingUtils.BuildingLevel2DispLevel("fortress", fortressLv);
            skinItem = new SkinItemVO
            {
                skin = new GDSKit.skin
                {
                    skin_id = -1,
                    skin_icon = string.Format("{0}{1}{2}", "tex_map_castle_lv", skin_level, "_w"),
                    skin_buff_id = null,
                },
                type = CastleSkinType.Normal,
            };
        }
        else
        {
            GDSKit.camp_leadership campLeaderShip = GDSKit.camp_leadership.GetInstance((int)pos);
            skinItem = new SkinItemVO
            {
                skin = GDSKit.skin.GetInstance(campLeaderShip.camp_fortressmodel),
                type = CastleSkinType.CampLeader,
            };
        }
        return skinItem;
    }

    public void OnEvent(EventId eventId, object param)
    {
        switch (eventId)
        {
            case EventId.HeartBeat:
                {
                            // Nothing to do when no skins are owned.
                            if (this.current_castle_skin_list_ == null || this.current_castle_skin_list_.Count == 0)
                            {
                                return;
                            }

                            long serverTime = Convert.ToInt64(App.ProxyMgr.ApplicationProxy.CurrentServerTime);
                            bool changed = false;
                            // Iterates backwards so that RemoveAt does not skip the element that
                            // follows a removed one.
                            for (int i = this.current_castle_skin_list_.Count - 1; i >= 0; --i)
                            {
                                SkinItemVO skinItem = this.current_castle_skin_list_[i];
                                // A timed skin whose EndTime has passed is removed. If it was the
                                // chosen skin, the choice is cleared, its id is posted as
                                // CastleSkinChanged and the expiry is reported to the server.
                                if (skinItem.type != CastleSkinType.Permanent && skinItem.proto.EndTime <= serverTime)
                                {
                                    if (this.current_castle_skin_ == skinItem)
                                    {
                                        int skinId = current_castle_skin_.skin.skin_id;
                                        this.current_castle_skin_ = null;
                                        App.EventMgr.Post(EventId.CastleSkinChanged, skinId);
                                        // rq expire
                                        RqCastleSkinExpire();
                                    }
                                    this.current_castle_skin_list_.RemoveAt(i);
                                    changed = true;
                                }
                            }
                            // CastleSkinListChanged is posted once per heartbeat, however many
                            // skins expired.
                            if (changed)
                            {
                                App.EventMgr.Post(EventId.CastleSkinListChanged);
                            }
                }
                break;
            default:
                break;
        }
    }

    public void RqCastleSkinExpire()
    {
        // Sends a sundry option of type 0 with no exInfo.
        RqSundryOption(0);
    }

    public void RqExileDebuffExpire()
    {
        // Also sends a sundry option of type 0 with no exInfo.
        RqSundryOption(0);
    }

    private void RqSundryOption(long type, string exInfo = null)
    {
        // Sends the option type and optional exInfo with no callback, so the outcome is not seen
        // here.
        RqSundryOption rq = RequestVO.Create<RqSundryOption>();
        rq.ptype = type;
        rq.exInfo = exInfo;
        App.SocketMgr.SendProto(common.RequestId.H_SUNDRY_OPTION, rq.rqData.seqNum, rq, true);
    }

}
