/*
 * Guides the player toward finishing a quest by opening the matching menu, dialog, scene or map
 * target. Exec dispatches on quest type and quest_type string. Building quests end in
 * ClickTheBuilding, which focuses and clicks a city slot. PVE quests end in a map search and a
 * simulated tile click, and move-city quests in a random tile search inside a region. The
 * QuestProxy flag bGuideToCityInfoMenu is cleared at the start of each run and set again only on
 * paths that lead to a building or a map tile.
 */
using System;
using EventKit;
using System.Collections;
using System.Collections.Generic;
using proto_structs;
using UnityEngine;

public class QuestGuideTask : Task, IEventListener
{
	/// <summary>
	/// Write-only setter that replaces the quest the next Exec will guide.
	/// </summary>
	public Quest quest {
		set {
			mQ = value;
		}
	}

	private Quest mQ;
	public QuestGuideTask(Quest q)
	{
		mQ = q;
	}
	
	/// <summary>
	/// An iterator that does all its work in one step when the task manager enumerates it. A null
	/// quest does nothing. If the multi-building search throws, QuestGuideDone is not posted.
	/// </summary>
	public override IEnumerator Exec()
	{
		App.ProxyMgr.QuestProxy.bGuideToCityInfoMenu = false;

		if (mQ != null) {
			switch(mQ.type){
			case Quest.QuestType.Construction:
				// close info menu first
				App.GUIMgr.MainChrome.CloseEventMenu(null);
				App.EventMgr.Post(EventId.QuestGuideInfoUpdate, 1);
				if(mQ.questGDS.quest_type == "secondary_build"){
					App.GUIMgr.OpenDialog(GUIDialogId.BuildingList, BuildingListMenuStatus.OuterCity);
				} else {
					// Among buildings with the target name that sit on blocks unlocked by the
					// fortress level and are below the target level param1, picks the highest
					// level; on a tie the first one found wins. For example, levels 3, 5 and 7
					// with a target of 6 pick the level 5 building.
					if(IsMultiBuilding(mQ.questGDS.quest_target)){
						int level_lower_lim = -1;
						int slot = -1;
						foreach(var building in App.ProxyMgr.CityProxy.bdlist.Values){
							if(GDSKit.city_block.GetInstance((int)building.slot).fortress_unlock_level <= App.ProxyMgr.CityProxy.GetFortressLevel() && building.name == mQ.questGDS.quest_target && 
								(int)building.level < mQ.questGDS.quest_target_param1 && building.level > level_lower_lim){
								level_lower_lim = (int)building.level;
								slot = (int)building.slot;
							}
						}
						if(slot != -1){
							ClickTheBuilding(slot);
						} else {
							// Reached when every matching building is already at the target level
							// or sits on a locked block.
							throw new UnityException("I don't know how to guide...");
						}
					} else {
						ClickTheBuilding(mQ.questGDS.quest_target);
					}
				}
				break;
			case Quest.QuestType.Military:
				if(mQ.questGDS.quest_type == "train"){
					// The target must be a prefix, an underscore and a number. For example, "x_2"
					// opens training for building "xcamp" with param 2. A target without an
					// underscore, or with no number after it, throws.
					var vals = mQ.questGDS.quest_target.Split('_');
					var str = vals[0];
					int index = int.Parse(vals[1]);
					var vo = new BuildingInfoDisplayVO();
					vo.name = str + "camp";
					vo.param = index;
					App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.TroopTrainingView, vo);
				} else if(mQ.questGDS.quest_type == "pve_level"){
					// close the info menu first
					App.GUIMgr.MainChrome.CloseEventMenu(null);
					App.EventMgr.Post(EventId.QuestGuideInfoUpdate, 1);
					TrySearchNearestPVETileAndClick(MapTileType.PVE);
				} else if(mQ.questGDS.quest_type == "gather") {
					App.GUIMgr.MainChrome.CloseEventMenu(null);
					// Outside the map scene, the guide only switches scenes. Inside it, the camera
					// goes to the player's city.
					if(!App.SceneMgr.IsInMapScene){
						GameUtils.SwitchToMapScene();
					} else {
						MapView.Current.GoTo(App.ProxyMgr.CityProxy.city.Coord());
					}
				} else if(mQ.questGDS.quest_type == "super_pve_level"){
					App.GUIMgr.MainChrome.CloseEventMenu(null);
					App.EventMgr.Post(EventId.QuestGuideInfoUpdate, 1);
					TrySearchNearestPVETileAndClick(MapTileType.SuperPVE);
				} else if(mQ.questGDS.quest_type == "game_level"){
					App.GUIMgr.MainChrome.CloseEventMenu(null);
					App.EventMgr.PostLuaEvent("showGameLevelLayout", null);
				}
				break;
			case Quest.QuestType.General:
				if(mQ.questGDS.quest_type == "general_enhance_level"){
					// Below the unlock level, a confirmation showing the required player level
					// appears instead of the general view.
					if(App.ProxyMgr.PlayerProxy.player.level >= GDSKit.function_unlock.GetInstance("general_enhance").player_level)
					{
						var tup = new Tupple<string, string, string>();
						tup.Item1 = mQ.questGDS.quest_type;
						App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.GeneralView, tup);
					}
					else
					{
						var replacements = new Dictionary<string,object>{
							{"player_level", GDSKit.function_unlock.GetInstance("general_enhance").player_level}
						};
						var message = DI18n.T("popup.general_enhance.unlock_level", replacements);
						App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, message);
					}
				} else if(mQ.questGDS.quest_type == "general_skill_level"){
					if(App.ProxyMgr.PlayerProxy.player.level >= GDSKit.function_unlock.GetInstance("general_skill").player_level)
					{
						var tup = new Tupple<string, string, string>();
						tup.Item1 = mQ.questGDS.quest_type;
						App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.GeneralView, tup);
					}
					else
					{
						var replacements = new Dictionary<string,object>{
							{"player_level", GDSKit.function_unlock.GetInstance("general_skill").player_level}
						};
						var message = DI18n.T("popup.general_skill.unlock_level", replacements);
						App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, message);
					}
				} else if(mQ.questGDS.quest_type == "equipment_level" || mQ.questGDS.quest_type == "equipment_evolve_level"){
					if(App.ProxyMgr.PlayerProxy.player.level >= GDSKit.function_unlock.GetInstance("equipment").player_level)
					{
						App.GUIMgr.MainChrome.CloseEventMenu(null);
						var tup = new Tupple<EquipmentDialog.SourceType, string, string>();
						tup.Item1 = EquipmentDialog.SourceType.FromSmith;
						App.GUIMgr.OpenDialog(GUIDialogId.Equipment, tup);
					}
					else
					{
						var replacements = new Dictionary<string,object>{
							{"function_unlock_level", GDSKit.function_unlock.GetInstance("equipment").player_level}
						};
						var message = DI18n.T("toaster.guide_book.lock", replacements);
						App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, message);
					}
				} else if(mQ.questGDS.quest_type == "general_evolve_level"){
					// Evolve quests use the enhance unlock level and open the general view as an
					// enhance quest would.
					if(App.ProxyMgr.PlayerProxy.player.level >= GDSKit.function_unlock.GetInstance("general_enhance").player_level)
					{
						var tup = new Tupple<string, string, string>();
						tup.Item1 = "general_enhance_level";
						App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.GeneralView, tup);
					}
					else
					{
						var replacements = new Dictionary<string,object>{
							{"function_unlock_level", GDSKit.function_unlock.GetInstance("general_enhance").player_level}
						};
						var message = DI18n.T("toaster.guide_book.lock", replacements);
						App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, message);
					}
				} else {
					App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.GeneralView, null);
				}
				break;
			case Quest.QuestType.Research:
				{
					var researchBuilding = App.ProxyMgr.CityProxy.GetBuilding(BuildingTypeName.Get(BuildingType.ResearchCenter));
					// A research center at level 0 or below means research is locked, and only a
					// toaster is shown. Otherwise the research view opens at the sort of level 1
					// of the target research.
					if(researchBuilding.level <= 0){
						App.GUIMgr.ShowTextToaster(DI18n.T("unlock_function.research"), -1);
					} else {
						var researchConfig = GDSKit.research.GetInstance(mQ.questGDS.quest_target, 1);
						App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.ResearchView, researchConfig.research_sort);
						break;
					}
				}
				break;
			case Quest.QuestType.Other:
				if(mQ.questGDS.quest_type == "move_city"){
					App.GUIMgr.MainChrome.CloseEventMenu(null);
					App.EventMgr.Post(EventId.QuestGuideInfoUpdate, 1);
					MoveCityTo();
				} else if(mQ.questGDS.quest_type == "luckydraw"){
					if(GameUtils.CheckLuckyDrawUnlockWithToaster()){
						App.GUIMgr.MainChrome.CloseEventMenu(null);
						GameUtils.ShowLuckDraw(true);
					}
				} else if(mQ.questGDS.quest_type == "alliance_contribute"){
					if(App.ProxyMgr.AllianceProxy.HasAlliance()){
						App.GUIMgr.MainChrome.OpenEventMenu(GUIViewId.AllianceView, null, false, AllianceFuncMenuId.Contribute);
					} else {
						App.ProxyMgr.PlayerProxy.GuideToJoinAlliance();
					}
				} else if(mQ.questGDS.quest_type == "view_city"){
					App.GUIMgr.MainChrome.CloseEventMenu(null);
					var targetCoord = new Coord(465, 426);
					// The city view opens only after the scene has switched to the map and focused
					// on the coordinate.
					System.Action callback = ()=>{
						var tile = App.ProxyMgr.MapProxy.GetTile(targetCoord);
						App.GUIMgr.MainChrome.OpenCityInfoView(GUIViewId.CityWarBuildingInfoView, tile);
					};
					GameUtils.SwitchToMapSceneAndFocus(targetCoord, callback);
				}
				break;
			default:
				break;
			}
			// Posted for every non-null quest, including types that match no branch.
			App.EventMgr.Post(EventId.QuestGuideDone, null);
		}
		yield break;
	}

	private bool IsMultiBuilding(string quest_target)
	{
		// These building names can occur more than once in a city, so a specific slot has to be
		// chosen.
		return quest_target == "farm" || quest_target == "home" || quest_target == "loggingcamp";
	}

	private void ClickTheBuilding(string name)
	{
		// Guides to the slot of whichever building with this name GetBuilding returns.
		var building = App.ProxyMgr.CityProxy.GetBuilding(b => {return b.name == name;});
		ClickTheBuilding((int)building.slot);
	}

	private void ClickTheBuilding(int slot){
		// Marks that the next city info menu is opened by a quest guide.
		App.ProxyMgr.QuestProxy.bGuideToCityInfoMenu = true;

		// The focus event is posted before the click in both branches. Outside the city scene,
		// both wait for the scene switch callback.
		if(!App.SceneMgr.IsInCityScene)
		{
			GameUtils.SwitchToCityScene(null, ()=>{
				App.EventMgr.Post(EventId.CityViewInteractiveFocusToSlot, (uint)slot);
				App.EventMgr.Post(EventId.CityViewInteractiveClickTheSlot, slot);

			});
		}
		else
		{
			App.EventMgr.Post(EventId.CityViewInteractiveFocusToSlot, (uint)slot);
			App.EventMgr.Post(EventId.CityViewInteractiveClickTheSlot, slot);
		}
	}

	private void MoveCityTo()
	{
		var tile = FindTile();
		// If no tile is found, the city is not moved and no feedback is given.
		if (tile != null)
		{
			App.ProxyMgr.MapProxy.MoveTo(tile.coord, null);
		}
	}

	private MapTileVO FindTile()
	{
		var city = App.ProxyMgr.CityProxy.city;
		var cityLocate = App.ProxyMgr.MapProxy.GetTile(city.Coord());
		
		int campIndex = (int)CampType.CAMP_TYPE_NEUTRAL;
		int matchIndex = mQ.questGDS.quest_target_param1;
		// A param1 of 2 searches the neutral camp's region. Any other value searches the region of
		// the camp the city stands in, with param1 as the match index.
		if (matchIndex != 2)
		{
			campIndex = cityLocate.camp;
		}
		
		Rect regionRect = new Rect();
		App.ProxyMgr.MapProxy.GetRegionRect(campIndex, matchIndex, out regionRect);
		System.Random rnd = new System.Random();
		
		MapTileVO cacheVO = new MapTileVO();
		MapTileVO res = null;
		// Tries up to 1001 random coordinates from x to x + width - 1 and from y to y + height -
		// 1. The first valid tile wins; otherwise the result is null.
		for (int i = 0; i <= 1000; i++)
		{
			int x = rnd.Next((int)regionRect.width) + (int)regionRect.x;
			int y = rnd.Next((int)regionRect.height) + (int)regionRect.y;
			MapTileVO randomTile = App.ProxyMgr.MapProxy.GetTile(new Coord(x, y), cacheVO);
			if (randomTile != null && IsTileValid(cityLocate, randomTile, mQ.questGDS.quest_target_param1))
			{
				res = randomTile;
				break;
			}
		}
		
		return res;
	}
	
	private bool IsTileValid(MapTileVO current, MapTileVO tile, int p)
	{
		// For 2, any neutral tile qualifies. Otherwise the tile must share the city's camp and
		// have a level equal to p.
		if (p == 2){
			return tile.IsNeutral();
		}
		return current.IsSameCamp(tile) && tile.level == p;
	}

	private void TrySearchNearestPVETileAndClick(MapTileType type = MapTileType.PVE)
	{
		App.ProxyMgr.QuestProxy.bGuideToCityInfoMenu = true;
		// MapProxy picks the tile from param1 and the tile type. The click is simulated only after
		// the move finishes, and nothing happens if no tile is found.
		var tile = App.ProxyMgr.MapProxy.FindSatisfiedPVETile(mQ.questGDS.quest_target_param1, type);
		if(tile != null){
			App.ProxyMgr.MapProxy.MoveTo(tile.coord, ()=>{
				MapView.Current.onClickHandler(tile.coord);
			});
		}
	}

	Action callback;
	public void OnEvent(EventId eventId, object param) {
		if (callback != null) {
			callback();
			callback = null;
		}
	}
}
