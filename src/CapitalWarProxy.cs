/*
 * Keeps the client-side state of the capital war mode and is the single place that talks to the
 * server about it. DoInit subscribes one handler per socket response and DoDestroy removes the
 * same handlers. Each handler caches the reply (activity, leaders, buildings, artillery, building
 * details and battle logs) and then posts an App.EventMgr event, so UI code reads the cached
 * properties after the event fires. Request methods only build and send protos; their results
 * arrive later through those handlers. Buildings are keyed by GetBuildingHash, and config values
 * are parsed lazily from GDSKit parameters on first read.
 */
using UnityEngine;
using proto_structs;
using common;
using System.Collections.Generic;
using System;

public class CapitalWarProxy : Proxy
{
	/// <summary>
	/// Upper bound on cached logs per building, applied only when OnRpBuildingLogs merges an
	/// incremental page; the oldest entries at the tail are dropped.
	/// </summary>
	private const int MAX_LOG_SIZE = 50;

	/// <summary>
	/// Zero means not yet read, so ArtilleryRange parses the parameter on first access; a
	/// configured range of 0 would be re-parsed on every read.
	/// </summary>
	private int mArtilleryRange;

	/// <summary>
	/// Stays false until the first artillery reply is handled, so the on/off toasters are shown
	/// only for later changes and not for the initial state.
	/// </summary>
	private bool mHasSetData = false;

	private int tempId = 0;

	// 皇城buff持续时间
	private ulong mCapitalSkillLastTime = 0;

	//皇城buff冷却消失时间
	private int mCapitalSkillCD = int.MinValue;
	/// <summary>
	/// int.MinValue marks the value as not yet read from the parameter table; the getter below
	/// parses it once.
	/// </summary>
	private int mCapitakSkillMarchTimeAddTime = int.MinValue;
	private int mCapitakSkillMarchTimeReduceTime = int.MinValue;
	public CapitalWarProxy () {}

	public CampType capital_occ_camp = CampType.CAMP_TYPE_NEUTRAL;

	/// <summary>
	/// Latest detail reply per building hash; a new reply for the same building replaces the old
	/// one.
	/// </summary>
	protected Dictionary<int, RpCapitalWarBuildingDetails> buildingDetailDict = new Dictionary<int, RpCapitalWarBuildingDetails>();
	// 建筑的战报，按照reqlog请求次序排序，0为最新。
	protected Dictionary<int, List<CapitalWarBuildingLog>> buildingLogDict = new Dictionary<int, List<CapitalWarBuildingLog>>();

	protected Dictionary<int, long> buildingLogTimeStampDic = new Dictionary<int, long>();
    public RpCapitalWarEventInfo ActivityInfo { get; set; }

	public bool IsInArtillerySelectTarget { get; set; }

	/// <summary>
	/// Handlers must be registered before any capital war reply arrives, otherwise those replies
	/// are not cached or rebroadcast.
	/// </summary>
	public override void DoInit()
	{
		RegisterNetworkHandlers ();
	}
	
	public override void DoDestroy()
	{
		UnRegisterNetworkHandlers();
	}
	
	/// <summary>
	/// Every AddListener here has a matching RmListener in UnRegisterNetworkHandlers; a new
	/// response added to one list must be added to the other, or its handler stays bound after
	/// DoDestroy.
	/// </summary>
	private void RegisterNetworkHandlers()
	{
		App.SocketMgr.AddListener (ResponseId.CAPITAL_BUILDING_SIMPLE_INFO, OnRpCapitalBuildingInfo);
		App.SocketMgr.AddListener (ResponseId.CAPITAL_WAR_EVENT_INFO, OnRpCapitalActivityInfo);
		App.SocketMgr.AddListener (ResponseId.CAPITAL_LEADER_INFO, OnCapitalPositionInfoReceived);		
		App.SocketMgr.AddListener (ResponseId.CAPITAL_WAR_MY_INFO, OnMyWarInfoReceived);
		App.SocketMgr.AddListener (ResponseId.CAPITAL_WAR_BUILDINGS_INFO, OnBuildingInfoReceived);
		App.SocketMgr.AddListener (ResponseId.CAPITAL_BUILDING_DETAILS_INFO, OnRpBuildingDetails);
		App.SocketMgr.AddListener (ResponseId.CAPITAL_WAR_BUILDING_BATTLE_LOG, OnRpBuildingLogs);
		App.SocketMgr.AddListener (ResponseId.CAPITAL_DEBUFF_SUITABLE_ROLES, OnDebuffSuitListReceived);
		App.SocketMgr.AddListener (ResponseId.PLAYER_ARTILLERY_INFO, OnRpPlayerArtilleryInfo);
		App.SocketMgr.AddListener (ResponseId.CAPITAL_WAR_PLAYER_RANK, OnPlayerRankListReceived);
		App.SocketMgr.AddListener (ResponseId.CAPITAL_CAMP_TAKEN_TIME, OnCampTakenTimeReceived);
	}	
	
