/*
 * Creates, refreshes and clears building HUDs in the city and outer city scenes in response to
 * scene, drag and camera events. On load it groups city buildings by name and asks HUDView for
 * building-specific HUDs plus a name HUD per building, or one cluster HUD per shared name. On exit
 * it clears all HUDs. isCitySceneReady gates drag-begin handling and the repeating timer that
 * pushes UpdateHUDData to every HUD, and isShowDraggingHUD remembers whether the HUDs are
 * currently in drag mode.
 */
using UnityEngine;
using System.Collections.Generic;

public class HUDMediator : Mediator<HUDView>
{
	/// <summary>
	/// Maps each secondarycity building name to the name used in its localization key. Locked
	/// variants share the unlocked key, and every economy or military variant shares one key; for
	/// example, military_secondarycity_3 becomes military_secondary_city. A name containing
	/// secondarycity that is missing here makes the lookup in OnSceneLoaded throw.
	/// </summary>
	static readonly Dictionary<string, string> outerCityNameMap = new Dictionary<string, string>() {
		{"secondarycity_1", "secondarycity_1"},
		{"secondarycity_2", "secondarycity_2"},
		{"secondarycity_3", "secondarycity_3"},
		{"secondarycity_4", "secondarycity_4"},
		{"secondarycity_lock_1", "secondarycity_1"},
		{"secondarycity_lock_2", "secondarycity_2"},
		{"secondarycity_lock_3", "secondarycity_3"},
		{"secondarycity_lock_4", "secondarycity_4"},
		{"economy_secondarycity_1", "economy_secondary_city"},
		{"economy_secondarycity_2", "economy_secondary_city"},
		{"economy_secondarycity_3", "economy_secondary_city"},
		{"economy_secondarycity_4", "economy_secondary_city"},
		{"military_secondarycity_1", "military_secondary_city"},
		{"military_secondarycity_2", "military_secondary_city"},
		{"military_secondarycity_3", "military_secondary_city"},
		{"military_secondarycity_4", "military_secondary_city"}
	};
	
	/// <summary>
	/// Building names that get no name HUD.
	/// </summary>
	static readonly HashSet<string> exemptBuildingNameHUD = new HashSet<string>()
	{
		"unlock",
	};

	/// <summary>
	/// Pixel offset added to a building's projected screen point by HUDView's position provider.
	/// </summary>
	public static Vector2 screenOffset = new Vector2(-60, 90);

	bool isCitySceneReady;
	bool isShowDraggingHUD;
	int timerId = -1;

	/// <summary>
	/// Buildings whose name HUD attaches to a specified mount point instead of the level board.
	/// </summary>
	static readonly Dictionary<string, BuildingSingleHUD.PreferedMount> buildingNameMountInfo = new Dictionary<string, BuildingSingleHUD.PreferedMount>{
		{"eventcenter", BuildingSingleHUD.PreferedMount.SPECIFIED_MOUNT_POINT},
		{"arena", BuildingSingleHUD.PreferedMount.SPECIFIED_MOUNT_POINT},
	};

	public override void OnRegister()
	{
		base.OnRegister();
		AddListener(EventId.SceneDragBegin, OnSceneDragBegin);
		AddListener(EventId.SceneDragEnd, OnSceneDragEnd);
		AddListener(EventId.CameraMgrInteractiveHandled, OnCameraDirty);
		AddListener(EventId.SceneLoaded, OnSceneLoaded);
		AddListener(EventId.SceneWillExit, onSceneWillExit);
		AddListener(EventId.UpdateOutCityBuildingHUD, onRefreshOutCityBuildingHUD);
		// The timer id must still be unset, so a second registration fails this assert instead of
		// starting another timer.
		Utils.Assert(timerId < 0);
		timerId = TimerManager.Instance()
			.RepeatCallFunc(UpdateHudData, 1, 0, null);
	}

