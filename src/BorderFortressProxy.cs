/*
 * Keeps the client-side cache for the border fortress feature. Socket handlers store fortress
 * details, battle logs, simple status, score, warfare info and claimed rewards from server
 * replies, then post an event so views can reread the cache. The request methods only send protos,
 * and their replies arrive through those handlers. A repeating timer recomputes the opening state
 * from the last simple-status reply and posts a broadcast message when that state moves from
 * near-open to open. Static config lookups map camp pairs and the player's camp to fortress rules,
 * and tuning values are read from config parameters with hard-coded fallbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Serializable = proto_structs;
using GDSKit;

public class BorderFortressProxy : Proxy {
	/// <summary>
	/// Cap on cached log entries per fortress, applied only after an incremental merge in
	/// OnRpFortressLogs; a first or full reply is stored untrimmed.
	/// </summary>
	private const int MAX_LOG_SIZE = 50;

	/// <summary>
	/// Result of CheckFortressStatus. Null is only the starting value of mOpenState, so the first
	/// heartbeat can never count as a NearOpen-to-Open change.
	/// </summary>
	public enum OpenState
	{
		NotOpen,
		NearOpen,
		Open,
		Null,
	}
	
	#region 静态变量
	/// <summary>
	/// Filled lazily inside IsMyCampFortress from GetMyCampFortressTileIds, and fetched again
	/// whenever it is null or empty.
	/// </summary>
	private List<string> mMycampFortressTiles = null;
	/// <summary>
	/// Passed back into MapProxy.GetTile on every call and replaced by its result.
	/// </summary>
	private MapTileVO mFortressTileVo;
    /// <summary>
    /// ulong.MaxValue marks a value that has not been read yet; OpeningDuration replaces it on
    /// first access.
    /// </summary>
    private ulong mOpeningDuration = ulong.MaxValue;	
	/// <summary>
	/// int.MinValue marks that no timer is running; DoDestroy checks it before destroying.
	/// </summary>
	private int mHeartBeatTimerId = int.MinValue;
	private OpenState mOpenState = OpenState.Null;
	#endregion
	
	#region 状态变量
	private bool _ifFlagShow = false;
	
	#endregion
	
	public BorderFortressProxy(){
	}
	
	/// <summary>
	/// The heartbeat timer starts last, with an interval of 1f, and its id is kept so DoDestroy can
	/// stop it.
	/// </summary>
	public override void DoInit(){
		InitParameters();
		RegisterNetworkHdl();
		InitAward();
		mHeartBeatTimerId = TimerManager.Instance ().RepeatCallFunc (HeartBeat, 1f);
	}
	
	/// <summary>
	/// After the timer is destroyed the id is reset, so a second call leaves the timer manager
	/// alone.
	/// </summary>
	public override void DoDestroy(){
		UnRegisterNetworkHdl();
		
		if (mHeartBeatTimerId != int.MinValue) {
			TimerManager.Instance().DestroyTimer(mHeartBeatTimerId);
			mHeartBeatTimerId = int.MinValue;
		}
	}
	
	/// <summary>
	/// Each response id gets one handler, and UnRegisterNetworkHdl must remove the same six
	/// delegates.
	/// </summary>
	private void RegisterNetworkHdl(){
		App.SocketMgr.AddListener(common.ResponseId.FFORTRESS_DETAILS, OnRpFortressDetails);
		App.SocketMgr.AddListener(common.ResponseId.FFORTRESS_LOG_LIST, OnRpFortressLogs);
		App.SocketMgr.AddListener(common.ResponseId.FFORTRESS_SIMPLE_STATUS, OnRecvFortressSimpStatus);
		App.SocketMgr.AddListener (common.ResponseId.FFORTRESS_SCORE_INFO, OnRecvFrotressScroeInfo);
		App.SocketMgr.AddListener (common.ResponseId.FFORTRESS_WARFARE_INFO, OnRecvFortressWarInfo);
		App.SocketMgr.AddListener (common.ResponseId.FFORTRESS_SCORE_REWARD_INFO, OnRecClaimAwardRlst);
	}
	
	private void UnRegisterNetworkHdl(){
		App.SocketMgr.RmListener(common.ResponseId.FFORTRESS_DETAILS, OnRpFortressDetails);
		App.SocketMgr.RmListener(common.ResponseId.FFORTRESS_LOG_LIST, OnRpFortressLogs);
		App.SocketMgr.RmListener(common.ResponseId.FFORTRESS_SIMPLE_STATUS, OnRecvFortressSimpStatus);
		App.SocketMgr.RmListener (common.ResponseId.FFORTRESS_SCORE_INFO, OnRecvFrotressScroeInfo);
		App.SocketMgr.RmListener (common.ResponseId.FFORTRESS_WARFARE_INFO, OnRecvFortressWarInfo);
		App.SocketMgr.RmListener (common.ResponseId.FFORTRESS_SCORE_REWARD_INFO, OnRecClaimAwardRlst);
	}
	
	/// <summary>
	/// Wraps each rank reward row (is_rank_reward == 1) in a new BorderRankAward with its start and
	/// end rank, in the order Find returns them.
	/// </summary>
	public List<BorderRankAward> GetRankAwards()
	{
		List<BorderRankAward> awards = new List<BorderRankAward>();
		List<border_fortress_reward> gdsList = border_fortress_reward.Find(g=>g.is_rank_reward == 1);
		for( int i = 0; i < gdsList.Count; ++i )
		{
			border_fortress_reward gds = gdsList[i];
			BorderRankAward award = new BorderRankAward();
			award.gds = gds;
			award.startRankIndex = gds.start_rank;
			award.endRandkIndex = gds.end_rank;
			awards.Add( award );
		}
		return awards;
	}
    /// <summary>
    /// Window before the round time in which CheckFortressStatus reports NearOpen, in the same
    /// units as the round and server times it is compared with. It is read once from the
    /// fortress_opening_time_notice parameter, falling back to 3600, and Convert.ToUInt64 throws if
    /// the text is not an unsigned number.
    /// </summary>
    public ulong OpeningDuration
    {
        get
        {
            if (mOpeningDuration == ulong.MaxValue)
            {
                if (GDSKit.parameter.HasInstance("fortress_opening_time_notice"))
                {
                    string openingDuration = GDSKit.parameter.GetInstance("fortress_opening_time_notice").parameter_value;
                    mOpeningDuration = Convert.ToUInt64(openingDuration);
                }
                else
                {
                    mOpeningDuration = 3600;
                }
            }
            return mOpeningDuration;
        }
    }

	/// <summary>
	/// If any own-camp fortress has roundBegin set, the result is Open. Otherwise the round time of
	/// the last own-camp fortress (or of the first entry) is compared with server time. With a
	/// duration of 3600 and a round time of 10000: now 7000 gives dt 3000, so NearOpen; now 6000
	/// gives 4000, so NotOpen; now 10000 gives 0, so Open. A missing or empty reply gives NotOpen.
	/// </summary>
	public OpenState CheckFortressStatus(){
		ulong roundEndTs = 0, roundBeginTs = 0;
		OpenState retVal = OpenState.NotOpen;
		
		Serializable.RpFrontierFortressSimpleInfo lastSimpleInfo = GetSimpleFortressInfo();
		if (lastSimpleInfo == null || lastSimpleInfo.simpleInfo.Count == 0) {
			return OpenState.NotOpen;
		}
		
		bool roundBegin = false;
		Serializable.FrontierFortressSimple leadingFortress = null;
		// When several fortresses belong to the player's camp, the last one in the list ends up as
		// leadingFortress.
		for (int i = 0; i < lastSimpleInfo.simpleInfo.Count; ++i) {
			Serializable.FrontierFortressSimple fortress = lastSimpleInfo.simpleInfo [i];
			if (IsMyCampFortress(fortress)) {
				if (fortress.roundBegin) {
					roundBegin = true;
					roundBeginTs = fortress.roundTime;
				}
				leadingFortress = fortress;
			}
		}
		
		if (!roundBegin) {
			if (leadingFortress == null) {
				leadingFortress = lastSimpleInfo.simpleInfo [0];
			}
			roundEndTs = leadingFortress.roundTime;
			// Casting both sides to long lets dt go negative once the round time has passed,
			// instead of wrapping as an unsigned difference would.
			long dt = (long)roundEndTs - (long)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
			
			if (dt <= 0L) {
				retVal = OpenState.Open;
			} else if (dt <= (long)OpeningDuration){
				retVal = OpenState.NearOpen;
			} else if (dt > (long)OpeningDuration){
				retVal = OpenState.NotOpen;	
			}
		}else{
			retVal = OpenState.Open;
		}
		
		return retVal;
	}
	
	/// <summary>
	/// Looks up the map tile at the fortress position. Only stronghold tiles can match, and their
	/// rule's tile_id is checked against the player's camp tile list.
	/// </summary>
	private bool IsMyCampFortress(Serializable.FrontierFortressSimple fortress){
		if (null == mMycampFortressTiles || mMycampFortressTiles.Count == 0) {
			mMycampFortressTiles = App.ProxyMgr.BorderFortressProxy.GetMyCampFortressTileIds();
		}
		mFortressTileVo = App.ProxyMgr.MapProxy.GetTile(fortress.ffPos.x, fortress.ffPos.y, mFortressTileVo);
		if (null != mFortressTileVo && mFortressTileVo.type == MapTileType.Stronghold){
			border_fortress_rule fortressGds = mFortressTileVo.GetStrongholdGDS();
			if (mMycampFortressTiles.Contains(fortressGds.tile_id)){
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// The dt argument is ignored. Only a NearOpen-to-Open change posts the broadcast, so a jump
	/// straight from NotOpen to Open posts nothing.
	/// </summary>
	private void HeartBeat(float dt){
		OpenState curState = CheckFortressStatus ();
		if (mOpenState == OpenState.NearOpen && curState == OpenState.Open) {
			App.EventMgr.PostLuaEvent("horseRaceLampShowClientMsg", DI18n.T("dialog.trumpet.camp_war"));
		}
		mOpenState = curState;
	}

    public bool ifFlagShow
    {
        get { return _ifFlagShow; }
        set { _ifFlagShow = value; }
    }
	
	
	#region GDS
	static Dictionary<string, border_fortress_rule> fortressGDSMap;
	/// <summary>
	/// Builds a static map on first use, with keys "a_b" and "b_a" from each rule's first two
	/// belongs_to entries. The Find predicate returns false because only its side effect is wanted.
	/// The lookup key comes from Camp2String of both camps, and the indexer throws
	/// KeyNotFoundException when no rule joins the pair.
	/// </summary>
	static public border_fortress_rule GetFortressGDS(Serializable.CampType camp1, Serializable.CampType camp2){
		if (null == fortressGDSMap) {
			fortressGDSMap = new Dictionary<string, border_fortress_rule>();
			border_fortress_rule.Find (gds => {
				fortressGDSMap.Add(gds.belongs_to[0] + "_" + gds.belongs_to[1], gds);
				fortressGDSMap.Add(gds.belongs_to[1] + "_" + gds.belongs_to[0], gds);
                return false;
			});
		}
		string key = MapTileVO.Camp2String ((int)camp1) + "_" + MapTileVO.Camp2String ((int)camp2);
		return fortressGDSMap [key];
	}
	
	private List<string> myCampFortress;
	/// <summary>
	/// Collects the tile ids of rules that have any belongs_to entry naming the player's camp, and
	/// caches the list on the first non-neutral call. A neutral player gets a fresh empty list that
	/// is not cached.
	/// </summary>
	public List<string> GetMyCampFortressTileIds()
    {
    	if (null != myCampFortress) {
    		return myCampFortress;
    	}
        Serializable.CampType myCamp = App.ProxyMgr.PlayerProxy.player.campType;
    	if (myCamp == Serializable.CampType.CAMP_TYPE_NEUTRAL){
    		return new List<string>();
    	}
    	
        List<string> tiles = new List<string>();

        border_fortress_rule.Find(g =>
        {
            bool getValue = false;
            for (int i = 0; i < g.belongs_to.Count; i++)
            {
                string belong = g.belongs_to[i];
                if (MapTileVO.String2Camp(belong) == myCamp)
                {
                    tiles.Add(g.tile_id);
                    getValue = true;
                }
            }
            return getValue;
        });
    	
    	myCampFortress = tiles;
    	return tiles;
    }
	
	/// <summary>
	/// Static overload by tile id. It returns false for null, empty or unknown ids, and otherwise
	/// true when any belongs_to entry maps to the player's camp. It reads the rule table directly
	/// and caches nothing.
	/// </summary>
	static public bool IsMyCampFortress(string fortressTile) {
		if (string.IsNullOrEmpty (fortressTile)) {
			return false;	
		}
		if( border_fortress_rule.HasInstance(fortressTile) )
		{
			border_fortress_rule rule = border_fortress_rule.GetInstance(fortressTile);
			Serializable.CampType myCamp = App.ProxyMgr.PlayerProxy.player.campType;
			for (int i = 0; i < rule.belongs_to.Count; ++i) {
				string belong = rule.belongs_to[i];
				if (MapTileVO.String2Camp(belong) == myCamp) {
					return true;
				}
			}
		}
		return false;
	}
	#endregion
	
	#region Fortress detail and log
	/// <summary>
	/// Latest detail reply per fortress tile id; each new reply replaces the old one whole.
	/// </summary>
	protected Dictionary<string, Serializable.RpFrontierFortressDetails> fortressDetailDict
		= new Dictionary<string, Serializable.RpFrontierFortressDetails>();
	
	/// <summary>
	/// Log list per tile id. Its first entry is what RqFortressLogs sends as lastId, and merged
	/// entries are inserted at the front.
	/// </summary>
	protected Dictionary<string, List<Serializable.FFortressLog>> fortressLogDict
		= new Dictionary<string, List<Serializable.FFortressLog>>();
	
	protected Dictionary<string, long> fortressLogFetchTimestamp
			= new Dictionary<string, long>();
	

	/// <summary>
	/// Returns null when no logs have arrived for the id; Dictionary.TryGetValue throws on a null
	/// key.
	/// </summary>
	public List<Serializable.FFortressLog> GetFortressLogs(string fortressId){
		List<Serializable.FFortressLog> retVal;
		fortressLogDict.TryGetValue (fortressId, out retVal);
		return retVal;
	}
	
	public Serializable.RpFrontierFortressDetails GetFortressDetail(string fortressId){
		if( fortressId == null ) 
			return null;
		
		Serializable.RpFrontierFortressDetails retVal = null;
		fortressDetailDict.TryGetValue (fortressId, out retVal);
		return retVal;
	}
	
	/// <summary>
	/// One static tuple is shared by every call, so a returned value is overwritten by the next
	/// call on any instance. Copy the items if you need to keep them.
	/// </summary>
	private static Tupple<long, long> progressRetVal = new Tupple<long, long>();
	/// <summary>
	/// Estimates each side's total power at nowMS, which is compared against unit times multiplied
	/// by 1000. Returns null when no detail is cached for the id.
	/// </summary>
	public Tupple<long, long> SimulateFortressWarProgress( string fortressId, long nowMS){
		if( !fortressDetailDict.ContainsKey(fortressId) )
		{
			return null;
		}
		else
		{
			Serializable.RpFrontierFortressDetails detail = fortressDetailDict[fortressId];
			progressRetVal.Item1 = SimulateWarSideTotalPower (detail.attacker, nowMS);
			progressRetVal.Item2 = SimulateWarSideTotalPower (detail.defender, nowMS);
			return progressRetVal;
		}	
	}
	
	/// <summary>
	/// Waiting units count at full power. Other units count at power before start, endPower after
	/// end, and a linear blend in between. Example: startAt 100, endAt 110, now 105000, power 1000,
	/// endPower 400 gives percent 0.5 and a contribution of 700.
	/// </summary>
	private long SimulateWarSideTotalPower(Serializable.FFortressCamp side, long now){
		long totalPower = 0;
		foreach( Serializable.FFortressUnit unit in side.units ){
			if (unit.isWait) {
				totalPower += unit.power;
			} else {
				long start = unit.startAt * 1000;
				long end = unit.endAt * 1000;
				if (now <= start) {
					totalPower += unit.power;
				} else if (now >= end) {
					totalPower += unit.endPower;
				} else {
					long part = now - start;
					long whole = end - start;
					totalPower += ForgeUnitPower (unit.name, unit.power, unit.endPower, (double)part / whole);
				}
			}
		}
		return totalPower;
	}
	
	private long ForgeUnitPower(string name, long start, long end, double percent){
		Utils.Assert (0 <= percent && percent <= 1.0, string.Empty);
		// Floor of endPower*p + power*(1-p). For example, p 0.25 going from 1000 to 400 gives 100
		// + 750 = 850.
		return (long)System.Math.Floor ((double)end * percent + (double)start * (1.0 - percent));
	}
	
	/// <summary>
	/// The reply is stored by OnRpFortressDetails; the optional sc and fc callbacks and showMask go
	/// straight to SendProto.
	/// </summary>
	public void RqFortressDetails (string fortressId, bool showMask, SocketMgr.SuccessCallback sc = null, SocketMgr.FailCallbak fc = null)
	{
		Serializable.RqFFortressDetails rqData = RequestVO.Create<Serializable.RqFFortressDetails> ();
		rqData.tileId = fortressId;
		App.SocketMgr.SendProto (common.RequestId.H_GET_FFORTRESS_DETAILS, rqData.rqData.seqNum, rqData, showMask, sc, fc);
	}
	
	/// <summary>
	/// Sends the first cached log's id as lastId, or an empty string when nothing is cached; the
	/// reply is merged in OnRpFortressLogs.
	/// </summary>
	public void RqFortressLogs(string fortressId, bool showMask){
		Serializable.RqFFortressLogList rqData = RequestVO.Create<Serializable.RqFFortressLogList>();
		rqData.tileId = fortressId;
		
		List<Serializable.FFortressLog> logs = null;
		if( fortressId != null && fortressLogDict.TryGetValue(fortressId, out logs)
		   && logs.Count > 0){
			rqData.lastId = logs[0].id;
		}else{
			rqData.lastId = string.Empty;
		}
		
		App.SocketMgr.SendProto (common.RequestId.H_GET_FFORTRESS_LOG_LIST, rqData.rqData.seqNum,
			rqData, showMask, null, null);
	}
	
	private void SortFortressUnits(List<Serializable.FFortressUnit> units) {
		int waitPos = 0;
		for (int i = 0; i < units.Count; ++i) {
			if (units[i].isWait) {
				waitPos = i;
				break;
			}
		}
		
		if (waitPos < units.Count - 1) {
		}
	}
	
	/// <summary>
	/// Assumes the cast succeeds. The reply is stored or replaced under its tile id, and that id is
	/// posted with FortressDetailReceived.
	/// </summary>
	private void OnRpFortressDetails(object obj){
		Serializable.RpFrontierFortressDetails details = obj as Serializable.RpFrontierFortressDetails;
		string fortressId = details.tileId;
		
		SortFortressUnits (details.attacker.units);
		SortFortressUnits (details.defender.units);
		
		if (fortressDetailDict.ContainsKey (fortressId)) {
			fortressDetailDict[fortressId] = details;
		} else {
			fortressDetailDict.Add (fortressId, details);
		}
		App.EventMgr.Post (EventId.FortressDetailReceived, fortressId);
	}
	
	/// <summary>
	/// A first reply for a tile is stored as is, a full reply replaces the list, and any other
	/// reply is merged. The merge walks the incoming list from last to first and inserts each
	/// unseen id at the front, so incoming order is kept at the head: cached [C] plus incoming
	/// [A,B] gives [A,B,C]. The list is then trimmed to MAX_LOG_SIZE from the tail.
	/// </summary>
	private void OnRpFortressLogs(object obj){
		Serializable.RpFrontierFortressLogList retVal = obj as Serializable.RpFrontierFortressLogList;
		string fortressId = retVal.tileId;
		List<Serializable.FFortressLog> logs = retVal.list;
		
		ulong ct = App.ProxyMgr.ApplicationProxy.CurrentServerTime;
		
		if( !fortressLogDict.ContainsKey(fortressId) ) {
			fortressLogDict.Add(fortressId, logs);
		} else if( !retVal.isFull ) {
			List<Serializable.FFortressLog> dst = fortressLogDict[fortressId];
			int count = logs.Count;
			for( int i = count - 1; i >= 0; i-- ){
				Serializable.FFortressLog log = logs[i];
				bool redundant = false;
				Utils.Foreach(dst, (ext) => {
					if( ext.id.Equals(log.id)){
						redundant = true;
					}
				});
				if( !redundant ){
					dst.Insert(0, log);
				}
			}
			if( dst.Count > MAX_LOG_SIZE ){
				dst.RemoveRange(MAX_LOG_SIZE, dst.Count - MAX_LOG_SIZE);
			}
		} else {
			fortressLogDict[fortressId] = logs;
		}
		App.EventMgr.Post (EventId.FortressLogsReceived, fortressId);
	}
	
	#endregion
	
	private int totalAwardScore = -1;
	/// <summary>
	/// Highest score_needed among non-rank rewards, computed once; -1 marks it as not computed yet,
	/// and with no such rows it stays 0.
	/// </summary>
	public int GetTotalAwardScore()
	{
		if( totalAwardScore < 0 )
		{
			totalAwardScore = 0;
			border_fortress_reward.Find(g=>{
				if( g.is_rank_reward == 0){
					totalAwardScore = Mathf.Max(totalAwardScore, g.score_needed);
					return true;
				}
				return false;
			});
		}
		
		totalAwardScore = totalAwardScore;
	
		return totalAwardScore;
	}
	
	#region 我要参战主界面的请求与回应
	
	/// <summary>
	/// Replaces the simple info that CheckFortressStatus reads on every heartbeat.
	/// </summary>
	private void OnRecvFortressSimpStatus(object param)
	{
		_simpleInfo = (param as Serializable.RpFrontierFortressSimpleInfo);
		App.EventMgr.Post (EventId.FortressSimpleInfoRecv, null);
	}
	Serializable.RpFrontierFortressSimpleInfo _simpleInfo;
	public Serializable.RpFrontierFortressSimpleInfo GetSimpleFortressInfo()
	{
		return _simpleInfo;
	}
	
	Serializable.RpFrontierFortressScoreInfo lastScoreInfo = null;
	private int currScore;
	/// <summary>
	/// Keeps the reply, stores its score as int for GetRewardState, and replaces claimRecord with
	/// the claimed ids.
	/// </summary>
	private void OnRecvFrotressScroeInfo(object param)
	{
		 Serializable.RpFrontierFortressScoreInfo score = (param as Serializable.RpFrontierFortressScoreInfo);
		lastScoreInfo = score;
		currScore = (int)score.score;
		claimRecord.Clear();
		claimRecord.AddRange(score.claimedReward);
		
		App.EventMgr.Post(EventId.FortressScoreInfoRecv, score);
	}
	/// <summary>
	/// Sends an empty request; the reply lands in OnRecvFrotressScroeInfo.
	/// </summary>
	public void ReqSelfScoreInfo ( bool showMask =true, SocketMgr.SuccessCallback scb = null, SocketMgr.FailCallbak  fcb = null )
	{
		Serializable.RqData data = RequestVO.CreateEmpty();
		App.SocketMgr.SendProto(common.RequestId.H_GET_FRONTIER_FORTRESS_SCORE_INFO,data.seqNum,data,showMask,scb,fcb);
	}
	public Serializable.RpFrontierFortressScoreInfo GetLastScoreInfo()
	{
		return lastScoreInfo;
	}
	
	
	List <Serializable.FrontierFortress> mFrontierFortressCache = new List <Serializable.FrontierFortress>();
	/// <summary>
	/// Linear search by map position; returns null when no cached entry matches.
	/// </summary>
	public Serializable.FrontierFortress GetFortressDataFromCache( int x , int y )
	{
		for ( int i = 0, cnt = mFrontierFortressCache.Count ; i < cnt; ++i )
		{
			var frontierFortress = mFrontierFortressCache[i];
			if ( frontierFortress.ffPos.x == x && frontierFortress.ffPos.y == y )
			{
				return frontierFortress;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Upserts by position: an entry with the same x and y is replaced, otherwise the new one is
	/// appended. Entries are never removed.
	/// </summary>
	private void AddToFortressCache ( Serializable.FrontierFortress dat )
	{
		bool foundInCache = false;
		for ( int i = mFrontierFortressCache.Count, j = 0; j < i ; ++j)
		{
			
			var frontierFortress = mFrontierFortressCache[j];
			if ( dat.ffPos.x == frontierFortress.ffPos.x && dat.ffPos.y == frontierFortress.ffPos.y )
			{
				mFrontierFortressCache[j] = dat;
				foundInCache = true;
				break;
			}
		}
		if ( !foundInCache )
		{
			mFrontierFortressCache.Add(dat);
		}
	}
	
	Serializable.RpFrontierFortressWarfareInfo lastWarInfo = null;
	/// <summary>
	/// Each fortress in the reply is upserted into the position cache before the event is posted.
	/// </summary>
	private void OnRecvFortressWarInfo( object param )
	{
		Serializable.RpFrontierFortressWarfareInfo warInfo = (param as Serializable.RpFrontierFortressWarfareInfo);
		lastWarInfo = warInfo;
		for ( int i = 0; i < warInfo.frontierFortress.Count; ++i )
		{
			var frontierFortress = warInfo.frontierFortress[i];
			AddToFortressCache(frontierFortress);
		}
		App.EventMgr.Post( EventId.FortressWarInfoRecv, warInfo );
     
	}
	
	/// <summary>
	/// The block ids are appended to the request's blockid list; the reply lands in
	/// OnRecvFortressWarInfo.
	/// </summary>
	public void ReqWarInfo ( List<uint> blockIds, bool showMask =true, SocketMgr.SuccessCallback scb = null, SocketMgr.FailCallbak  fcb = null )
	{
		Serializable.RqFrontierFortressWarfareInfo data = RequestVO.Create<Serializable.RqFrontierFortressWarfareInfo>();
		data.blockid.AddRange(blockIds);
		App.SocketMgr.SendProto(common.RequestId.H_GET_FRONTIER_FORTRESS_WARFARE_INFO,data.rqData.seqNum,data,showMask,scb,fcb);
	}
	
	public Serializable.RpFrontierFortressWarfareInfo GetLastWarInfo(){
		return lastWarInfo;
	}
	
	public void ReqClaimAward( string awardId, bool showMask = true, SocketMgr.SuccessCallback scb = null, SocketMgr.FailCallbak  fcb = null )
	{
		Serializable.RqClaimFrontierFortressReward data = RequestVO.Create <Serializable.RqClaimFrontierFortressReward>();
		data.rewardId = awardId;
		App.SocketMgr.SendProto(common.RequestId.H_POST_CLAIM_FRONTIER_FORTRESS_SCORE_REWARD,data.rqData.seqNum,data,showMask,scb,fcb);
		
	}
	
	/// <summary>
	/// Replaces the whole claimRecord with the reply's reward ids rather than appending.
	/// </summary>
	public void OnRecClaimAwardRlst(object param)
	{
		Serializable.RpClaimFrontierFortressReward rep = (param as Serializable.RpClaimFrontierFortressReward);
		claimRecord.Clear();
		claimRecord.AddRange(rep.rewardIds);
		App.EventMgr.Post(EventId.FortressAwardInfoRecv,rep);	
	}
	
	/// <summary>
	/// Maps reward id to score needed for non-rank rewards, filled by InitAward. Dictionary.Add
	/// throws on a duplicate reward_id.
	/// </summary>
	Dictionary<string,int> awardNeedDic = new Dictionary<string,int>();
	List<string> claimRecord = new List<string>();
	private void InitAward()
	{
		border_fortress_reward.Find(g=>{
			if( g.is_rank_reward == 0){
				awardNeedDic.Add(g.reward_id,g.score_needed);
				return true;
			}
			return false;
		});
	}
	
	/// <summary>
	/// A claimed reward wins over score. Otherwise, with 500 needed: a score of 600 gives FINISH
	/// and 400 gives UNFINISH. Unknown ids give UNFINISH.
	/// </summary>
	public DailyActivityData.RewardState GetRewardState( string reward_id )
	{
		if ( claimRecord.Contains(reward_id)) 
		{
			return DailyActivityData.RewardState.COLLECTED;
		}
		if (awardNeedDic.ContainsKey(reward_id))
		{
			int needScore = awardNeedDic[reward_id];
			if ( currScore >= needScore )
			{
				return DailyActivityData.RewardState.FINISH;
			}
			else
			{
				return DailyActivityData.RewardState.UNFINISH;
			}
		}
		
		return DailyActivityData.RewardState.UNFINISH;
	}
	#endregion

	#region Parameters

	/// <summary>
	/// Defaults used when a parameter is missing; occupyTime comes from its parameter multiplied by
	/// 60.
	/// </summary>
	private long matchInterval = 15;
	private long occupyTime = 1200;
	private int streakCount = 3;
	private int streakEliminateCount = 3;
	private int bigPlayerRank = 5;

	/// <summary>
	/// Each parameter is optional; Int64.Parse and Int32.Parse throw on text that is not a number.
	/// </summary>
	private void InitParameters(){
		if(GDSKit.parameter.HasInstance("fortress_battle_interval")){
			matchInterval = Int64.Parse(GDSKit.parameter.GetInstance("fortress_battle_interval").parameter_value);
		}
		
		if(GDSKit.parameter.HasInstance("fortress_occupied_time")){
			occupyTime = Int64.Parse(GDSKit.parameter.GetInstance("fortress_occupied_time").parameter_value) * 60;
		}
		
		if(GDSKit.parameter.HasInstance("fortress_streak_num")){
			streakCount = Int32.Parse(GDSKit.parameter.GetInstance("fortress_streak_num").parameter_value);
		}
		
		if(GDSKit.parameter.HasInstance("fortress_break_streak_num")){
			streakEliminateCount = Int32.Parse(GDSKit.parameter.GetInstance("fortress_break_streak_num").parameter_value);
		}
		
		if(GDSKit.parameter.HasInstance("fortress_show_log_top")){
			bigPlayerRank = Int32.Parse(GDSKit.parameter.GetInstance("fortress_show_log_top").parameter_value);
		}
	}
	
	public long MatchInterval {
		get {
			return matchInterval;
		}
	}
	
	public long OccupyTime {
		get {
			return occupyTime;
		}
	}
	
	public int StreakCount {
		get {
			return streakCount;
		}
	}
	
	public int StreakEliminateCount {
		get {
			return streakEliminateCount;
		}
	}
	
	public int BigPlayerRank {
		get {
			return bigPlayerRank;			
		}
	}
	#endregion
}