	private void UnRegisterNetworkHandlers()
	{
		App.SocketMgr.RmListener (ResponseId.CAPITAL_BUILDING_SIMPLE_INFO, OnRpCapitalBuildingInfo);
		App.SocketMgr.RmListener (ResponseId.CAPITAL_WAR_EVENT_INFO, OnRpCapitalActivityInfo);
		App.SocketMgr.RmListener (ResponseId.CAPITAL_LEADER_INFO, OnCapitalPositionInfoReceived);		
		App.SocketMgr.RmListener (ResponseId.CAPITAL_WAR_MY_INFO, OnMyWarInfoReceived);
		App.SocketMgr.RmListener (ResponseId.CAPITAL_WAR_BUILDINGS_INFO, OnBuildingInfoReceived);
		App.SocketMgr.RmListener (ResponseId.CAPITAL_BUILDING_DETAILS_INFO, OnRpBuildingDetails);
		App.SocketMgr.RmListener (ResponseId.CAPITAL_WAR_BUILDING_BATTLE_LOG, OnRpBuildingLogs);
		App.SocketMgr.RmListener (ResponseId.CAPITAL_DEBUFF_SUITABLE_ROLES, OnDebuffSuitListReceived);
		App.SocketMgr.RmListener (ResponseId.PLAYER_ARTILLERY_INFO, OnRpPlayerArtilleryInfo);
		App.SocketMgr.RmListener (ResponseId.CAPITAL_WAR_PLAYER_RANK, OnPlayerRankListReceived);
		App.SocketMgr.RmListener (ResponseId.CAPITAL_CAMP_TAKEN_TIME, OnCampTakenTimeReceived);
	}

	/// <summary>
	/// Not cached: the raw reply is forwarded as the event payload, so listeners must keep it
	/// themselves.
	/// </summary>
	private void OnRpCapitalBuildingInfo(System.Object param)
	{
		App.EventMgr.Post (EventId.OnCapitalBuildingSimpleUpdate, param);
	}

	//0 皇城，1 城堡，2 塔， 100 博物馆
	public void RequestBuildingSimpleInfo(CapitalBuildingType buildingType, int id = 0)
	{
		RqCapitalBuilding rq = RequestVO.Create<RqCapitalBuilding>();
		// Built through CreateCapitalBuildingId, so for MAIN the id argument is ignored.
		rq.bid = CreateCapitalBuildingId (buildingType, id);
		App.SocketMgr.SendProto (RequestId.H_GET_CAPITAL_BUILDING_SIMPLE_INFO, rq.rqData.seqNum, rq, false);
	}

	//要炮兵放炮的坐标
	public Coord ArtilleryCanUsePos { get; private set;}

	public RpPlayerArtilleryInfo GarrisionArtilleryInfo {get; private set;}

	//能用的时间
	public ulong ArtilleryCanUseTime { get; private set;}

	public bool ArtilleryCanUse { get; private set;}


	public int ArtilleryRange
	{
		get {
			// Lazy load from the turret_range parameter; int.Parse throws if the value is not an
			// integer.
			if (mArtilleryRange == 0) {
				mArtilleryRange = int.Parse(GDSKit.parameter.GetInstance("turret_range").parameter_value);

			}
			return mArtilleryRange;
		}
	}

	/// <summary>
	/// Also called with null from OnRpCapitalActivityInfo when the activity is closed. The previous
	/// flag is saved first so a change can be detected; a null param only clears the flag and keeps
	/// the last info and time. Example: after one reply with taken=false, a reply with taken=true
	/// sets the fire position and shows the battery_on toaster; a second taken=true reply shows
	/// nothing.
	/// </summary>
	public void OnRpPlayerArtilleryInfo(object param)
	{
		bool tempCanUse = ArtilleryCanUse;
		if (param == null) {
			ArtilleryCanUse = false;
		} else {
			GarrisionArtilleryInfo = param as RpPlayerArtilleryInfo;
			ArtilleryCanUse = GarrisionArtilleryInfo.taken;
			ArtilleryCanUseTime = (ulong)GarrisionArtilleryInfo.nextUseTime;
		}
		if (ArtilleryCanUse ) {
			// The fire position is the coordinate of the fortress the artillery belongs to, looked
			// up by its building id.
			ArtilleryCanUsePos = App.ProxyMgr.MapProxy.GetCapitalFortressCoord (GarrisionArtilleryInfo.bid.id);
			if (mHasSetData && tempCanUse != ArtilleryCanUse) {
				App.GUIMgr.ShowTextToaster (DI18n.T ("toaster.capital_war.battery_on"));
			}
		} else {
			if (mHasSetData && tempCanUse != ArtilleryCanUse) {
				App.GUIMgr.ShowTextToaster (DI18n.T ("toaster.capital_war.battery_off"));
			}
		}
		// Lua and C# listeners are both notified on every reply, whether or not the flag changed.
		App.EventMgr.PostLuaEvent ("ArtilleryCanUseInfoChanged", ArtilleryCanUse, ArtilleryCanUseTime);
		App.EventMgr.Post (EventId.PlayerArtilleryInfoReceived, null);
		// Set last so the very first reply never triggers a toaster.
		mHasSetData = true;
	}