	public override void OnRemove()
	{
		base.OnRemove();
		TimerManager.Instance().DestroyTimer(timerId);
	}

	public void OnSceneDragBegin(object param)
	{
		// Drag mode starts only after the scene's HUDs have been distributed; SetDragging(true)
		// hides HUDs such as EventCenterHUD.
		if ((App.SceneMgr.IsInCityScene || App.SceneMgr.IsInOuterCityScene) && isCitySceneReady)
		{
			View.SetDragging(true);
			View.UpdateHUDPos();
			isShowDraggingHUD = true;
		}
	}

	public void OnCameraDirty(object param)
	{
		if (App.SceneMgr.IsInCityScene || App.SceneMgr.IsInOuterCityScene)
		{
			View.UpdateHUDPos();
		}
	}

	public void OnSceneDragEnd(object param)
	{
		if (App.SceneMgr.IsInCityScene || App.SceneMgr.IsInOuterCityScene)
		{
			isShowDraggingHUD = false;
			View.SetDragging(false);
		}
	}

	public void OnSceneLoaded(object param)
	{
		SceneId id = (SceneId) param;
		if (id == SceneId.scn_city)
		{
			Utils.AssertNotNull(CityView.Current);
			// Groups slots by building name, so several buildings with one name share a single
			// cluster HUD instead of one label each.
			var hudInfo = new Dictionary<string, List<CityBuildingSlot>>();
			ICollection<CityBuilding> buildingGOs = CityView.Current.buildingManager.BuildingGameObjects;

			foreach (var cityBuilding in buildingGOs)
			{
				if (AppEnv.BuildingFunctionNotAviYet(cityBuilding.building.name)){
					continue;
				}

				if (!hudInfo.ContainsKey(cityBuilding.building.name))
				{
					var cbsList = new List<CityBuildingSlot> {cityBuilding.slot};
					hudInfo.Add(cityBuilding.building.name, cbsList);
				}
				else
				{
					hudInfo[cityBuilding.building.name].Add(cityBuilding.slot);
				}
			}

			foreach (var pair in hudInfo)
			{
				var cbsList = pair.Value;
				var bldName = pair.Key;
				
				Utils.Assert(cbsList.Count > 0);

				// A name with exactly one building gets its specific extra HUDs first and then a
				// name HUD, unless the name is exempt.
				if (cbsList.Count == 1)
				{
					// 单个建筑
					if (bldName == "troopflag")
					{
						View.DistriubuteMilitaryRosterHUD (cbsList [0],  screenOffset, 0);
					}
					if (bldName == "eventcenter")
					{
						View.DistributeEventCenterHUD (cbsList [0],  screenOffset, 0);
					}

					// 这里需要先看是不是飞地/卫星城（飞地/卫星城也是以单例建筑的形式存在），如果是则生成
					if (bldName.Contains("secondarycity"))
					{
						// The last character is parsed as the satellite city index, and TryParse
						// writes 0 to i if that character is not a digit. The entrance HUD is
						// added only when the index has a city type, and bldName is then remapped
						// so later checks and the label key use the shared name.
						int i = 1;
						int.TryParse(bldName.Substring(bldName.Length - 1), out i);
						proto_structs.SatelliteCityType type = App.ProxyMgr.OuterCityProxy.GetCityType(i);
						if(type != proto_structs.SatelliteCityType.SATELLITECITY_TYPE_NONE)
						{
							View.DistriubuteOuterCityEntranceHUD(cbsList[0], new Vector2(0, 0), 0);
						}
						bldName = outerCityNameMap[bldName];
					}
					if(bldName == "unlock")
					{
						View.DistriubuteUnlockHUD(cbsList[0], screenOffset, 0);
					}

					if(bldName == "tap_resource")
					{
						View.DistriubuteTradeStationHUD(cbsList[0], screenOffset,0);
					}
					if(bldName == "fortress")
					{
						View.DistriubuteRepairCityHUD(cbsList[0],new Vector2(0,0), 0);
					}
					
					if (bldName == "arena")
					{
						View.DistriubuteArenaChampionHUD(cbsList[0],screenOffset, 0);
					}
					if(bldName == "metalsmith")
					{
						View.DistriubuteMetalSmithHUD(cbsList[0], screenOffset, 0);
					}
					if(bldName == "combatcenter")
					{
						View.DistriubuteCombatCenterHUD(cbsList[0], screenOffset, 0);
					}
					if(bldName == "online_gift")
					{
						View.DistriubuteOnlineGiftHUD(cbsList[0], screenOffset, 0);
					}
                    if (!exemptBuildingNameHUD.Contains(bldName))
                    {
                        HUD hud = null;
                        if (buildingNameMountInfo.ContainsKey(bldName))
                        {
                            hud = View.DistributeBuildingNameHUD(cbsList[0], screenOffset, 0, buildingNameMountInfo[bldName]);
                        }
                        else
                        {
                            hud = View.DistributeBuildingNameHUD(cbsList[0], screenOffset, 0, BuildingSingleHUD.PreferedMount.LEVEL_BOARD);
                        }
                        // The label is the localized building.<name>.name key, built from the
                        // possibly remapped name.
                        hud.SetData(DI18n.T("building." + bldName + ".name"));
                    }
				}
				else
				{
					HUD hud = View.DistriubuteNameClusterHUD(cbsList, screenOffset, 0);
					// Clusters build their label key from the unmapped name.
					hud.SetData(DI18n.T("building." + pair.Key + ".name"));
				}
			}

			// HUDs start out of drag mode, and only from here are drag-begin events and per-tick
			// data updates let through.
			View.SetDragging(false);
			isCitySceneReady = true;
		}
		else if(id == SceneId.scn_outer_city)
		{
			setOutCityBuildingHUD();
			View.SetDragging(false);
			isCitySceneReady = true;
		}
	}


