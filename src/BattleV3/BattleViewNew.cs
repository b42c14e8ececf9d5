/*
 * Runs the on-screen battle. Init builds the input handling and takes the shared BattlePlayer, and
 * outside the city scene it also builds the battle UI. PrepareBattle or PrepareFTEBattle then
 * gives the battle input to the player and to a Lua function and attaches the fighter displays.
 * After that, StartRunBattle or StartFTEBattle starts playback, and OnUpdate advances the player
 * on each UpdateMgr tick. Once the player reports it has ended, EndBattle stops playback, decides
 * whether a result dialog is shown and who won, then runs the exit callback. InteractiveManager
 * records clicks during play and plays the opening camera tween.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SLua;
using UnityEngine;
using proto_structs;

namespace BattleV3
{
	//必须是逻辑和表现分离的代码
	public class BattleViewNew : MonoBehaviour
	{
		/// <summary>
		/// Set in Awake and cleared in OnDestroy. A second instance's Awake overwrites it.
		/// </summary>
		public static BattleViewNew Instance{get;set;}

		public Transform ActorRoot;
		public Transform StandardRotate;
		public Material BattleActorMat;

		private BattlePlayer player;
		private BattleUIManager uiManager;
		private InteractiveManager interactiveManager;

		/// <summary>
		/// Guards OnUpdate, LateUpdate and UpdateUI. It is true only between Init and Dispose.
		/// </summary>
		private bool initialized;
		private Action<bool> exitCallback;
		/// <summary>
		/// Holds the id of the battle last passed to PrepareBattle. SetRealTimeBattle compares the
		/// cached battle list against it.
		/// </summary>
		private string prevBattleID;
		private GameObject battle_ui_prefab;
		private GameObject battle_ui_game_object;
		/// <summary>
		/// Holds the scene id at the last opening tween, so the camera tween plays only when the
		/// scene has changed.
		/// </summary>
		private SceneId currentSceneID;

        #region MonoBehaviour Functions
		private void Awake()
		{
			Instance = this;
		}

		void Start()
		{
			// Updates come through UpdateMgr rather than Unity's Update. OnDestroy removes the
			// same delegate.
			App.UpdateMgr.AddUpdate(OnUpdate);
		}
		
		void LateUpdate()
		{
			if(!initialized)
				return;

			interactiveManager.Update();
		}
		
		void OnDestroy()
		{
			App.UpdateMgr.RmvUpdate(OnUpdate);
			Instance = null;
		}
		#endregion

        #region Properties
		public WatchType WatchType{get;private set;}
		public RunType RunType{get;private set;}
		public Battle BattleData{get;private set;}
        #endregion

		/// <summary>
		/// The battle UI is built only outside the city scene. Dispose uses the same test to decide
		/// whether to destroy it.
		/// </summary>
		public void Init(WatchType watchType, RunType runType, Action<bool> exitCallback, string attackerId = "", string defenderId = "")
		{
			if (!App.SceneMgr.IsInCityScene) {
				InitBattleUIView ();
			}

			uiManager = new BattleUIManager();
			interactiveManager = new InteractiveManager();
			player = BattlePlayer.Instance;

			WatchType = watchType;
			RunType = runType;
			this.exitCallback = exitCallback;

			interactiveManager.Init();
			// SetBattleData runs before initialized is set. In realtime mode it acts only when
			// BattleData is already set.
			SetBattleData();
			initialized = true;
		}
		
		/// <summary>
		/// Order: restore the main chrome, drop input, stop playback (which detaches displays),
		/// then destroy the UI object.
		/// </summary>
		public void Dispose()
		{
			if(App.GUIMgr.MainChrome != null)
				App.GUIMgr.MainChrome.ResumeFromHide();
			
			interactiveManager.DestroyInteractive();

			StopRunBattle();

			initialized = false;

			if (!App.SceneMgr.IsInCityScene) {
				DestroyBattleUIView ();
			}
		}

		/// <summary>
		/// The mediator is added as a component and taken through OnRegister and then OnOpen.
		/// DestroyBattleUIView reverses this with OnBeforeRemove and OnRemove before destroying the
		/// object and unloading BattleUI.
		/// </summary>
		void InitBattleUIView()
		{
			App.ResMgr.Load<GameObject>("BattleUI",(GameObject obj) => {
				battle_ui_prefab = obj;
			},(string error) => {
				DebugLogger.LogError(error,DebuggerType.Common);
			});

			battle_ui_game_object = Instantiate(battle_ui_prefab) as GameObject;
			Utils.AddChildAndReset(App.GUIMgr.uiContainer, battle_ui_game_object, true, true);

			var mediator = battle_ui_game_object.AddComponent (typeof(BattleUIMediator)) as IMediator;
			mediator.OnRegister ();
			mediator.OnOpen (null);
		}

		void DestroyBattleUIView()
		{
			var ui_mediator = battle_ui_game_object.GetComponent<BattleUIMediator> ();
			ui_mediator.OnBeforeRemove ();
			ui_mediator.OnRemove ();
			GameObject.Destroy (battle_ui_game_object);
			battle_ui_game_object = null;
			App.ResMgr.Unload ("BattleUI", typeof(GameObject));
		}
		
		/// <summary>
		/// Finishing waits while App.IsCloudMaskRunning is true, so an ended battle is finished on
		/// the first tick after the mask stops.
		/// </summary>
		void OnUpdate()
		{
			if(!initialized)
				return;
			
			if (player.IsPlaying)
				player.OnUpdate();
			
			if (player.IsEnded && !App.IsCloudMaskRunning)
				AutoFinishRunBattle();
		}

		public void UpdateUI()
		{
			if(!initialized)
				return;

			uiManager.OnUpdate();
		}

		public void SetBattleData()
		{
			if (RunType == RunType.REALTIME) {
                SetRealTimeBattle();
			}
		}

		/// <summary>
		/// Ends the battle using the first cached entry whose id differs from prevBattleID or that
		/// is closed, and makes at most one EndBattle call. Example: with battle A shown and a list
		/// of [B, A], EndBattle receives B. An empty list does nothing.
		/// </summary>
		void SetRealTimeBattle()
		{
			if(BattleData != null) {
				foreach(var team in App.ProxyMgr.BattleProxy.BattleList) {
					if(team.id != prevBattleID || team.status == BattleStatus.BATTLE_STATUS_CLOSED) {
						EndBattle(team);
						break;
					}
				}
			}
		}

        /// <summary>
        /// Flattens attackers and then defenders into one list for the Lua OnStartBattleServer
        /// function, with Typ 0 for attackers and 1 for defenders. Load is always 0. Nothing is
        /// sent if the function is not defined.
        /// </summary>
        private void CallLuaBattle(BattleInput input, string battleId, ulong createAt)
        {
            LuaFunction func = LuaGameManager.instance().GetState().getFunction("OnStartBattleServer");
            if (func != null)
            {
                List<BattleInputToLua> dataList = new List<BattleInputToLua>();
                for (int i = 0; i < input.AttackerList.Count; i++)
                {
                    BattleInputToLua data = new BattleInputToLua();
                    FighterInput fighterInput = input.AttackerList[i];
                    data.Typ = 0;
                    data.UnitQty = fighterInput.Data.TroopQuantity;
                    data.UnitLife = fighterInput.Data.UnitAttr.Get(FighterAttrType.Life);
                    data.Attack = fighterInput.Data.UnitAttr.Get(FighterAttrType.Attack);
                    data.Defense = fighterInput.Data.UnitAttr.Get(FighterAttrType.Defense);
                    data.MoveSpeed = fighterInput.Data.UnitAttr.Get(FighterAttrType.MoveSpeed);
                    data.AttackSpeed = fighterInput.Data.UnitAttr.Get(FighterAttrType.AttackSpeed);
                    data.Range = fighterInput.Data.UnitAttr.Get(FighterAttrType.Range);
                    data.Hit = fighterInput.Data.UnitAttr.Get(FighterAttrType.Hit);
                    data.Dodge = fighterInput.Data.UnitAttr.Get(FighterAttrType.Dodge);
                    data.Crit = fighterInput.Data.UnitAttr.Get(FighterAttrType.Crit);
                    data.Impale = fighterInput.Data.UnitAttr.Get(FighterAttrType.Impale);
                    data.Load = 0;
                    data.PosInMarchTeam = fighterInput.Data.PosInMarchTeam;
                    data.UnitTypeIndex = BattleUtil.UnitNameToIndex(fighterInput.Data.TroopType);
                    dataList.Add(data);
                }
                for (int i = 0; i < input.DefenderList.Count; i++)
                {
                    BattleInputToLua data = new BattleInputToLua();
                    FighterInput fighterInput = input.DefenderList[i];
                    data.Typ = 1;
                    data.UnitQty = fighterInput.Data.TroopQuantity;
                    data.UnitLife = fighterInput.Data.UnitAttr.Get(FighterAttrType.Life);
                    data.Attack = fighterInput.Data.UnitAttr.Get(FighterAttrType.Attack);
                    data.Defense = fighterInput.Data.UnitAttr.Get(FighterAttrType.Defense);
                    data.MoveSpeed = fighterInput.Data.UnitAttr.Get(FighterAttrType.MoveSpeed);
                    data.AttackSpeed = fighterInput.Data.UnitAttr.Get(FighterAttrType.AttackSpeed);
                    data.Range = fighterInput.Data.UnitAttr.Get(FighterAttrType.Range);
                    data.Hit = fighterInput.Data.UnitAttr.Get(FighterAttrType.Hit);
                    data.Dodge = fighterInput.Data.UnitAttr.Get(FighterAttrType.Dodge);
                    data.Crit = fighterInput.Data.UnitAttr.Get(FighterAttrType.Crit);
                    data.Impale = fighterInput.Data.UnitAttr.Get(FighterAttrType.Impale);
                    data.Load = 0;
                    data.PosInMarchTeam = fighterInput.Data.PosInMarchTeam;
                    // Defender walls and towers get the fixed indices 7 and 6. Every other unit,
                    // attacker or defender, uses the troop-name lookup.
                    if (fighterInput.Data.Type == FighterType.Wall)
                        data.UnitTypeIndex = 7;
                    else
                    if (fighterInput.Data.Type == FighterType.Tower)
                        data.UnitTypeIndex = 6;
                    else
                        data.UnitTypeIndex = BattleUtil.UnitNameToIndex(fighterInput.Data.TroopType);
                    dataList.Add(data);
                }

                // Only the Lua call is timed. The timer is disposed when the using block ends.
                using (new GameUtils.PerfTimer("call lua battle"))
                {
                    func.call(dataList, battleId, createAt);
                }
            }
        }

        /// <summary>
        /// Realtime battles keep the map and chat buttons visible. Every other run type keeps only
        /// the map button.
        /// </summary>
        public void PrepareBattle(Battle battleData, bool isShowUI = true)
		{
			if(RunType == RunType.REALTIME)
			{
				HashSet<string> exceptBtns = new HashSet<string>();
				exceptBtns.Add("MapMenu");
				exceptBtns.Add("ChatMenu");
				App.GUIMgr.MainChrome.HideExceptHashSet(exceptBtns);
			}
			else
			{
				App.GUIMgr.MainChrome.HideExcept("MapMenu");
			}

			BattleData = battleData;
			prevBattleID = BattleData.id;
			// CallLuaBattle reads player.Input right after this, so SetInput must run first.
			player.SetInput(battleData);

            CallLuaBattle(player.Input, battleData.id, battleData.createdAt);

			player.SetSquad(ActorRoot);
			player.Init();

			App.ProxyMgr.BattleUIProxy.SetData();
			AttachRepresentation(isShowUI);

			if (currentSceneID != App.SceneMgr.CurrentSceneId) {
				interactiveManager.TweenCameraAtBeginning ();
				currentSceneID = App.SceneMgr.CurrentSceneId;
			}
		}

		/// <summary>
		/// Does nothing while the player is already playing. Otherwise it plays in realtime mode
		/// when RunType is REALTIME.
		/// </summary>
		public void StartRunBattle()
		{
			if(player.IsPlaying)
				return;
			
			player.Play(RunType == RunType.REALTIME);
		}

		/// <summary>
		/// Builds a placeholder Battle with empty troop infos and the local player id as the
		/// defender's player_id. The Lua call gets a fixed id and creation time. The UI is not
		/// connected here; StartFTEBattle connects it before playing.
		/// </summary>
		public void PrepareFTEBattle()
		{
			var input = BattleInput.CreateFTE();
			BattleData = new Battle();
			BattleData.attacker = new TroopInfo();
			BattleData.defender = new TroopInfo();
			BattleData.defender.player_id = App.ProxyMgr.PlayerProxy.playerId;
			player.SetFTEInput(input);

            CallLuaBattle(input, "ftebattle", (ulong)1024);

			player.SetSquad(ActorRoot);
			player.Init();

			App.ProxyMgr.BattleUIProxy.SetData();
			AttachRepresentation(false);
			
			if (currentSceneID != App.SceneMgr.CurrentSceneId) {
				interactiveManager.TweenCameraAtBeginning ();
				currentSceneID = App.SceneMgr.CurrentSceneId;
			}
		}

		public void StartFTEBattle()
		{
			uiManager.ConnectBattleUI();
			player.Play(false);
		}

		/// <summary>
		/// Does nothing unless the player is playing, so displays and UI proxy data are torn down
		/// only for a battle in progress.
		/// </summary>
		public void StopRunBattle()
		{
			if(!player.IsPlaying)
				return;

			DetachRepresentation();
			player.Stop();
			player.Dispose();
			App.ProxyMgr.BattleUIProxy.Dispose();
		}

		/// <summary>
		/// Clears the UI proxy data and runs the exit callback with exitAll false, without stopping
		/// the player.
		/// </summary>
		public void NextBattle()
		{
			App.ProxyMgr.BattleUIProxy.Dispose();
			App.TaskMgr.Exec(StopWatching(false));
		}

		/// <summary>
		/// When a result is shown, StopWatching is handed to the dialog instead of running here,
		/// and the current BattleData entry is removed from the cache. Otherwise the exit callback
		/// runs at once through TaskMgr.
		/// </summary>
		public void EndBattle(Battle battle, bool exitAll = false)
		{
			StopRunBattle();

			if (WillShowBattleResult(battle)) {
				bool winner_is_attacker = IsWin(battle);
				BattleUtil.ShowResultDialog (battle, winner_is_attacker, exitAll, StopWatching (exitAll));
				App.ProxyMgr.BattleProxy.DeleteBattleData (BattleData);
				BattleData = null;
			} else {
				App.TaskMgr.Exec(StopWatching(exitAll));
			}
		}

		/// <summary>
		/// Calling this only creates the enumerator. exitCallback runs when the enumerator is first
		/// advanced.
		/// </summary>
		private IEnumerator StopWatching(bool exitAll)
		{
			if(exitCallback != null)
				exitCallback(exitAll);
			
			yield break;
		}

		/// <summary>
		/// The checks run in order and the first that applies decides. A realtime battle that is
		/// neither on its last turn nor closed shows nothing. An arena battle shows nothing when it
		/// is shared or not on its last turn. A shared city or wild battle shows only on its last
		/// turn. Challenge missions always show. Otherwise realtime and playback battles show only
		/// when the player or the player's alliance is the attacker or defender.
		/// </summary>
		private bool WillShowBattleResult(Battle battle)
		{
			if (battle == null)
				return false;
			
			if(RunType == RunType.REALTIME &&
				!battle.lastTurn &&
				battle.status != BattleStatus.BATTLE_STATUS_CLOSED)
				return false;
			
			if(WatchType == WatchType.PVP_ARENA &&
				(App.ProxyMgr.BattleShareProxy.isShareBattle == true ||
				battle.lastTurn == false))
				return false;
			
			if((WatchType == WatchType.PVP_CITY || WatchType == WatchType.PVP_WILD) &&
				App.ProxyMgr.BattleShareProxy.isShareBattle == true)
				return battle.lastTurn == true;
			
			if (battle.type == BattleType.BATTLE_TYPE_CHALLENGE_MISSION)
				return true;
			
			if(RunType == RunType.REALTIME || RunType == RunType.PLAYBACK)
			{
				var playerProxy = App.ProxyMgr.PlayerProxy;
				var playerId = playerProxy.playerId;
				if(playerId == battle.attacker.player_id)
					return true;
					
				if(playerId == battle.defender.player_id)
					return true;
				
				if (App.ProxyMgr.AllianceProxy.HasAlliance()) {
					var allianceId = playerProxy.player.allianceId;
					if (allianceId == battle.attackerAllianceId)
						return true;

					if (allianceId == battle.defenderAllianceId)
						return true;
				}

				return false;
			}
			return false;
		}

		/// <summary>
		/// Attacker winning is read as a winner of 0, taken from the arena fight info for arena
		/// battles and from the result otherwise. Challenge missions invert it. Shared battles
		/// answer for the sharer's side; otherwise the player's side decides, then the alliance's
		/// side, and an unrelated viewer gets false. Example: in a shared battle won by the
		/// defender with the sharer as defender, the result is true.
		/// </summary>
		private bool IsWin(Battle battle)
		{
			if(battle == null)
				return false;

			ArenaProxy arenaProxy = App.ProxyMgr.ArenaProxy;
			PlayerProxy playerProxy = App.ProxyMgr.PlayerProxy;
			bool attackerWin = false;
			if (battle.type == BattleType.BATTLE_TYPE_ARENA) {
				attackerWin = (arenaProxy.arenaFightInfo.winner == 0);
			} else {
				attackerWin = (battle.result.winner_faction_id == 0);
			}
				
			if (battle.type == BattleType.BATTLE_TYPE_CHALLENGE_MISSION)
				return !attackerWin;
				
			if (App.ProxyMgr.BattleShareProxy.isShareBattle) {
				BattleShareProxy sp = App.ProxyMgr.BattleShareProxy;
				return (attackerWin && sp.sharerIsAttacker) || (!attackerWin && !sp.sharerIsAttacker);
			}
				
			var playerId = App.ProxyMgr.PlayerProxy.playerId;
			if (playerId == battle.attacker.player_id)
				return attackerWin;

			if (playerId == battle.defender.player_id)
				return !attackerWin;

			if (App.ProxyMgr.AllianceProxy.HasAlliance()) {
				var allianceId = App.ProxyMgr.PlayerProxy.player.allianceId;
				if (allianceId == battle.attackerAllianceId)
					return attackerWin;

				if (allianceId == battle.defenderAllianceId)
					return !attackerWin;
			}
			return false;
		}
		
		/// <summary>
		/// Non-realtime battles end as soon as playback ends. Realtime battles end only when they
		/// are no longer relevant or, outside FTE, have expired by server time; until then each
		/// tick checks again.
		/// </summary>
		private void AutoFinishRunBattle()
		{
			if(RunType == RunType.REALTIME)
			{
				if(!BattleUtil.ReleventToBattle(BattleData))
				{
					EndBattle(BattleData);
				}
				else if(!AppEnv.IsFTE && BattleProxy.IsBattleExpired(BattleData))
				{
					EndBattle(BattleData);
				}
			}
			else
			{
				EndBattle(BattleData);
			}
		}

		/// <summary>
		/// Posts DefenceWallCollapsed (false) when no fighter is a wall and DefenceWallRecovered
		/// otherwise.
		/// </summary>
		private void AttachRepresentation(bool isShowUI = true)
		{
			var hasWallSquad = false;
			player.FighterManager.ForeachFighter((fighter)=>
            {
                var display = SquadCreater.CreateFighterDisplay(fighter.Data.Type);
				fighter.AttachDisplay(display);
				
				if(fighter.Data.Type == FighterType.Wall)
				{
					hasWallSquad = true;
				}
			});
			
			if(isShowUI)
				uiManager.ConnectBattleUI();

			if (!hasWallSquad)
				App.EventMgr.Post(EventId.DefenceWallCollapsed, false);
			else
				App.EventMgr.Post(EventId.DefenceWallRecovered, null);
		}
		
		private void DetachRepresentation()
		{
			uiManager.DisconnectBattleUI();
			player.FighterManager.ForeachFighter((fighter)=>
            {
				fighter.DetachDisplay();
			});
			
			// DefenceWallRecovered is posted on detach only when the battle reached its last turn.
			if(BattleData != null && BattleData.lastTurn)
				App.EventMgr.Post(EventId.DefenceWallRecovered, null);
		}
	}

    /// <summary>
    /// Polls input from LateUpdate, wrapping each gesture update in Begin and End.
    /// DestroyInteractive nulls the wrapper, which turns Update into a no-op until Init runs again.
    /// </summary>
    public class InteractiveManager
    {
        private InputWrapper inputWrapper;
        private InputKit.ClickGesture   clickGesture;

        public InteractiveManager()
        {
        }

        public void Init()
        {
            inputWrapper = new InputWrapper();
            clickGesture = new InputKit.ClickGesture(inputWrapper);
            clickGesture.ClickHandler = OnClick;
        }

        public void Update()
        {
            if (inputWrapper != null)
            {
                inputWrapper.Begin();
                clickGesture.Update();
                inputWrapper.End();
            }
        }

        private void OnClick(Vector2 screenPos)
        {
            // Clicks count only while the player is playing. Each one posts ClickBattleUI and
            // records an "x,y,battle" sample with the screen coordinates truncated to integers.
            if (BattlePlayer.Instance.IsPlaying)
            {
                App.EventMgr.Post(EventId.ClickBattleUI, null);

                var pattern = "{0},{1},battle";
                var samples = new[] { string.Format(pattern, (int)screenPos.x, (int)screenPos.y) };
                App.StatisticsMgr.AddOperationSample(samples);
            }
        }

        public void DestroyInteractive()
        {
            inputWrapper = null;
        }

        /// <summary>
        /// Snaps the camera to the start pose, then tweens its rotation and position to the end
        /// pose over the same duration.
        /// </summary>
        public void TweenCameraAtBeginning()
        {
            var sceneCamera = SceneCameraMgr.Current;
            var camera = SceneCameraMgr.Current.camera;
            var trans = camera.transform;
            trans.position = sceneCamera.BattleStartPos;
            trans.eulerAngles = sceneCamera.BattleStartEulerAngles;

            TweenRotation.Begin(camera.gameObject,
                                sceneCamera.BattleStartDuration,
                                Quaternion.Euler(sceneCamera.BattleEndEulerAngles));
            TweenPosition.Begin(camera.gameObject,
                               sceneCamera.BattleStartDuration,
                               sceneCamera.BattleEndPos);
        }
    }
}