	public void RequestUseArtillery(uint targetX, uint targetY)
	{
		// Nothing is sent unless an artillery reply is held and marks it as taken.
		if (GarrisionArtilleryInfo == null || !GarrisionArtilleryInfo.taken) {
			return;
		}
		RqBombTarget rq = RequestVO.Create<RqBombTarget> ();
		rq.bid = GarrisionArtilleryInfo.bid;
		rq.TargetX = targetX;
		rq.TargetY = targetY;
		// The success callback only posts a Lua event; the artillery state itself is refreshed by
		// a later PLAYER_ARTILLERY_INFO reply.
		App.SocketMgr.SendProto (RequestId.H_POST_BOMB_TARGET, rq.rqData.seqNum, rq, false,
			() => {
				App.EventMgr.PostLuaEvent ("ArtilleryUseSuccess");
		});
	}

	/// <summary>
	/// Collects the capital building at the destination of each of the player's marches and asks
	/// the server for artillery info on those buildings.
	/// </summary>
	public void RequestPlayerArtilleryInfo()
	{
		List<MarchTeam> marches = App.ProxyMgr.MarchTeamProxy.GetAllMarchTeam();
		// With no march list nothing is sent; with marches but no capital destinations a request
		// with an empty building list is still sent.
		if (marches != null) {
			List<CapitalBuildingId> buildings = new List<CapitalBuildingId>();
			for (int i = 0; i < marches.Count; i++) {
				MarchTeam team = marches[i];
				MarchVO march = App.ProxyMgr.MarchProxy.GetMarchByMarchTeamId(team.marchTeamId);
				// Teams with no active march are skipped, as are marches whose destination is not
				// a capital building.
				if (march == null) {
					continue;
				}
				CapitalBuildingId bid = App.ProxyMgr.MapProxy.GetCapitalBuildingByCoord(march.dst);
				if (bid != null) {
					buildings.Add (bid);
				}
			}
			RqGetPlayerArtilleryInfo rq = RequestVO.Create<RqGetPlayerArtilleryInfo>();
			rq.bid.AddRange (buildings);
			App.SocketMgr.SendProto (RequestId.H_GET_PLAYER_ARTILLERY_INFO, rq.rqData.seqNum, rq, false);
		}
		
	}

	/// <summary>
	/// MAIN has a single building, so its id is left as the CapitalBuildingId constructor sets it;
	/// other types copy the given id.
	/// </summary>
	private CapitalBuildingId CreateCapitalBuildingId(CapitalBuildingType buildingType, int id = 0)
	{
		CapitalBuildingId bid = new CapitalBuildingId();
		bid.typ = buildingType;
		if (bid.typ != CapitalBuildingType.MAIN) {
			bid.id = id;
		}
		return bid;
	}
    //皇城CDbuff技能冷却时间
    public int CapitalSkillCD
	{
		get {
			// Parsed once per proxy instance from the cooldown parameter; int.MinValue is the
			// unloaded marker.
			if (mCapitalSkillCD == int.MinValue)
				mCapitalSkillCD = int.Parse(GDSKit.parameter.GetInstance("capital_war_capital_skill_cooldown").parameter_value);
			return mCapitalSkillCD;
		}
    }
	//皇城技能持续时间
    public ulong CapitalSkillDurationTime
	{
		get{
			// Zero is the unloaded marker here, so a configured duration of 0 is parsed again on
			// each read.
			if (mCapitalSkillLastTime == 0)
				mCapitalSkillLastTime = ulong.Parse(GDSKit.parameter.GetInstance("capital_war_capital_skill_duration_time").parameter_value);
			return mCapitalSkillLastTime;
		}
    }

	public int CapitalSkillMarchTimeAddTime
	{
		get{
			// Same lazy pattern as CapitalSkillCD, reading the attacker effect parameter.
			if(mCapitakSkillMarchTimeAddTime== int.MinValue)
				mCapitakSkillMarchTimeAddTime = int.Parse(GDSKit.parameter.GetInstance("capital_war_capital_skill_effect_attacker").parameter_value);
			return mCapitakSkillMarchTimeAddTime;
		}
	}

	public int CapitalSkillMarchTimeReduceTime
	{
		get{
			// Same lazy pattern, reading the reinforce effect parameter.
			if(mCapitakSkillMarchTimeReduceTime== int.MinValue)
				mCapitakSkillMarchTimeReduceTime = int.Parse(GDSKit.parameter.GetInstance("capital_war_capital_skill_effect_reinforce").parameter_value);
			return mCapitakSkillMarchTimeReduceTime;
		}
	}

