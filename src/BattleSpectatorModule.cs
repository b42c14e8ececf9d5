/*
 * Runs the flow for watching battles, live or as replays of a chain of recorded battles, and for
 * returning to the scene the player came from afterwards. Event listeners registered in Start turn
 * incoming battle data into a Ticket, and Distribute stores it as curTicket and calls the worker
 * picked from a grid indexed by run type and watch type. Each worker builds a scene argument, then
 * covers the screen with a cloud mask, switches scene and uncovers on a ready event. The scene
 * calls ExitRealtime or ExitPlayback when it ends. These either load the next battle into the same
 * ticket or reach CurtainCall, which hands off to the registered end callback or to Exit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BattleSpectatorModule : Module
{
	/// <summary>
	/// Number of extra fetches ExitRealtime makes after the first before giving up, so at most four
	/// fetches in all.
	/// </summary>
	private const int MAX_RETRY_TIMES = 3;

	public delegate void BattleEndCallback();
	/// <summary>
	/// Set by the BattleSpectatorAddCallback event and cleared by ClearBattleEndCallBack; whichever
	/// path runs it also clears it, so it fires at most once.
	/// </summary>
	private BattleEndCallback endCallBack = null;

	/// <summary>
	/// Records which scene a watch began from, so that Exit knows where to send the player back.
	/// </summary>
	public enum EntryPoint
	{
        UNKNOWN = -1,
		CITY_VIEW = 0,
		MAP_VIEW,
		OTHER_BATTLE,
	}

	/// <summary>
	/// Holds everything about the current watch session. In playback, one ticket is reused for each
	/// battle in protoStreak, so its fields change from one battle to the next.
	/// </summary>
	private class Ticket
	{
		public proto_structs.Battle proto;
		public List<proto_structs.Battle> protoStreak;
		public BattleV3.RunType runType;
		public BattleV3.WatchType watchType;
		public EntryPoint entrypoint;
		/// <summary>
		/// When not EventId.None, StartCloud uses this event and checker to uncover instead of the
		/// worker's own choice.
		/// </summary>
		public EventId specifiedUncoverEvtId;
		public Predicate<object> specifiedUncoverChecker;
		public Action onAllExit;
		public Action onSwitchedTo;
		public Action onSwitchedBack;
		public int absentAttackerNum;
		public int absentDefenderNum;
		public List<PlayerBattleStatus> attackers;
		public List<PlayerBattleStatus> defenders;
		public int roundIndex;
		public bool showBattleCtrlWhenPlayBack = true;

		/// <summary>
		/// -1 means no map position was saved; Exit then focuses on the battle's own coordinates.
		/// </summary>
		public int mapX = -1;
		public int mapY = -1;
        public bool autoExit = true;
		public bool lastBattle = true;//是否是从战报中攻城最后一城

		/// <summary>
		/// Builds one status entry per fighter in the streak. Each non-final battle adds one entry,
		/// to the side given by its winner faction, and the final battle adds one entry to each
		/// side. Example: three battles where the first has winner_faction_id 0, the second has a
		/// nonzero id and the third is lastTurn. Defenders gets entries from battles one and three,
		/// attackers from battles two and three, and index 0 of each list starts InBattle.
		/// </summary>
		public void InitPlayers()
		{
			attackers = new List<PlayerBattleStatus>();
			defenders = new List<PlayerBattleStatus>();

			// Live battles have no streak to count, so both lists stay empty.
			if (runType == BattleV3.RunType.REALTIME) return;
			if (protoStreak == null) return;

			for (int i = 0; i < protoStreak.Count; i++)
			{
				var proto = protoStreak[i];
				// A single-battle streak is treated as final even when lastTurn is false.
				if (proto.lastTurn || 1 == protoStreak.Count)
				{
					var attackStatus = new PlayerBattleStatus();
					attackStatus.battleStatus = PlayerBattleStatus.BattleStatus.Waiting;
					attackers.Add(attackStatus);

					var defendStatus = new PlayerBattleStatus();
					defendStatus.battleStatus = PlayerBattleStatus.BattleStatus.Waiting;
					defenders.Add(defendStatus);

					attackers[0].battleStatus = PlayerBattleStatus.BattleStatus.InBattle;
					defenders[0].battleStatus = PlayerBattleStatus.BattleStatus.InBattle;
				}
				else
				{
					if (0 == proto.result.winner_faction_id)
					{
						var defendStatus = new PlayerBattleStatus();
						defendStatus.battleStatus = PlayerBattleStatus.BattleStatus.Waiting;
						defenders.Add(defendStatus);
					}
					else
					{
						var attackStatus = new PlayerBattleStatus();
						attackStatus.battleStatus = PlayerBattleStatus.BattleStatus.Waiting;
						attackers.Add(attackStatus);
					}
				}
			}

			// For the arena, the absent counts are reduced by the fighters already listed, but
			// only when both counts are positive.
			if (watchType == BattleV3.WatchType.PVP_ARENA && absentAttackerNum > 0 && absentDefenderNum > 0)
			{
				absentAttackerNum -= attackers.Count;
				absentDefenderNum -= defenders.Count;
			}
		}

		/// <summary>
		/// Recomputes statuses after ExitPlayback has removed the finished battle from protoStreak.
		/// Every entry is first set to Died. Then the remaining battles are counted per side using
		/// the same rule as InitPlayers. The entry at Count minus that count becomes InBattle and
		/// later entries Waiting. Example: two attackers and two defenders remain after a
		/// defender-won battle is removed, with one attacker-won battle and the final battle left.
		/// attackCount is 2 and defendCount 1, so attackers[0] is InBattle and attackers[1]
		/// Waiting, while defenders[1] is InBattle and defenders[0] stays Died.
		/// </summary>
		public void UpdatePlayer()
		{
            if (protoStreak == null || protoStreak.Count <= 0) return;
            if ((attackers.Count <= 0) && (defenders.Count <= 0)) return;

			for (int i = 0; i < attackers.Count; i++ )
			{
				attackers[i].battleStatus = PlayerBattleStatus.BattleStatus.Died;
			}
			for (int i = 0; i < defenders.Count; i++)
			{
				defenders[i].battleStatus = PlayerBattleStatus.BattleStatus.Died;
			}

			int attackCount = 0;
			int defendCount = 0;
			for (int i = 0; i < protoStreak.Count; i++)
			{
				var proto = protoStreak[i];
				// Uses >= here where InitPlayers uses ==; both are true for a one-entry streak.
				if (proto.lastTurn || 1 >= protoStreak.Count)
				{
                    attackCount += 1;
                    defendCount += 1;
				}
				else
				{
					if (0 == proto.result.winner_faction_id)
					{
						defendCount += 1;
					}
					else
					{
						attackCount += 1;
					}
				}
			}

			attackers[attackers.Count - attackCount].battleStatus = PlayerBattleStatus.BattleStatus.InBattle;
			defenders[defenders.Count - defendCount].battleStatus = PlayerBattleStatus.BattleStatus.InBattle;

			for (int i = attackers.Count - attackCount + 1; i < attackers.Count; i++)
			{
				attackers[i].battleStatus = PlayerBattleStatus.BattleStatus.Waiting;
			}

			for (int i = defenders.Count - defendCount + 1; i < defenders.Count; i++)
			{
				defenders[i].battleStatus = PlayerBattleStatus.BattleStatus.Waiting;
			}
		}

		/// <summary>
		/// A streak of two or more starts round numbering at 1 and marks the first battle as not
		/// the last. Live battles and single replays use round 0, which NextRound never advances.
		/// </summary>
		public void InitRoundIndex()
		{
			if (runType == BattleV3.RunType.REALTIME || protoStreak == null)
			{
				roundIndex = 0;
			}
			else if (1 >= protoStreak.Count)
			{
				lastBattle = true;
				roundIndex = 0;
			}
			else
			{
				lastBattle = false;
				roundIndex = 1;
			}
		}

		/// <summary>
		/// Example: a three-battle streak starts at round 1. After the first exit two battles
		/// remain, so the round becomes 2 and lastBattle stays false. After the second exit one
		/// battle remains, so the round becomes 3 and lastBattle becomes true.
		/// </summary>
		public void NextRound()
		{
			if (roundIndex > 0)
			{
				++roundIndex;
			}

			if (protoStreak.Count <= 1)
			{
				lastBattle = true;
			}
		}
	}

	private Ticket curTicket;
	/// <summary>
	/// Rows follow the REALTIME and PLAYBACK comments, and columns follow the integer value of the
	/// watch type, so the enum order must match this layout.
	/// </summary>
	private Action[,] workers;

	void Start()
	{
		// The grid is built only once, even if Start runs again.
		if (null == workers)
		{
			workers = new Action[,]
			{
				{ /* REALTIME */
					Worker_Realtime_SELF_CITY,
					Worker_Realtime_PVP_CITY,
					Worker_Realtime_PVP_WILD,
					Worker_Realtime_PVE_WILD,
					Worker_Playback_PVP_ARENA,
				},
				{ /* PLAYBACK */
					Worker_Playback_PVP_CITY,
					Worker_Playback_PVP_CITY,
					Worker_Playback_PVP_WILD,
					Worker_Playback_PVE_WILD,
					Worker_Playback_PVP_ARENA,
				},
			};
		}

		AddListener(EventId.BattleSpectatorAddCallback, OnAddCallback);
		AddListener(EventId.BattleSpectatorRealtime, DistributeRealTime);
		AddListener(EventId.BattleSpectatorPlayback, DistributePlayback);
        AddListener(EventId.ReloginSuccess, this.OnReLoginSuccess);
        AddListener(EventId.ReloginQuitBattleCall, this.OnReLoginQuitBattleCall);
		// Another system starting the cloud mask drops the current ticket. StartCloud sets
		// preventSelf while it posts, so the module's own cloud does not clear its ticket. This
		// only covers listeners that run inside that Post call.
		AddListener(EventId.StartGlobalCloudMask,
			delegate (object param)
			{
				if (!this.preventSelf)
				{
					this.curTicket = null;
				}
			}
		);
		AddListener(EventId.ClearBattleEndCallBack,
			delegate(object param)
			{		
				this.endCallBack = null;
			}
		);
	}

    /// <summary>
    /// Leaving a live battle on relogin goes through ExitRealtime, which first looks for a newer
    /// battle at the same place.
    /// </summary>
    private void OnReLoginQuitBattleCall(object param)
    {
        if(this.curTicket != null)
        {
            if(this.curTicket.runType == BattleV3.RunType.REALTIME)
            {
                this.ExitRealtime();
            }
        }
    }

    private void OnReLoginSuccess(object param)
    {
        if(this.curTicket != null)
        {
            if(this.curTicket.runType == BattleV3.RunType.PLAYBACK)
            {
                
            }
            else if(this.curTicket.runType == BattleV3.RunType.REALTIME)
            {
                App.EventMgr.Post(EventId.ReloginQuitBattleCheckCloudFinish, null);
            }
        }
    }

	/// <summary>
	/// The as-cast stores null if the parameter is not a BattleEndCallback, which removes any
	/// earlier callback.
	/// </summary>
	void OnAddCallback(object param)
	{
		this.endCallBack = param as BattleEndCallback;
	}

	void DistributeRealTime(object param)
	{
		proto_structs.Battle proto = param as proto_structs.Battle;
		// A repeat notice for the battle already being watched is ignored, so the scene is not
		// loaded again.
		if (null != curTicket && curTicket.proto.id == proto.id)
		{
			return;
		}

		Ticket newTicket = new Ticket();
		newTicket.proto = param as proto_structs.Battle;
		newTicket.runType = BattleV3.RunType.REALTIME;
		// Any battle type not listed throws, so a new type needs a case here and a matching worker
		// column.
		switch (proto.type)
		{
			case proto_structs.BattleType.BATTLE_TYPE_CITY:
			case proto_structs.BattleType.BATTLE_TYPE_CITY_MASS:
				newTicket.watchType = BattleV3.WatchType.PVP_CITY;
				break;
			case proto_structs.BattleType.BATTLE_TYPE_PRIVATE_RAID:
				newTicket.watchType = BattleV3.WatchType.PVE_WILD;
				break;
			case proto_structs.BattleType.BATTLE_TYPE_WILD:
				newTicket.watchType = BattleV3.WatchType.PVP_WILD;
				break;
			case proto_structs.BattleType.BATTLE_TYPE_FRONTIER_FORTRESS:
				newTicket.watchType = BattleV3.WatchType.PVP_WILD;
				break;
			case proto_structs.BattleType.BATTLE_TYPE_BOSS_SUMMON:
				newTicket.watchType = BattleV3.WatchType.PVE_WILD;
				break;
			case proto_structs.BattleType.BATTLE_TYPE_TREASURE:
				newTicket.watchType = BattleV3.WatchType.PVP_WILD;
				break;
			case proto_structs.BattleType.BATTLE_TYPE_ALLIANCE_TERRITORY:
				newTicket.watchType = BattleV3.WatchType.PVP_WILD;
                break;
            case proto_structs.BattleType.BATTLE_TYPE_PVE_BOSS:
                newTicket.watchType = BattleV3.WatchType.PVE_WILD;
                break;
            case proto_structs.BattleType.BATTLE_TYPE_CAPITAL_WAR:
                newTicket.watchType = BattleV3.WatchType.PVP_WILD;
                break;
            default:
				throw new NotImplementedException();
		}

		if (App.SceneMgr.IsInCityScene)
		{
			newTicket.entrypoint = EntryPoint.CITY_VIEW;
		}
		else if (App.SceneMgr.IsInMapScene)
		{
			newTicket.entrypoint = EntryPoint.MAP_VIEW;
		}
		else if (App.SceneMgr.IsInBattleScene)
		{
			newTicket.entrypoint = EntryPoint.OTHER_BATTLE;
		}
		else
		{
			newTicket.entrypoint = EntryPoint.CITY_VIEW;
		}

        App.ProxyMgr.BattleUIProxy.Dispose();
		Distribute(newTicket);
	}

	/// <summary>
	/// The argument's BattleList must have at least one entry, because index 0 is read at once. Its
	/// items are copied into a new list, so ExitPlayback's removals do not change the caller's
	/// list.
	/// </summary>
	void DistributePlayback(object param)
	{
		BattleSpectatorArg arg = param as BattleSpectatorArg;
		var newTicket = new Ticket();
		newTicket.protoStreak = new List<proto_structs.Battle>();
		newTicket.protoStreak.AddRange(arg.BattleList);
		newTicket.absentAttackerNum = arg.AbsentAttackerNum;
		newTicket.absentDefenderNum = arg.AbsentDefenderNum;
		newTicket.showBattleCtrlWhenPlayBack = arg.showBattleCtrlWhenPlayBack;
		newTicket.proto = newTicket.protoStreak[0];

		var proto = newTicket.protoStreak[0];
		switch (proto.type)
		{
			case proto_structs.BattleType.BATTLE_TYPE_CITY:
			case proto_structs.BattleType.BATTLE_TYPE_CITY_MASS:
				newTicket.watchType = BattleV3.WatchType.PVP_CITY;
				break;
			case proto_structs.BattleType.BATTLE_TYPE_PRIVATE_RAID:
				newTicket.watchType = BattleV3.WatchType.PVE_WILD;
				break;
			case proto_structs.BattleType.BATTLE_TYPE_WILD:
				newTicket.watchType = BattleV3.WatchType.PVP_WILD;
				break;
			case proto_structs.BattleType.BATTLE_TYPE_FRONTIER_FORTRESS:
				newTicket.watchType = BattleV3.WatchType.PVP_WILD;
				break;
            case proto_structs.BattleType.BATTLE_TYPE_CAPITAL_WAR:
                newTicket.watchType = BattleV3.WatchType.PVP_WILD;
                break;
			case proto_structs.BattleType.BATTLE_TYPE_BOSS_SUMMON:
				newTicket.watchType = BattleV3.WatchType.PVE_WILD;
				break;
			case proto_structs.BattleType.BATTLE_TYPE_TREASURE:
				newTicket.watchType = BattleV3.WatchType.PVP_WILD;
				break;
			case proto_structs.BattleType.BATTLE_TYPE_ALLIANCE_TERRITORY:
				newTicket.watchType = BattleV3.WatchType.PVP_WILD;
				break;
			case proto_structs.BattleType.BATTLE_TYPE_ARENA:
				newTicket.watchType = BattleV3.WatchType.PVP_ARENA;
				newTicket.autoExit = arg.autoExit;
				break;
            case proto_structs.BattleType.BATTLE_TYPE_PVE_BOSS:
                newTicket.watchType = BattleV3.WatchType.PVE_WILD;
                break;
			case proto_structs.BattleType.BATTLE_TYPE_CHALLENGE_MISSION:
				newTicket.watchType = BattleV3.WatchType.PVP_CITY;
				newTicket.autoExit = arg.autoExit;
				// The hide-layout event is only hooked up when the replay starts from the city
				// scene.
				if (App.SceneMgr.CurrentSceneId == SceneId.scn_city)
				{
					newTicket.onSwitchedTo = () =>
					{
						App.EventMgr.PostLuaEvent("hideGameLevelLayout", null);
					};
				}
				break;
            case proto_structs.BattleType.BATTLE_TYPE_CITY_WAR:
                newTicket.watchType = BattleV3.WatchType.PVP_WILD;
                break;
			default:
				throw new NotImplementedException();
		}

		newTicket.runType = BattleV3.RunType.PLAYBACK;

		if (App.SceneMgr.IsInCityScene)
		{
			newTicket.entrypoint = EntryPoint.CITY_VIEW;
		}
		else if (App.SceneMgr.IsInMapScene)
		{
			newTicket.entrypoint = EntryPoint.MAP_VIEW;
			// The current map position is saved so that Exit can focus back on it.
			newTicket.mapX = MapView.Current.At.x;
			newTicket.mapY = MapView.Current.At.y;
		}
        else
        {
            newTicket.entrypoint = EntryPoint.UNKNOWN;
        }

		// Players must be set up before the round index, and both before Distribute, because the
		// workers copy these fields into the scene argument.
		newTicket.InitPlayers();
		newTicket.InitRoundIndex();

        App.ProxyMgr.BattleUIProxy.Dispose();
		// The worker only runs after all dialogs have closed.
		App.GUIMgr.CloseAllDialogs(() => Distribute(newTicket));
	}

	void Distribute(Ticket newTicket)
	{
		// A live battle opened from inside another battle inherits the earlier ticket's return
		// point and callbacks. Exiting then goes back to where the first watch began, not to the
		// battle scene.
		if (curTicket != null && newTicket.entrypoint == EntryPoint.OTHER_BATTLE)
		{
			Utils.Assert(newTicket.runType == BattleV3.RunType.REALTIME, "");
			newTicket.entrypoint = curTicket.entrypoint;
			newTicket.mapX = curTicket.mapX;
			newTicket.mapY = curTicket.mapY;
			newTicket.onAllExit = curTicket.onAllExit;
			newTicket.onSwitchedBack = curTicket.onSwitchedBack;
		}

		curTicket = newTicket;
		workers[(int)curTicket.runType, (int)curTicket.watchType]();
	}

	/// <summary>
	/// Ticket-specified uncover settings override the worker's choice; otherwise the worker's
	/// values are left as they are.
	/// </summary>
	void StartCloud(CloudMaskArg cloudArg)
	{
		if (curTicket.specifiedUncoverEvtId != EventId.None)
		{
			cloudArg.uncoverEventId = curTicket.specifiedUncoverEvtId;
			cloudArg.uncoverPredicate = curTicket.specifiedUncoverChecker;
		}
		preventSelf = true;
		App.EventMgr.Post(EventId.StartGlobalCloudMask, cloudArg);
		preventSelf = false;
	}


	/// <summary>
	/// Switches scene without a scene argument.
	/// </summary>
	void Worker_Realtime_SELF_CITY()
	{
		CloudMaskArg cloudArg = new CloudMaskArg();
		cloudArg.onFinishCover = () =>
		{
			App.SceneMgr.SwitchToScene(SceneId.scn_pvp_city);
		};
		cloudArg.onStartUncover = curTicket.onSwitchedTo;
		cloudArg.uncoverEventId = EventId.RealtimeBattleReadyToPlay;
		StartCloud(cloudArg);
	}

	void Worker_Realtime_PVP_CITY()
	{
		ScenePvP_CITY.PVPCityArg arg = new ScenePvP_CITY.PVPCityArg();
		arg.retp = BattleV3.RunType.REALTIME;
		arg.attackerPlayerId = curTicket.proto.attacker.player_id;
		arg.defenderPlayerId = curTicket.proto.defender.player_id;
		arg.defenderCampType = (proto_structs.CampType)curTicket.proto.defender_camp;
		arg.battleData = curTicket.proto;
		// The scene calls this when the live fight ends; ExitRealtime then decides whether to
		// follow on to another battle.
		arg.exitCallback = ExitRealtime;

		CloudMaskArg cloudArg = new CloudMaskArg();
		cloudArg.onFinishCover = () =>
		{
			App.SceneMgr.SwitchToScene(SceneId.scn_pvp_city, arg);
		};
		cloudArg.onStartUncover = curTicket.onSwitchedTo;
		cloudArg.uncoverEventId = EventId.RealtimeBattleReadyToPlay;
		cloudArg.onFinishUncover = () =>
		{
		};
		StartCloud(cloudArg);
	}

	void Worker_Realtime_PVE_WILD()
	{
		ScenePvE.PVEWildArg arg = new ScenePvE.PVEWildArg();
		arg.retp = BattleV3.RunType.REALTIME;
		arg.attackerPlayerId = curTicket.proto.attacker.player_id;
		arg.battleData = curTicket.proto;
		arg.exitCallback = ExitRealtime;

        CloudMaskArg cloudArg = new CloudMaskArg();
		cloudArg.onFinishCover = () =>
		{
			App.SceneMgr.SwitchToScene(SceneId.scn_pve_wild, arg);
		};
		cloudArg.onStartUncover = curTicket.onSwitchedTo;
		cloudArg.uncoverEventId = EventId.RealtimeBattleReadyToPlay;
		cloudArg.onFinishUncover = () =>
		{
		};
		StartCloud(cloudArg);
	}	
	
	void Worker_Realtime_PVP_WILD()
	{
		ScenePvP_Wild.PVPWildArg arg = new ScenePvP_Wild.PVPWildArg();
		arg.retp = BattleV3.RunType.REALTIME;
		arg.attackerPlayerId = curTicket.proto.attacker.player_id;
		arg.defenderPlayerId = curTicket.proto.defender.player_id;
		arg.battleData = curTicket.proto;
		arg.exitCallback = ExitRealtime;

        CloudMaskArg cloudArg = new CloudMaskArg();
		cloudArg.onFinishCover = () =>
		{
			App.SceneMgr.SwitchToScene(SceneId.scn_pvp_wild, arg);
		};
		cloudArg.onStartUncover = curTicket.onSwitchedTo;
		cloudArg.uncoverEventId = EventId.RealtimeBattleReadyToPlay;
		cloudArg.onFinishUncover = () =>
		{
		};
		StartCloud(cloudArg);
	}


	void Worker_Playback_PVP_CITY()
	{
		ScenePvP_CITY.PVPCityArg arg = new ScenePvP_CITY.PVPCityArg();
		arg.retp = BattleV3.RunType.PLAYBACK;
		arg.defenderCampType = (proto_structs.CampType)curTicket.proto.defender_camp;
		arg.battleData = curTicket.proto;
		arg.exitCallback = ExitPlayback;
		arg.absentAttackerNum = curTicket.absentAttackerNum;
		arg.absentDefenderNum = curTicket.absentDefenderNum;
		arg.attackers = curTicket.attackers;
		arg.defenders = curTicket.defenders;
		arg.roundIndex = curTicket.roundIndex;
		arg.lastBattle = curTicket.lastBattle;
        arg.showBattleCtrlWhenPlayBack = curTicket.showBattleCtrlWhenPlayBack;
        
        // Only when no flag forces a transition and the city battle scene is already loaded does
        // the replay reload in place, with no cloud.
        if (AppEnv.IsFTE || curTicket.autoExit || App.SceneMgr.CurrentSceneId != SceneId.scn_pvp_city)
        {
            CloudMaskArg cloudArg = new CloudMaskArg();
            cloudArg.onFinishCover = () =>
            {
                App.SceneMgr.SwitchToScene(SceneId.scn_pvp_city, arg);
            };
            cloudArg.onStartUncover = curTicket.onSwitchedTo;
            cloudArg.uncoverEventId = EventId.SceneLoaded;
            // Uncovers only when the SceneLoaded payload equals this scene's fixed value; the
            // workers' other replay branches each compare with their own value.
            cloudArg.uncoverPredicate = (obj) => (int)obj == 2;
            cloudArg.onFinishUncover = () =>
            {
            };
            StartCloud(cloudArg);
        }
        else
        {
            // Reloading in place skips the cloud, so onSwitchedTo and any specified uncover event
            // are not used on this path.
            App.SceneMgr.ReloadScene(arg);
        }
	}

	void Worker_Playback_PVE_WILD()
	{
		ScenePvE.PVEWildArg arg = new ScenePvE.PVEWildArg();
		arg.retp = BattleV3.RunType.PLAYBACK;
		arg.battleData = curTicket.proto;
		arg.exitCallback = ExitPlayback;
		arg.absentAttackerNum = curTicket.absentAttackerNum;
		arg.absentDefenderNum = curTicket.absentDefenderNum;
		arg.attackers = curTicket.attackers;
		arg.defenders = curTicket.defenders;
		arg.roundIndex = curTicket.roundIndex;
		arg.lastBattle = curTicket.lastBattle;
        arg.showBattleCtrlWhenPlayBack = curTicket.showBattleCtrlWhenPlayBack;

        CloudMaskArg cloudArg = new CloudMaskArg();
		cloudArg.onFinishCover = () =>
		{
			App.SceneMgr.SwitchToScene(SceneId.scn_pve_wild, arg);
		};
		cloudArg.onStartUncover = curTicket.onSwitchedTo;
		cloudArg.uncoverEventId = EventId.SceneLoaded;
		cloudArg.uncoverPredicate = (obj) => (int)obj == 3;
		cloudArg.onFinishUncover = () =>
		{
		};
		StartCloud(cloudArg);
	}

	void Worker_Playback_PVP_WILD()
	{
		ScenePvP_Wild.PVPWildArg arg = new ScenePvP_Wild.PVPWildArg();
		arg.retp = BattleV3.RunType.PLAYBACK;
		arg.battleData = curTicket.proto;
		arg.exitCallback = ExitPlayback;
		arg.absentAttackerNum = curTicket.absentAttackerNum;
		arg.absentDefenderNum = curTicket.absentDefenderNum;
		arg.attackers = curTicket.attackers;
		arg.defenders = curTicket.defenders;
		arg.roundIndex = curTicket.roundIndex;
		arg.lastBattle = curTicket.lastBattle;
        arg.showBattleCtrlWhenPlayBack = curTicket.showBattleCtrlWhenPlayBack;

        CloudMaskArg cloudArg = new CloudMaskArg();
		cloudArg.onFinishCover = () =>
		{
			App.SceneMgr.SwitchToScene(SceneId.scn_pvp_wild, arg);
		};
		cloudArg.onStartUncover = curTicket.onSwitchedTo;
		cloudArg.uncoverEventId = EventId.SceneLoaded;
		cloudArg.uncoverPredicate = (obj) => (int)obj == 6;
		cloudArg.onFinishUncover = () =>
		{
		};
		StartCloud(cloudArg);
	}

	void Worker_Playback_PVP_ARENA()
	{
		ScenePvP_Arena.PVPCityArenaArg arg = new ScenePvP_Arena.PVPCityArenaArg();
		arg.retp = BattleV3.RunType.PLAYBACK;
		arg.battleData = curTicket.proto;
		arg.exitCallback = ExitPlayback;
		arg.absentAttackerNum = curTicket.absentAttackerNum;
		arg.absentDefenderNum = curTicket.absentDefenderNum;
		arg.attackers = curTicket.attackers;
		arg.defenders = curTicket.defenders;
		arg.roundIndex = curTicket.roundIndex;
		arg.lastBattle = curTicket.lastBattle;
        arg.showBattleCtrlWhenPlayBack = curTicket.showBattleCtrlWhenPlayBack;

        // Same choice as the city replay: reload in place only when already in the arena scene
        // with no flag forcing a transition.
        if (AppEnv.IsFTE || curTicket.autoExit || App.SceneMgr.CurrentSceneId != SceneId.scn_pvp_arena)
        {
            CloudMaskArg cloudArg = new CloudMaskArg();
            cloudArg.onFinishCover = () =>
            {
                App.SceneMgr.SwitchToScene(SceneId.scn_pvp_arena, arg);
            };
            cloudArg.onStartUncover = curTicket.onSwitchedTo;
            cloudArg.uncoverEventId = EventId.SceneLoaded;
            cloudArg.uncoverPredicate = (obj) => (int)obj == 8;
            cloudArg.onFinishUncover = () =>
            {
            };
            StartCloud(cloudArg);
        }
        else
        {
            App.SceneMgr.ReloadScene(arg);
        }
	}	


	/// <summary>
	/// Polls for another battle at the same world coordinates. If a new, unexpired battle with a
	/// different id turns up, it replaces curTicket.proto and the same worker runs again. Otherwise
	/// it retries, then ends the watch. The fetch tasks stop when the cloud mask starts.
	/// </summary>
	void ExitRealtime(bool exitAll = false)
	{
		if (null == curTicket) return;

		// retry is captured by the shared onData closure, so the count carries across retries.
		// Example: if every reply repeats the same id, retries 1 to 3 are sent and the fourth
		// reply leads to CurtainCall.
		int retry = 0;
		int worldX = (int)curTicket.proto.x;
		int worldY = (int)curTicket.proto.y;
		// A failed fetch ends the watch at once, with no retry.
		SocketMgr.FailCallbak onFail = () => CurtainCall();
        BattleProxy.OnBattleDataCallback onData = null;
        // onData is declared before it is assigned so that the retry branch can pass the same
        // delegate to the next fetch.
        onData = delegate (proto_structs.RpBattleInfo bi)
		{
			var proto = curTicket.proto;
			if (null != bi.info && !BattleProxy.IsBattleExpired(bi.info) && bi.info.id != proto.id)
			{
				curTicket.proto = bi.info;
				var action = workers[(int)curTicket.runType, (int)curTicket.watchType];
				action();
			}
			else if (retry < MAX_RETRY_TIMES)
			{
				++retry;
				FetchBattleTask.Arg retryArg = new FetchBattleTask.Arg();
				retryArg.x = worldX;
				retryArg.y = worldY;
				retryArg.interruptedEventId = EventId.StartGlobalCloudMask;
				retryArg.delay = 1.0f;
				retryArg.onFail = onFail;
				retryArg.onData = onData;
				App.TaskMgr.Exec(new FetchBattleTask(retryArg));
			}
			else
			{
				CurtainCall();
			}
		};

		FetchBattleTask.Arg arg = new FetchBattleTask.Arg();
		arg.x = worldX;
		arg.y = worldY;
		arg.interruptedEventId = EventId.StartGlobalCloudMask;
		arg.onFail = onFail;
		arg.onData = onData;
		App.TaskMgr.Exec(new FetchBattleTask(arg));
	}

	/// <summary>
	/// With exitAll, the rest of the streak is skipped. Otherwise the finished battle is removed
	/// and the next one is played with the same ticket.
	/// </summary>
	void ExitPlayback(bool exitAll = false)
	{
		if (null == curTicket) return;

		if (exitAll)
		{
			CurtainCall();
		}
		else
		{
			curTicket.protoStreak.RemoveAt(0);
			if (curTicket.protoStreak.Count <= 0)

			{
				CurtainCall();
				return;
			}

			// proto must change before UpdatePlayer, NextRound and Distribute, because the worker
			// reads all of them from curTicket.
			curTicket.proto = curTicket.protoStreak[0];
			curTicket.UpdatePlayer();

			curTicket.NextRound();
			Distribute(curTicket);
		}
	}

	/// <summary>
	/// True only while StartCloud is posting its own cloud event.
	/// </summary>
	bool preventSelf = false;

	/// <summary>
	/// A coroutine that ends the watch right away and yields nothing.
	/// </summary>
	IEnumerator StopWatching()
	{
		CurtainCall();
		yield break;
	}

	/// <summary>
	/// The registered end callback takes over instead of the scene return only when all of these
	/// hold: a callback exists, neither FTE flag is set, the unlock check returns 0 and autoExit is
	/// false. In every other case Exit runs.
	/// </summary>
	void CurtainCall()
	{
        if(null != endCallBack && !AppEnv.IsFTE && !AppEnv.IsTriggerFTE && FTETriggerCondition.GetCurrentGameLevelUnlockFTE() == 0 && !curTicket.autoExit)
        {
            endCallBack();
			endCallBack = null;
        }
        else
        {
            Exit();
        }
	}

	/// <summary>
	/// A registered end callback is added to onAllExit, so it runs after the switch back to the
	/// entry scene, and it clears itself when it runs.
	/// </summary>
	void Exit()
	{
		if (null != endCallBack)
		{
			Action action = () =>
			{				
				endCallBack();
				endCallBack = null;
			};
			curTicket.onAllExit += action;
		}

		if (null == curTicket)
		{
			return;
		}

		// Entry points other than CITY_VIEW and MAP_VIEW, including UNKNOWN, also return to the
		// city.
		if (curTicket.entrypoint == EntryPoint.CITY_VIEW)
		{
            if(AppEnv.IsFTE && App.ProxyMgr.GameLevelProxy.GetCurrectMissionLevel() == 2)
            {
                FTEModule.SendFteEventLog(52, 3, true);
                AppEnv.IsFTEFakeFode = false;
                App.EventMgr.Post(EventId.FteBeginConnectServer, null);
                GameUtils.SwitchToCityScene(curTicket.onSwitchedBack, curTicket.onAllExit, FTEUtils.WaitForCreateUser());
            }
            else
            {
			    GameUtils.SwitchToCityScene(curTicket.onSwitchedBack, curTicket.onAllExit);
            }
		}
		else if (curTicket.entrypoint == EntryPoint.MAP_VIEW)
		{
			SceneMap.EnterArg arg = new SceneMap.EnterArg();
			arg.action = SceneMap.EnterArg.Action.FocusOnTile;
			// Uses the saved map position when both coordinates are set, and otherwise the
			// battle's own position.
			if (curTicket.mapX >= 0 && curTicket.mapY >= 0)
			{
				arg.coord = new Coord(curTicket.mapX, curTicket.mapY);
			}
			else
			{
				arg.coord = new Coord((int)curTicket.proto.x, (int)curTicket.proto.y);
			}
			GameUtils.SwitchToMapScene(arg, curTicket.onSwitchedBack, curTicket.onAllExit);
		}
		else
		{
			GameUtils.SwitchToCityScene(curTicket.onSwitchedBack, curTicket.onAllExit);
		}

        App.ProxyMgr.BattleUIProxy.Dispose();
		// Clearing the ticket ends the session; later exit calls return early until a new battle
		// is distributed.
		curTicket = null;
	}
}