	private void setOutCityBuildingHUD()
	{
		Utils.AssertNotNull(OuterCityView.Current);
		Dictionary<uint, proto_structs.Building> buildingInfos = App.ProxyMgr.OuterCityProxy.GetBuildingsByOuterCityIndex(OuterCityView.Current.outerCityIndex);
		
		foreach(var pair in buildingInfos)
		{
			// Each outer city building's name HUD sits on the slot that OuterCityView returns for
			// its key, always on the level board mount.
			HUD hud = View.DistributeBuildingNameHUD(OuterCityView.Current.GetSlot(pair.Key), screenOffset, 0, BuildingSingleHUD.PreferedMount.LEVEL_BOARD);
			
			hud.SetData(DI18n.T("building." + pair.Value.name + ".name"));
		}
		
	}

	public void onRefreshOutCityBuildingHUD(object param)
	{
		View.ClearAllBuildingHUD();
		setOutCityBuildingHUD();
		// Reapplies the current drag state so freshly created HUDs match the rest in the middle of
		// a drag.
		View.SetDragging(isShowDraggingHUD);
	}

	public void onSceneWillExit(object param)
	{
		SceneId id = (SceneId) param;
		if (id == SceneId.scn_city)
		{
			// The scene is expected to be left only after a drag has ended. isCitySceneReady is
			// cleared before the HUDs are returned, so no later tick or drag-begin event reaches
			// them.
			Utils.Assert(!isShowDraggingHUD);
			isCitySceneReady = false;

			View.ClearAllBuildingHUD();
		}
		else if(id == SceneId.scn_outer_city)
		{
			Utils.Assert(!isShowDraggingHUD);
			isCitySceneReady = false;
			
			View.ClearAllBuildingHUD();
		}
	}

	/// <summary>
	/// Runs on the repeating timer set up in OnRegister and touches HUDs only while a scene's HUDs
	/// exist.
	/// </summary>
	void UpdateHudData(float dt)
	{
		if(isCitySceneReady)
			View.UpdateHUDData();
	}
}