	//使用皇城前置CDBuff技能
	public void RequestUseCapitalSkill()
	{
		// The request carries no body; only the request id tells the server which action is meant.
		RqData rq = RequestVO.CreateEmpty();
		App.SocketMgr.SendProto(RequestId.H_PUT_USE_CAPITAL_WAR_BUILDING_SKILL, rq.seqNum, rq, false); 
	}

	/// <summary>
	/// 比较当前玩家职位等级是否高于给定的职位。
	/// </summary>
	public bool IsMyCapitalOfficeHigherThan(CapitalPosition capitalOffice, CampPosition campOffice)
	{
		CapitalPosition mineCapitalOffice = App.ProxyMgr.PlayerProxy.player.capitalPosition;
		bool higher = false;
		
		// Decision by the player's own capital position: LEADER is always higher; one of the six
		// ministers is higher only against a position outside LEADER and the ministers, and then
		// only when campOffice is not POSITION_LEADER; MASSES and every DEBUFF position are never
		// higher. Example: FINANCEMINISTER compared with MASSES and a non-leader campOffice gives
		// true.
		switch (mineCapitalOffice) {
		case CapitalPosition.CAPITAL_POSITION_LEADER:
			higher = true;
			break;
		case CapitalPosition.CAPITAL_POSITION_PRIMEMINISTER:
		case CapitalPosition.CAPITAL_POSITION_INTERIORMINISTER:
		case CapitalPosition.CAPITAL_POSITION_FINANCEMINISTER:
		case CapitalPosition.CAPITAL_POSITION_FOREIGNMINISTER:
		case CapitalPosition.CAPITAL_POSITION_ENERGYMINISTER:
		case CapitalPosition.CAPITAL_POSITION_DEFENSEMINISTER:
		{
			switch(capitalOffice)
			{
				case CapitalPosition.CAPITAL_POSITION_LEADER:
				case CapitalPosition.CAPITAL_POSITION_PRIMEMINISTER:
				case CapitalPosition.CAPITAL_POSITION_INTERIORMINISTER:
				case CapitalPosition.CAPITAL_POSITION_FINANCEMINISTER:
				case CapitalPosition.CAPITAL_POSITION_FOREIGNMINISTER:
				case CapitalPosition.CAPITAL_POSITION_ENERGYMINISTER:
				case CapitalPosition.CAPITAL_POSITION_DEFENSEMINISTER:
					 higher = false;
					break;
				default:
				{
						// campOffice is only consulted here, in the minister-versus-lower branch.
						higher = !(campOffice == CampPosition.POSITION_LEADER);
				break;
				}
			}
			break;
		}
		case CapitalPosition.CAPITAL_POSITION_MASSES:
		case CapitalPosition.CAPITAL_POSITION_DEBUFF_LEADER:
		case CapitalPosition.CAPITAL_POSITION_DEBUFF_PRIMEMINISTER:
		case CapitalPosition.CAPITAL_POSITION_DEBUFF_INTERIORMINISTER:
		case CapitalPosition.CAPITAL_POSITION_DEBUFF_FINANCEMINISTER:
		case CapitalPosition.CAPITAL_POSITION_DEBUFF_FOREIGNMINISTER:
		case CapitalPosition.CAPITAL_POSITION_DEBUFF_ENERGYMINISTER:
		case CapitalPosition.CAPITAL_POSITION_DEBUFF_DEFENSEMINISTER:
					higher = false;
			break;
		}
		return higher;
	}

	public void RequestBannedWord(string playerId, SocketMgr.SuccessCallback sc)
	{
		RqCampLeaderBanTalk rq = RequestVO.Create<RqCampLeaderBanTalk>();
		rq.pid = playerId;
		// sc is passed on to SocketMgr and is the caller's hook for a successful reply.
		App.SocketMgr.SendProto(RequestId.H_CAPITAL_LEADER_BAN_TALK, rq.rqData.seqNum, rq, false, sc);
	}
	
	private void OnRpCapitalActivityInfo(System.Object param)
	{
		// Stored first because IsActivityOpen below reads ActivityInfo.
		ActivityInfo = param as RpCapitalWarEventInfo;
		
		// Empties every cached log list but keeps the keys, so the next log reply for a known
		// building goes through the merge branch and RqBuildingLogs sends an empty lastId.
		ClearBattleLogs ();
		// When open, fresh artillery info is requested; when closed, the null call clears
		// ArtilleryCanUse and notifies listeners.
		if (IsActivityOpen) {
			RequestPlayerArtilleryInfo();
		}  else {
			OnRpPlayerArtilleryInfo(null);
		}
		App.EventMgr.Post (EventId.OnCapitalActivityUpdate, null);
	}

	public RpCapitalLeaderInfo capital_leader_info { get; private set;}

