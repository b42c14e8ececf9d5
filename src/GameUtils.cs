  /*
   * Collects static game helpers. It checks whether city relocation is allowed by running an
   * ordered list of checks on march, battle and alliance state. It starts battle playback by
   * posting BattleSpectator events with a filled argument object. Scene switches run behind a
   * global cloud mask and change scene only once the screen is covered. Settings are stored in
   * PlayerPrefs under keys prefixed by player or device id. Function unlocks are checked against
   * player and mission level. UpdateDictionary merges one dictionary into another in place.
   */
  using System;
  using System.Text;
  using System.Collections;
  using System.Collections.Generic;
  using System.Security;
  using System.Security.Cryptography;
  using UnityEngine;
  using proto_structs;
  using GDSKit;

  public static class GameUtils
  {
      #region RelocateVerifiers
      /// <summary>
      /// Checks run in list order and the first one returning true supplies the localisation key
      /// for the refusal, so the order decides which message the player sees. Two checks share the
      /// same message.
      /// </summary>
      private static List<Tupple<Func<bool>, string>> relocateVerifiers = new List<Tupple<Func<bool>, string>>()
      {
          new Tupple<Func<bool>, string>(IsSelfCityUnderAttack, "popup.city_under_attack_cannot_move_city"),
          new Tupple<Func<bool>, string>(IsEnemyMarchingToSelfCity, "popup.enemy_march_coming_cannot_move_city"),
          new Tupple<Func<bool>, string>(IsAllianceMarchingToSelfCity, "popup.friend_march_coming_cannot_move_city"),
          new Tupple<Func<bool>, string>(IsSelfMarchMass, "mass.participant.prompt.relocate"),
          new Tupple<Func<bool>, string>(IsSelfMarchBusy, "popup.march_outside_cannot_move_city"),
          new Tupple<Func<bool>, string>(HasReinfoTeam, "errors.being_reinforce_relocate_failed"),
          new Tupple<Func<bool>, string>(HasTeamGarrInAllianceStrongHold, "popup.march_outside_cannot_move_city"),
      };
      #endregion

      public static bool IsAnchorableTile(MapTileVO vo)
      {
          // A tile qualifies only if it is a camp and no known march has its coordinate as a
          // destination.
          if (vo.type != MapTileType.Camp) { return false; }

          var marches = App.ProxyMgr.MarchProxy.AllMarches;
          foreach (var p in marches)
          {
              if (p.Value.dst == vo.coord) { return false; }
          }

          return true;
      }

      public static bool CanDoRelocate(Coord c, out string reason)
      {
          return CanDoRandomRelocate(out reason);
      }

      public static bool CanDoRandomRelocate(out string reason)
      {
          // Returns false with the reason of the first failing check. If none fail, the reason is
          // an empty string.
          foreach (var verifier in relocateVerifiers)
          {
              var func = verifier.Item1;
              var isFail = func();
              if (isFail)
              {
                  reason = verifier.Item2;
                  return false;
              }
          }

          reason = string.Empty;
          return true;
      }

      private static bool IsSelfCityUnderAttack()
      {
          return App.ProxyMgr.BattleProxy.IsSelfCityInBattle();
      }

      private static bool IsEnemyMarchingToSelfCity()
      {
          var ms = App.ProxyMgr.MarchProxy.AttackerMarches;
          foreach (var march in ms)
          {
              var march_vo = march.Value;

              // Any attacker march that reports itself hostile toward the city is enough to block
              // relocation.
              if (march_vo.IsHostileToCityMarch())
                  return true;
          }

          return false;
      }

      private static bool IsAllianceMarchingToSelfCity()
      {
          return false;
      }

      private static bool IsSelfMarchBusy()
      {
          var myMarch = App.ProxyMgr.MarchProxy.Marches;
          foreach (var pair in myMarch)
          {
              var march = pair.Value;

              // A single non-idle own march blocks relocation.
              if (!march.IsIdle()) return true;
          }

          return false;
      }

      private static bool IsSelfMarchMass()
      {
          var myMarch = App.ProxyMgr.MarchProxy.Marches;
          foreach (var pair in myMarch)
          {
              var march = pair.Value;

              if (march.IsMassing()) return true;
          }

          return false;
      }

      private static bool HasReinfoTeam()
      {
          var allTeam = App.ProxyMgr.MarchProxy.ReinforceTeams;

          // A null collection is treated as having no reinforcing teams.
          return allTeam != null && allTeam.Count > 0;
      }

      private static bool HasTeamGarrInAllianceStrongHold()
      {
          var allTeam = App.ProxyMgr.MarchTeamProxy.GetAllMarchTeam(null);
          for (var i = 0; i < allTeam.Count; i++)
          {
              var team = allTeam[i];
              // Each team is asked whether it is stationed at an alliance stronghold, and the
              // first match returns true.
              if (App.ProxyMgr.AllianceTerritoryProxy.CheckIsStrongHoldStation(team))
              {
                  return true;
              }
          }

          return false;
      }



      public static void SwitchToRealtimeBattleScene(Battle b)
      {
          App.EventMgr.Post(EventId.BattleSpectatorRealtime, b);
      }

      /// <summary>
      ///跳转战斗回放场景打开战报
      /// </summary>
      /// <param name="report">战报数据</param>
      /// <param name="isShareBattle">是否为分享战报</param>
      public static void PlaybackCommonBattle(BattleReportContent report, bool isShareBattle = false)
      {

          // An empty battle list shows a confirmation and posts no playback.
          if (report.battleList.Count <= 0)
          {
              App.GUIMgr.OpenConfirmation("战斗列表为空!");
              return;
          }

          //分享战报
          App.ProxyMgr.BattleShareProxy.isShareBattle = isShareBattle;
          // Sharing mode is stored on the proxy before playback so the spectator can tell which
          // side the sharer was on.
          if (isShareBattle) { App.ProxyMgr.BattleShareProxy.SetSharerIsAttacker(report); }

          //打开战斗回放
          BattleSpectatorArg battle_arg = new BattleSpectatorArg();
          battle_arg.BattleList = report.battleList;
          battle_arg.AbsentAttackerNum = 0;
          // Common reports count absent defenders from the absentee list and always report zero
          // absent attackers.
          battle_arg.AbsentDefenderNum = report.absenteeList.Count;
          App.EventMgr.Post(EventId.BattleSpectatorPlayback, battle_arg);
      }


      public static void PlaybackArenaBattle(RpArenaFightInfo battleInfo, bool isShareBattle = false, bool autoExit = true)
      {
          if (battleInfo.battleList.Count <= 0)
          {
              App.GUIMgr.OpenConfirmation("战斗列表为空!");
              return;
          }

          //分享战报
          App.ProxyMgr.BattleShareProxy.isShareBattle = isShareBattle;
          if (isShareBattle) { App.ProxyMgr.BattleShareProxy.SetSharerIsAttacker(battleInfo); }
          else
          {
              // Outside sharing mode, the end of playback closes the battle result dialog if it is
              // open and then reopens the arena dialog.
              BattleSpectatorModule.BattleEndCallback hdl = () =>
              {
                  App.GUIMgr.CloseDialog(GUIDialogId.BattleResult, (Action)null, GUIMgr.GUIDialogWaitOption.IfFailIgnore);
                  App.GUIMgr.OpenDialog(GUIDialogId.Arena, null, null, null, GUIMgr.GUIDialogWaitOption.WaitUntilAllClosed);
              };
              App.EventMgr.Post(EventId.BattleSpectatorAddCallback, hdl);
          }

          //设置竞技场战斗结果
          AraneBattleResult bResult = new AraneBattleResult();
          bResult.beforeRank = battleInfo.beforeRank;
          bResult.lastRank = battleInfo.lastRank;
          bResult.winner = battleInfo.winner;
          bResult.rewardGold = battleInfo.rewardGold;
          // The rank and reward summary goes on the share proxy before playback is posted.
          App.ProxyMgr.BattleShareProxy.araneBattleResult = bResult;

          //打开战斗回放
          BattleSpectatorArg battle_arg = new BattleSpectatorArg();
          battle_arg.BattleList = battleInfo.battleList;
          // Absent unit counts come from the arena proxy's stored fight info, not from the
          // battleInfo argument.
          battle_arg.AbsentAttackerNum = (int)App.ProxyMgr.ArenaProxy.arenaFightInfo.attUnitCount;
          battle_arg.AbsentDefenderNum = (int)App.ProxyMgr.ArenaProxy.arenaFightInfo.defUnitCount;
          battle_arg.autoExit = autoExit;

          App.EventMgr.Post(EventId.BattleSpectatorPlayback, battle_arg);


      }

      /// <summary>
      /// 播放战报,战报尾部显示有跳转到对应详情的按钮
      /// </summary>
      /// <param name="battleList">战报数据</param>
      /// <param name="showBattleCtrlWhenPlayBack">是否显示战报尾部播放按钮</param>
      public static void SwitchToPlaybackBattleScene(List<Battle> battleList, bool showBattleCtrlWhenPlayBack = true, bool autoExit = true)
      {

          if (battleList.Count <= 0)
          {
              App.GUIMgr.OpenConfirmation("战斗列表为空!");
              return;
          }

          BattleSpectatorArg arg = new BattleSpectatorArg();
          arg.BattleList = battleList;
          arg.showBattleCtrlWhenPlayBack = showBattleCtrlWhenPlayBack;
          arg.autoExit = autoExit;

          App.EventMgr.Post(EventId.BattleSpectatorPlayback, arg);

      }

      public static void SwitchToCityScene(Action onStartUncover = null, Action onCloudUncovered = null, IEnumerator underCoverCor = null)
      {
          Utils.Assert(!App.SceneMgr.IsInCityScene, "Attempting switch to self.");
          CloudMaskArg arg = new CloudMaskArg();
          // The scene changes only after the cloud has fully covered the screen. The cloud lifts
          // on CityViewUncoverCloud.
          arg.onFinishCover = () =>
          {
              App.SceneMgr.SwitchToScene(SceneId.scn_city);
              if (App.GUIMgr != null && App.GUIMgr.MainChrome != null) App.GUIMgr.MainChrome.ExitMapScene();
          };
          arg.onStartUncover = onStartUncover;
          arg.onFinishUncover = onCloudUncovered;
          arg.underCoverCor = underCoverCor;
          arg.uncoverEventId = EventId.CityViewUncoverCloud;
          App.EventMgr.Post(EventId.StartGlobalCloudMask, arg);
      }

      public static void SwitchToOuterCity(int index, Action onStartUncover = null, Action onCloudUncovered = null, IEnumerator underCoverCor = null)
      {
          CloudMaskArg arg = new CloudMaskArg();
          arg.onFinishCover = () =>
              {
                  // The index is passed through to the outer city scene switch.
                  App.SceneMgr.SwitchToScene(SceneId.scn_outer_city, index);
              };
          arg.onStartUncover = onStartUncover;
          arg.onFinishUncover = onCloudUncovered;
          arg.underCoverCor = underCoverCor;
          arg.uncoverEventId = EventId.CityViewUncoverCloud;
          App.EventMgr.Post(EventId.StartGlobalCloudMask, arg);
      }

      public static void SwitchToPrevScene(Action onStartUncover = null, Action onCloudUncovered = null, IEnumerator underCoverCor = null)
      {
          // Goes back to the map only when the previous scene was the map. Every other previous
          // scene leads to the city.
          if (App.SceneMgr.PrevSceneId == SceneId.scn_map)
          {
              SwitchToMapScene(null, onStartUncover, onCloudUncovered, underCoverCor);
          }
          else
          {
              SwitchToCityScene(onStartUncover, onCloudUncovered, underCoverCor);
          }
      }

      public static bool CheckLuckyDrawUnlockWithToaster()
      {
          var funcInfo = function_unlock.GetInstance("unlock_lucky_draw");
          var openLevel = funcInfo.game_level;
          var curLevel = App.ProxyMgr.GameLevelProxy.GetCurrectMissionLevel();
          // Unlocked when the current mission level is above the configured level. For example,
          // level 5 needs a current mission level of 6. Otherwise a toaster names the required
          // level.
          if (curLevel > openLevel)
          {
              return true;
          }


          var replaceInfo = new Dictionary<string, object>();
          replaceInfo.Add("game_level", openLevel);
          App.GUIMgr.ShowTextToaster(DI18n.T("toaster.trigger_fte.luckydraw", replaceInfo), -1f, false);

          return false;

      }

      /// <summary>
      /// 打开抽卡界面
      /// </summary>
      /// <param name="param">为1直接跳到5抽界面</param>
      public static void ShowLuckDraw(bool param = false)
      {
          // The flag is passed to the Lua side as the luckyDrawShow event argument.
          App.EventMgr.PostLuaEvent("luckyDrawShow", param);

      }

      public static void SwitchToMapScene(SceneMap.EnterArg arg = null, Action onStartUncover = null, Action onCloudUncovered = null, IEnumerator underCoverCor = null, Action OnSwitchFinish=null)
      {
          Utils.Assert(!App.SceneMgr.IsInMapScene, "Attempting switch to self.");
          // Below the map unlock level, only a toaster is shown and no cloud mask starts.
          if (App.ProxyMgr.PlayerProxy.player.level < App.ProxyMgr.MapProxy.unlock_level)
          {
              var data = new Dictionary<string, object>();
              data.Add("unlock_level", App.ProxyMgr.MapProxy.unlock_level);
              App.GUIMgr.ShowTextToaster(DI18n.T("toaster_world_map_locked", data));
              return;

          }
          CloudMaskArg cloudArg = new CloudMaskArg();
          cloudArg.onFinishCover = () =>
          {
              App.SceneMgr.SwitchToScene(SceneId.scn_map, arg);
              // OnSwitchFinish runs right after the scene switch while the cloud still covers the
              // screen, before the main chrome enters map mode.
              if (OnSwitchFinish!=null)
              {
                  OnSwitchFinish();
              }
              if (App.GUIMgr != null && App.GUIMgr.MainChrome != null) App.GUIMgr.MainChrome.EnterMapScene();
          };
          cloudArg.onStartUncover = onStartUncover;
          cloudArg.onFinishUncover = onCloudUncovered;
          cloudArg.underCoverCor = underCoverCor;
          cloudArg.uncoverEventIds.Add(EventId.MapViewUncoverCloud);
          // The cloud lifts on MapViewUncoverCloud only once the scene manager reports the map
          // scene.
          cloudArg.uncoverPredicate = obj => App.SceneMgr.IsInMapScene;
          App.EventMgr.Post(EventId.StartGlobalCloudMask, cloudArg);
      }

      public static void SwitchToMapSceneAndFocus(Coord coord, Action completeHdl)
      {
          if (App.SceneMgr.IsInMapScene)
          {
              // Inside the map at the zoomed-out LOD, the view first switches to Lod0 around the
              // coordinate and then highlights it. At other LODs it just moves and highlights.
              if (MapView.Current.State == MapView.LodState.Lod1)
              {
                  MapView.Current.SwithToLod0ByCoord(coord, () =>
                  {
                      MapView.Current.ShowHighLight(coord);
                  });
              }
              else
              {
                  MapView.Current.MoveTo(coord);
                  MapView.Current.ShowHighLight(coord);
              }
          }
          else
          {
              SceneMap.EnterArg enterArg = new SceneMap.EnterArg();
              // From another scene, the map opens already focused on the tile. The highlight and
              // completeHdl run after the cloud is gone. completeHdl is called only on this path.
              enterArg.action = SceneMap.EnterArg.Action.FocusOnTile;
              enterArg.coord = coord;
              SwitchToMapScene(enterArg, null, () =>
              {
                  MapView.Current.ShowHighLight(coord);
                  if (completeHdl != null) completeHdl();
              });
          }
      }

      /// <summary>
      /// Writes the player config. (No need to fix the key)
      /// </summary>
      /// <param name="key">Key.</param>
      /// <param name="value">Value.</param>
      public static void WritePlayerConfig(string key, string value)
      {
          if (App.ProxyMgr != null &&
              App.ProxyMgr.PlayerProxy != null &&
              App.ProxyMgr.PlayerProxy.player != null)
          {
              // Keys are namespaced per player, so player 42 and key "sound" are stored as
              // "42_sound". Without a loaded player, the write does nothing.
              string key_with_id = App.ProxyMgr.PlayerProxy.player.id + "_" + key;
              PlayerPrefs.SetString(key_with_id, value);
          }
      }

      public static string GetPlayerConfig(string key, string defaultValue = "")
      {
          if (App.ProxyMgr != null &&
              App.ProxyMgr.PlayerProxy != null &&
              App.ProxyMgr.PlayerProxy.player != null)
          {
              string key_with_id = App.ProxyMgr.PlayerProxy.player.id + "_" + key;
              if (PlayerPrefs.HasKey(key_with_id))
              {
                  return PlayerPrefs.GetString(key_with_id);
              }
          }
          // Returns the default when there is no player or the key was never written.
          return defaultValue;
      }

      public static void WriteDeviceConfig(string key, string value)
      {
          // Device keys use the device id as prefix, so they are shared by every player on that
          // device.
          var key_with_id = PlatformManager.Instance.Utils.GetDeviceId() + "_" + key;
          PlayerPrefs.SetString(key_with_id, value);
      }

      public static string GetDeviceConfig(string key, string defaultValue = "")
      {
          var key_with_id = PlatformManager.Instance.Utils.GetDeviceId() + "_" + key;
          if (PlayerPrefs.HasKey(key_with_id))
          {
              return PlayerPrefs.GetString(key_with_id);
          }
          return defaultValue;
      }

      public static bool IsFuncUnlocked(string func)
      {
          function_unlock unlock_info = function_unlock.GetInstance(func);
          if (unlock_info == null)
          {
              // An unknown function name counts as locked.
              return false;
          }
          if (App.ProxyMgr == null)
          {
              return false;
          }

          var unlocked = true;
          // A zero level means that condition is not required. Both conditions must pass.
          if (unlock_info.player_level != 0 && App.ProxyMgr.PlayerProxy.player.level < unlock_info.player_level)
          {
              unlocked = false;
          }
          // The mission level is reduced by one before comparing. With game_level 5, a current
          // level of 6 passes and 5 does not, which matches CheckLuckyDrawUnlockWithToaster.
          if (unlock_info.game_level != 0 && App.ProxyMgr.GameLevelProxy.GetCurrectMissionLevel() - 1 < unlock_info.game_level)
          {
              unlocked = false;
          }
          return unlocked;
      }

      /// <summary>
      /// Makes dst hold exactly src's keys. For example, dst {a, b} and src {b, c} give: a removed,
      /// b updated, c added.
      /// </summary>
      public static void UpdateDictionary<K, T>(Dictionary<K, T> src, Dictionary<K, T> dst, Action<T, T> updater = null)
      {
          Utils.AssertNotNull(src);
          Utils.AssertNotNull(dst);

          // Make a copy of keys since the original collection may be changed inside loop below.
          var dictKeys = dst.Keys;
          var arrayKeys = new K[dictKeys.Count];
          dictKeys.CopyTo(arrayKeys, 0);
          // Remove all keys that is not in the new list.
          foreach (var key in arrayKeys)
          {
              if (!src.ContainsKey(key))
              {
                  dst.Remove(key);
              }
          }
          // Update existed items or add new items.
          foreach (var pair in src)
          {

              if (dst.ContainsKey(pair.Key))
              {
                  var runtimeType = typeof(T);
                  // Value types, and any type without an updater, are overwritten. Reference types
                  // with an updater are updated in place, so existing references to the dst object
                  // stay valid.
                  if (runtimeType.IsValueType || runtimeType.IsEnum || updater == null)
                  {
                      dst[pair.Key] = pair.Value;
                  }
                  else
                  {
                      updater(dst[pair.Key], pair.Value);
                  }
              }
              else
              {
                  dst.Add(pair.Key, pair.Value);
              }
          }
      }

      /// <summary>
      /// 性能统计工具
      /// </summary>
      public class PerfTimer : IDisposable
      {
          private int stamp;
          private string name;

          public PerfTimer(string name)
          {
              this.name = name;
              // Environment.TickCount is in milliseconds and wraps around, so only differences
              // between two readings are meaningful.
              this.stamp = System.Environment.TickCount;
          }

          public void Dispose()
          {
              var elapsed = System.Environment.TickCount;
          }
      }


  }