	private void OnCapitalPositionInfoReceived(System.Object param)
	{
		// Listeners receive a null payload and read capital_leader_info instead.
		capital_leader_info = param as RpCapitalLeaderInfo;
		App.EventMgr.Post (EventId.OnCapitalLeaderListReceived, null);
	}

	public void RequestCapitalPositionInfo()
	{
		RqData rq = RequestVO.CreateEmpty ();
		App.SocketMgr.SendProto (RequestId.H_CAPITAL_LEADER_INFO, rq.seqNum, rq);
	}

	public void RequestChangeKingdomAnnounce(string content)
	{
		RqCampLeaderSetAnnouncement rq = RequestVO.Create<RqCampLeaderSetAnnouncement> ();
		rq.announcement = content;
		App.SocketMgr.SendProto (RequestId.H_CAPITAL_LEADER_SET_ANNOUNCEMENT, rq.rqData.seqNum, rq);
	}

	public void RequestSetUpCapitalPosition(string id, CapitalPosition position, SocketMgr.SuccessCallback sc = null)
	{
		RqCapitalLeaderSetUpPosition rq = RequestVO.Create<RqCapitalLeaderSetUpPosition> ();
		rq.pid = id;
		rq.position = position;
		// sc lets the caller react to success; the leader list is not refreshed here.
		App.SocketMgr.SendProto (RequestId.H_CAPITAL_LEADER_SET_UP_POSITION, rq.rqData.seqNum, rq, false, sc);
	}

	public void RequestSetDownCapitalPosition(CapitalPosition position, SocketMgr.SuccessCallback sc = null)
	{
		RqCapitalLeaderSetDownPosition rq = RequestVO.Create<RqCapitalLeaderSetDownPosition> ();
		rq.position = position;
		App.SocketMgr.SendProto (RequestId.H_CAPITAL_LEADER_SET_DOWN_POSITION, rq.rqData.seqNum, rq, false, sc);
	}
	
	public void RequestDebuffRoleList()
	{
		RqData rq = RequestVO.CreateEmpty ();
		App.SocketMgr.SendProto (RequestId.H_CAPITAL_DEBUFF_SUIT_ROLES, rq.seqNum, rq);
	}

	/// <summary>
	/// The suitable-role list is not cached; it is passed straight through as the event payload.
	/// </summary>
	public void OnDebuffSuitListReceived(System.Object param)
	{
		App.EventMgr.Post (EventId.OnDebuffPositionSuitableListReceived, param);
	}

	public void RequestMarch(string marchTeamId, int fromX, int fromY, MarchStartPositionType startPosType, CapitalBuildingType buildingType, int id = 0)
	{
		RqCapitalBuildingMarch rq = RequestVO.Create<RqCapitalBuildingMarch> ();
		// Built through CreateCapitalBuildingId, so a march to MAIN ignores id.
		rq.bid= CreateCapitalBuildingId (buildingType, id);
		rq.fromX = (uint)fromX;
		rq.fromY = (uint)fromY;
		rq.marchTeamId = marchTeamId;
		rq.positionType = startPosType;
		App.SocketMgr.SendProto (RequestId.H_POST_CREATE_CAPITAL_MARCH, rq.rqData.seqNum, rq);
	}
	
	public RpCapitalBuildings capital_war_buildings_info { get; private set;}
	
	public RpCapitalWarPlayerInfo capital_war_player_info { get; private set;}

	public RpCapitalCampTakenTime capital_war_taken_time { get; private set; }
	
	/// <summary>
	/// Two independent requests; each reply is handled separately by OnMyWarInfoReceived and
	/// OnBuildingInfoReceived with its own event.
	/// </summary>
	public void RequestCapitalWarFortressAndPlayerInfo()
	{
		RqData rq = RequestVO.CreateEmpty ();
		App.SocketMgr.SendProto (RequestId.H_GET_CAPITAL_WAR_MY_INFO, rq.seqNum, rq);

		RqData rq2 = RequestVO.CreateEmpty ();
		App.SocketMgr.SendProto (RequestId.H_GET_CAPITAL_WAR_BUILDINGS_INFO, rq2.seqNum, rq2);
	}

	public void RequestCapitalWarRankList()
	{
		RqData rq = RequestVO.CreateEmpty ();
		App.SocketMgr.SendProto(RequestId.H_GET_CAPITAL_WAR_PLAYR_RANK, rq.seqNum, rq);
	}

	/// <summary>
	/// The rank list is not cached; listeners get it only as the event payload.
	/// </summary>
	private void OnPlayerRankListReceived(System.Object param)
	{
		RpCapitalWarPlayerRank rp = param as RpCapitalWarPlayerRank;
		App.EventMgr.Post(EventId.OnCapitalWarPlayerRankListReward, rp);
	}
	
	private void OnMyWarInfoReceived(System.Object param)
	{
		capital_war_player_info = param as RpCapitalWarPlayerInfo;
		App.EventMgr.Post (EventId.OnCapitalWarPlayerInfoReceived, null);
	}
	
	private void OnBuildingInfoReceived(System.Object param)
	{
		// GetCapitalDefCamp and GetCapitalTakenTime read from this snapshot, so they reflect the
		// last reply only.
		capital_war_buildings_info = param as RpCapitalBuildings;
		App.EventMgr.Post (EventId.OnCapitalWarBuilingInfoReceived, null);
	}

	private void OnCampTakenTimeReceived(System.Object param)
	{
		capital_war_taken_time = param as RpCapitalCampTakenTime;
		App.EventMgr.Post (EventId.CampTakenTimeReceived, null);
	}

	/// <summary>
	/// Returns null until a detail reply for this building has been received.
	/// </summary>
	public RpCapitalWarBuildingDetails GetBuildingDetail(CapitalBuildingId buildingID)
	{
		int hash = GetBuildingHash (buildingID.typ, buildingID.id);
		RpCapitalWarBuildingDetails retVal = null;
		buildingDetailDict.TryGetValue (hash, out retVal);
		return retVal;
	}

	/// <summary>
	/// Returns the cached list itself, so changes made by the caller change the cache; null before
	/// any log reply for the building.
	/// </summary>
	public List<CapitalWarBuildingLog> GetBuildingLogs(CapitalBuildingId buildingID)
	{
		int hash = GetBuildingHash (buildingID.typ, buildingID.id);
		List<CapitalWarBuildingLog> retVal = null;
		buildingLogDict.TryGetValue (hash, out retVal);
		return retVal;
	}

	public void RqBuildingDetails(CapitalBuildingType builingType, int buildingID, bool showMask, SocketMgr.SuccessCallback sc = null, SocketMgr.FailCallbak fc = null)
	{
		RqCapitalBuilding rq = RequestVO.Create<RqCapitalBuilding> ();
		// The id is set directly rather than through CreateCapitalBuildingId, so for MAIN the
		// given id is sent as is.
		rq.bid = new CapitalBuildingId ();
		rq.bid.typ = builingType;
		rq.bid.id = buildingID;
		App.SocketMgr.SendProto (RequestId.H_GET_CAPITAL_BUILDING_DETAILS_INFO, rq.rqData.seqNum, rq, showMask, sc, fc);
	}

	public void RqBuildingLogs(CapitalBuildingType builingType, int buildingID, bool showMask)
	{
		RqCapitalWarLogList rq = RequestVO.Create<RqCapitalWarLogList> ();
		rq.bid = new CapitalBuildingId ();
		rq.bid.typ = builingType;
		rq.bid.id = buildingID;

		int hash = GetBuildingHash (builingType, buildingID);
		List<CapitalWarBuildingLog> logs = null;
		// The newest cached log sits at index 0, so its id tells the server where the cached logs
		// end; with no cached logs lastId is empty.
		if (buildingLogDict.TryGetValue(hash, out logs) && logs.Count > 0) {
			rq.lastId= logs[0].id;
		} else {
			rq.lastId = string.Empty;
		}

		App.SocketMgr.SendProto (RequestId.H_GET_CAPITAL_BUILDING_BATTLE_LOGS, rq.rqData.seqNum, rq, showMask);
	}
	
	private void OnRpBuildingDetails(System.Object obj)
	{
		RpCapitalWarBuildingDetails rp = obj as RpCapitalWarBuildingDetails;
        
        CapitalBuildingId buildingID = rp.bid;
		int hash = GetBuildingHash (buildingID.typ, buildingID.id);

		// Replace or add; the building id is the event payload so listeners can tell which
		// building changed.
		if (buildingDetailDict.ContainsKey(hash))
			buildingDetailDict[hash] = rp;
		else
			buildingDetailDict.Add(hash, rp);
		
		App.EventMgr.Post (EventId.CapitalBuildingDetailReceived, buildingID);
	}
	
	/// <summary>
	/// Merges a log page into the per-building cache, newest first. The first page for a building
	/// is stored as received and not trimmed; an isFull page replaces the list.
	/// </summary>
	private void OnRpBuildingLogs(System.Object obj)
	{
		RpCapitalWarBuildingLogList rp = obj as RpCapitalWarBuildingLogList;

		CapitalBuildingId buildingID = rp.bid;
		int hash = GetBuildingHash (buildingID.typ, buildingID.id);

		List<CapitalWarBuildingLog> newLogs = rp.list;
		if (!buildingLogDict.ContainsKey(hash)) {
			buildingLogDict.Add(hash, newLogs);
		} else if(!rp.isFull){
			List<CapitalWarBuildingLog> logs = buildingLogDict[hash];
			int inserCount = newLogs.Count;
			// Walking the page from last to first and inserting each at index 0 keeps the page
			// order at the head. Example: cached [C], page [A, B]: B gives [B, C], then A gives
			// [A, B, C].
			for(int i = inserCount - 1; i >= 0; --i)
			{
				CapitalWarBuildingLog newLog = newLogs[i];
				bool redundant = false;
				// Duplicate check by log id against the whole cached list, so a log already held
				// is not inserted twice.
				Utils.Foreach(logs, ext =>{
					if (ext.id.Equals(newLog.id))
						redundant = true;
				});
				if (!redundant) {
					logs.Insert(0, newLog);
				}
				
			}
			// Trimming removes from the tail, so only the oldest logs are lost.
			if (logs.Count > MAX_LOG_SIZE) {
				logs.RemoveRange(MAX_LOG_SIZE, logs.Count- MAX_LOG_SIZE);
			}
		}else {
			buildingLogDict[hash] = newLogs;
		}
		
		App.EventMgr.Post (EventId.CapitalBuildingLogsReceived, buildingID);
	}


    /// <summary>
    /// One static result shared by all calls and instances; each SimulateFortressWarProgress call
    /// overwrites it, so callers must copy Item1 and Item2 before calling again.
    /// </summary>
    private static Tupple<long, long> progressRetVal = new Tupple<long, long>();

	// Returns Item1 atk total power, Item2 defense total power. 
	public Tupple<long, long> SimulateFortressWarProgress(CapitalBuildingId buildingID, long nowMS)
	{
		// Returns null when no details have been cached for the building.
		int hash = GetBuildingHash (buildingID.typ, buildingID.id);
		if (!buildingDetailDict.ContainsKey(hash)) {
			return null;
		}
		RpCapitalWarBuildingDetails buildingDetail = buildingDetailDict [hash];
		progressRetVal.Item1 = SimulateWarSideTotalPower(buildingDetail.attacker, nowMS);
		progressRetVal.Item2 = SimulateWarSideTotalPower(buildingDetail.defender, nowMS);

		return progressRetVal;
	}

	/// <summary>
	/// Estimates a side's current total power from cached details without a server round trip.
	/// Waiting units count their full starting power. Unit times are in seconds and are scaled by
	/// 1000 to compare with the millisecond now.
	/// </summary>
	private long SimulateWarSideTotalPower(CapitalWarCamp side, long now)
	{
		long power = 0;
		for(int i = 0 ; i < side.units.Count; ++i)
		{
			FFortressUnit unit = side.units[i];
			if (unit.isWait) {
				power += unit.power;
				continue;
			}
			long beginAt = unit.startAt * 1000;
			long endAt = unit.endAt * 1000;
			if (now <= beginAt) {
				power += unit.power;
			} else if (now >= endAt) {
				power += unit.endPower;
			} else {
				long processedTime = now - beginAt;
				long fullTime = endAt - beginAt;
				power += ForgeUnitPower(unit.name, unit.power, unit.endPower, (double)processedTime /(double)fullTime );
			}
		}
		return power;
	}

	private long ForgeUnitPower(string name, long start, long end, double percent)
	{
		Utils.Assert (percent >= 0 && percent <= 1, "");
		// Weighted blend, floored: percent 0 gives start and percent 1 gives end.
		return (long)System.Math.Floor(end * percent + start * (1 - percent));
	}

	/// <summary>
	/// Lists are emptied in place rather than removed from the dictionary.
	/// </summary>
	private void ClearBattleLogs()
	{
		var enumerator = buildingLogDict.Values.GetEnumerator ();
		while (enumerator.MoveNext()) {
			var logs = enumerator.Current;
			logs.Clear();
		}
	}

	/// <summary>
	/// -1 marks not loaded; any value at or below 0 causes the parameter to be parsed again.
	/// </summary>
	private int unlockPlayerLevel = -1;
	public int UnlockPlayerLevel{
		get{
			if (unlockPlayerLevel <= 0) {
				unlockPlayerLevel = int.Parse (GDSKit.parameter.GetInstance ("capital_war_level_limit").parameter_value);
			}
			return unlockPlayerLevel;
		}
	}

	public bool IsUnlock
	{
		// Compares the player's level with the level limit parameter, loading it on first use.
		get{ return (long)App.ProxyMgr.PlayerProxy.player.level >= UnlockPlayerLevel;}
	}

	public bool IsActivityOpen
	{
		// Checks in order: no activity info means closed, the isOpen flag wins, openAt of -1 means
		// not scheduled, otherwise open once openAt is not later than the current server time.
		get {
			if (ActivityInfo == null)
				return false;
			if (ActivityInfo.isOpen) {
				return true;
			}
			if (ActivityInfo.openAt == -1) { // 活动时间为-1，未开放
				return false;
			}
            return (ulong)(ActivityInfo.openAt) <= (ulong)App.ProxyMgr.ApplicationProxy.CurrentServerTime;
		}
	}

	public string GetCapitalName()
	{
		return DI18n.T ("capital_war.capital.name");
	}

	public string GetFortressName(int id)
	{
		// Example: id 3 gives the key capital_war.fortress_3.name.
		return DI18n.T ("capital_war.fortress_" + id +".name");
	}
    
    /// <summary>
    /// Hash = type * 100 + id. Example: type value 2 and id 5 give 205, which GetBuildingID turns
    /// back into 5 and GetBuildingType into 2. This round trip holds only for ids 0 to 99.
    /// </summary>
    private static int BUILDING_HASH_BASE = 100;

	public static int GetBuildingHash(CapitalBuildingType type, int id)
	{
		return (int)type * BUILDING_HASH_BASE + id;
	}

	public static int GetBuildingID(int hash)
	{
		return hash % BUILDING_HASH_BASE;
	}

	public static CapitalBuildingType GetBuildingType(int hash)
	{
		return (CapitalBuildingType)(hash / BUILDING_HASH_BASE);
	}

	public static bool EqualBuildingID(CapitalBuildingId idA, CapitalBuildingId idB)
	{
		return idA.typ == idB.typ && idA.id == idB.id;
	}
	
	/// <summary>
	/// Returns the distinct camps of the units in order of first appearance, or a new empty list
	/// when there are no units.
	/// </summary>
	public static List<CampType> GetAttackCampList(CapitalWarCamp camp)
	{
		if (camp.units != null && camp.units.Count > 0) {
			List<CampType> campList = new List<CampType>();
			for(int i = 0; i < camp.units.Count; ++i)
			{
				CampType camp1 = camp.units[i].camp;	
				if (!campList.Contains (camp1)) {
					campList.Add(camp1);
				}
			}
			return campList;
		}
		return new List<CampType>();
	}

	/// <summary>
	/// Static cache so each camp's sprite name string is built once and shared by every instance.
	/// </summary>
	private static Dictionary<int, string> campStringDic =new Dictionary<int, string> ();

	public static string CampSpriteName(CampType camp)
	{
		var icamp = (int)camp;
		if (!campStringDic.ContainsKey (icamp)) {
			campStringDic [icamp] = "login_camp" + ((int)camp);
		}
		return campStringDic[icamp];
	}

	public bool IsTeamGunner(string marchTeamID)
	{
		// False when no artillery reply has been received.
		return GarrisionArtilleryInfo != null && GarrisionArtilleryInfo.matchTeamId == marchTeamID;
	}

	public CampType GetCapitalDefCamp()
	{
		// Returns the defending camp of the first MAIN building in the last buildings reply, or
		// neutral when there is no reply or no MAIN entry.
		if (capital_war_buildings_info == null) {
			return CampType.CAMP_TYPE_NEUTRAL;
		}
		
		var buildings = capital_war_buildings_info.buildings;
		
		var enumerator = buildings.GetEnumerator ();
		while (enumerator.MoveNext ()) {
			RpCapitalBuildingInfo building = enumerator.Current;
			if (building.bid.typ == CapitalBuildingType.MAIN) {
				return building.defCamp;
			}
		}
		return CampType.CAMP_TYPE_NEUTRAL;
	}

    //因为战时不会实时更新皇城信息，只有进入皇城组件的时候才会刷新
    public long GetCapitalTakenTime()
    {
        // Zero when no buildings reply has been received or it lists no MAIN building.
        if (capital_war_buildings_info == null)
        {
            return 0;
        }
        var buildings = capital_war_buildings_info.buildings;
        var enumerator = buildings.GetEnumerator();
        while (enumerator.MoveNext())
        {
            RpCapitalBuildingInfo building = enumerator.Current;
            if (building.bid.typ == CapitalBuildingType.MAIN)
            {
                return building.takenAt;
            }
        }
        return 0;
        
    }

	/// <summary>
	/// Defaults of 15, 3 and 3 hold until InitParameters finds the matching parameter.
	/// </summary>
	long matchInterval = 15L;
	int streakCount = 3;
	int streakEliminateCount = 3;

	/// <summary>
	/// Each parameter is optional and a missing key keeps the default; a present but non-numeric
	/// value makes Parse throw.
	/// </summary>
	private void InitParameters()
	{
		if (GDSKit.parameter.HasInstance ("capital_war_battle_interval"))
			matchInterval =	long.Parse (GDSKit.parameter.GetInstance ("capital_war_battle_interval").parameter_value);
		if (GDSKit.parameter.HasInstance ("capital_war_streak_num"))
			streakCount =	int.Parse (GDSKit.parameter.GetInstance ("capital_war_streak_num").parameter_value);
		if (GDSKit.parameter.HasInstance ("capital_war_break_streak_num")) {
			streakEliminateCount = int.Parse (GDSKit.parameter.GetInstance ("capital_war_break_streak_num").parameter_value);
		}
	}

	public long MatchInterval{
		get{return matchInterval;}
	}

	public int StreakCount
	{
		get{return streakCount;}
	}

	public int StreakEliminateCount
	{
		get{return streakEliminateCount;}
	}
}
