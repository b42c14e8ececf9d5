/*
 * Owns every building HUD on screen. Each Distribute method fills an argument object with a
 * building slot, screen offset, mount preference and CityBuildingPosProvider, and AddHUD then
 * spawns the prefab from the object pool, initialises it, sets its depth and parents it. hudList
 * and pfbNames are parallel lists, so ClearAllBuildingHUD can clean up each HUD and return it to
 * the pool under its prefab's name. SetDragging, UpdateHUDPos and UpdateHUDData fan out to every
 * live HUD and are driven by HUDMediator.
 */
using UnityEngine;
using System.Collections.Generic;

public class HUDView : MonoBehaviour
{
	/// <summary>
	/// Prefabs spawned by the matching Distribute methods; their names double as pool keys when
	/// recycling.
	/// </summary>
	public GameObject pfbBuildingNameHUD;
	public GameObject pfbBuildingClusterNameHUD;
	public GameObject pfbMilitaryRosterHUD;
	public GameObject pfbEventCenterHUD;
	public GameObject pfbOuterCityEntranceHUD;
	public GameObject pfbOnlineGiftHUD;
	public GameObject pfbArenaChampionHUD;
	public GameObject pfbUnlockHUD;
	public GameObject pfbTradeStationHUD;
	public GameObject pfbRepairCityHUD;
	public GameObject pfbMetalSmithHUD;
	public GameObject pfbCombatCenterHUD;

	/// <summary>
	/// Parent of every spawned HUD.
	/// </summary>
	public GameObject HUDRoot;

	/// <summary>
	/// hudList[i] was spawned from the prefab named pfbNames[i], so both lists must grow and be
	/// cleared together.
	/// </summary>
	List<HUD> hudList = new List<HUD>();
	List<string> pfbNames = new List<string>();

	/// <summary>
	/// Projects the building's world position to the screen through the city camera, or through the
	/// outer city camera when the city one is null. It adds the pixel offset and converts the
	/// result back into a world point of the GUI camera. With (-60, 90), the HUD lands 60 pixels
	/// left of and 90 pixels above the projected point.
	/// </summary>
	Vector3 CityBuildingPosProvider(Vector3 bldWorldPos, Vector2 screenOffset)
	{
		Camera camera = null;
		if (CityView.Current.CityCamera != null)
		{
			camera = CityView.Current.CityCamera;
		}
		else if (OuterCityView.Current.CityCamera != null)
		{
			camera = OuterCityView.Current.CityCamera;
		}
		Vector2 screenPos = camera.WorldToScreenPoint(bldWorldPos);
		screenPos += screenOffset;
		return App.GUIMgr.currentCamera.cachedCamera.ScreenToWorldPoint(screenPos);
	}

	private HUD AddHUD(GameObject pfb, System.Object param, int depth)
	{
		HUD hud = App.GameObjectPool.SpawnGo(pfb).GetComponent<HUD>();
		// The HUD receives its arguments before its depth is set and before it is parented and
		// positioned.
		hud.Init(param);
		hud.SetDepth(depth);

		hudList.Add(hud);
		pfbNames.Add(pfb.name);

		Utils.AddChildAndReset(HUDRoot, hud.gameObject);
		// The position is synced only after the HUD is parented under HUDRoot.
		hud.SyncPosition();
		return hud;
	}

	/// <summary>
	/// The only method that takes the mount from its caller; HUDMediator passes LEVEL_BOARD or a
	/// per-building override.
	/// </summary>
	public HUD DistributeBuildingNameHUD(CityBuildingSlot cbs, Vector2 screenOffset, int depth, BuildingSingleHUD.PreferedMount mount)
	{
		BuildingSingleHUD.Arg arg = new BuildingSingleHUD.Arg();
		arg.cbs = cbs;
		arg.screenOffset = screenOffset;
		arg.preferedMount = mount;
		arg.provider = CityBuildingPosProvider;
		return AddHUD(pfbBuildingNameHUD, arg, depth);
	}

	public HUD DistriubuteOuterCityEntranceHUD(CityBuildingSlot cbs, Vector2 screenOffset, int depth)
	{
		BuildingSingleHUD.Arg arg = new BuildingSingleHUD.Arg();
		arg.cbs = cbs;
		arg.screenOffset = screenOffset;
		arg.preferedMount = BuildingSingleHUD.PreferedMount.SPECIFIED_MOUNT_POINT;
		arg.provider = CityBuildingPosProvider;
		return AddHUD(pfbOuterCityEntranceHUD, arg, depth);
	}
	
	public HUD DistriubuteOnlineGiftHUD(CityBuildingSlot cbs, Vector2 screenOffset, int depth)
	{
		BuildingSingleHUD.Arg arg = new BuildingSingleHUD.Arg();
		arg.cbs = cbs;
		arg.screenOffset = screenOffset;
		arg.preferedMount = BuildingSingleHUD.PreferedMount.SPECIFIED_MOUNT_POINT;
		arg.provider = CityBuildingPosProvider;
		return AddHUD(pfbOnlineGiftHUD, arg, depth);
	}
	
	public HUD DistriubuteMilitaryRosterHUD(CityBuildingSlot cbs, Vector2 screenOffset, int depth)
	{
		BuildingSingleHUD.Arg arg = new BuildingSingleHUD.Arg();
		arg.cbs = cbs;
		arg.screenOffset = screenOffset;
		arg.preferedMount = BuildingSingleHUD.PreferedMount.SPECIFIED_MOUNT_POINT;
		arg.provider = CityBuildingPosProvider;
		return AddHUD(pfbMilitaryRosterHUD, arg, depth);
	}

	/// <summary>
	/// The event center and arena champion HUDs use SPECIFIED_MOUNT_POINT2, while the other
	/// single-building HUDs here use SPECIFIED_MOUNT_POINT.
	/// </summary>
	public HUD DistributeEventCenterHUD(CityBuildingSlot cbs, Vector2 screenOffset, int depth)
	{
		BuildingSingleHUD.Arg arg = new BuildingSingleHUD.Arg();
		arg.cbs = cbs;
		arg.screenOffset = screenOffset;
		arg.preferedMount = BuildingSingleHUD.PreferedMount.SPECIFIED_MOUNT_POINT2;
		arg.provider = CityBuildingPosProvider;
		return AddHUD(pfbEventCenterHUD, arg, depth);
	}

	/// <summary>
	/// A single HUD covering every slot in the list, used for a name shared by several buildings.
	/// </summary>
	public HUD DistriubuteNameClusterHUD(List<CityBuildingSlot> cbsList, Vector2 screenOffset, int depth)
	{
		BuildingClusterHUD.Arg arg = new BuildingClusterHUD.Arg();
		arg.cbsList = cbsList;
		arg.screenOffset = screenOffset;
		arg.provider = CityBuildingPosProvider;

		return AddHUD(pfbBuildingClusterNameHUD, arg, depth);
	}
	
	public HUD DistriubuteUnlockHUD(CityBuildingSlot cbs, Vector2 screenOffset, int depth)
	{
		BuildingSingleHUD.Arg arg = new BuildingSingleHUD.Arg();
		arg.cbs = cbs;
		arg.screenOffset = screenOffset;
		arg.preferedMount = BuildingSingleHUD.PreferedMount.SPECIFIED_MOUNT_POINT;
		arg.provider = CityBuildingPosProvider;
		return AddHUD(pfbUnlockHUD, arg, depth);
	}
	
	public HUD DistriubuteTradeStationHUD(CityBuildingSlot cbs, Vector2 screenOffset, int depth)
	{
		BuildingSingleHUD.Arg arg = new BuildingSingleHUD.Arg();
		arg.cbs = cbs;
		arg.screenOffset = screenOffset;
		arg.preferedMount = BuildingSingleHUD.PreferedMount.SPECIFIED_MOUNT_POINT;
		arg.provider = CityBuildingPosProvider;
		return AddHUD(pfbTradeStationHUD, arg, depth);
	}

	public HUD DistriubuteMetalSmithHUD(CityBuildingSlot cbs, Vector2 screenOffset, int depth)
	{
		BuildingSingleHUD.Arg arg = new BuildingSingleHUD.Arg();
		arg.cbs = cbs;
		arg.screenOffset = screenOffset;
		arg.preferedMount = BuildingSingleHUD.PreferedMount.SPECIFIED_MOUNT_POINT;
		arg.provider = CityBuildingPosProvider;
		return AddHUD(pfbMetalSmithHUD, arg, depth);
	}
	
	public HUD DistriubuteCombatCenterHUD(CityBuildingSlot cbs, Vector2 screenOffset, int depth)
	{
		BuildingSingleHUD.Arg arg = new BuildingSingleHUD.Arg();
		arg.cbs = cbs;
		arg.screenOffset = screenOffset;
		arg.preferedMount = BuildingSingleHUD.PreferedMount.SPECIFIED_MOUNT_POINT;
		arg.provider = CityBuildingPosProvider;
		return AddHUD(pfbCombatCenterHUD, arg, depth);
	}

	public HUD DistriubuteRepairCityHUD(CityBuildingSlot cbs, Vector2 screenOffset, int depth)
	{
		BuildingSingleHUD.Arg arg = new BuildingSingleHUD.Arg();
		arg.cbs = cbs;
		arg.screenOffset = screenOffset;
		arg.preferedMount = BuildingSingleHUD.PreferedMount.SPECIFIED_MOUNT_POINT;
		arg.provider = CityBuildingPosProvider;
		return AddHUD(pfbRepairCityHUD, arg, depth);
	}
	
	public HUD DistriubuteArenaChampionHUD(CityBuildingSlot cbs, Vector2 screenOffset, int depth)
	{
		BuildingSingleHUD.Arg arg = new BuildingSingleHUD.Arg();
		arg.cbs = cbs;
		arg.screenOffset = screenOffset;
		arg.preferedMount = BuildingSingleHUD.PreferedMount.SPECIFIED_MOUNT_POINT2;
		arg.provider = CityBuildingPosProvider;
		return AddHUD(pfbArenaChampionHUD, arg, depth);
	}

	public void SetDragging(bool isDragging)
	{
		foreach (HUD hud in hudList)
		{
			hud.SetDragging(isDragging);
		}
	}

	public void ClearAllBuildingHUD()
	{
		// Each HUD is cleaned up before it is recycled, which for EventCenterHUD removes its
		// listeners and timer; pfbNames[j] supplies the pool key for hudList[j].
		for (int i = hudList.Count, j = 0; j < i; ++j)
		{
			HUD hud = hudList[j];
			hud.Cleanup();
			App.GameObjectPool.RecycleGo(pfbNames[j], hud.gameObject);
		}
		hudList.Clear();
		pfbNames.Clear();
	}

	public void UpdateHUDPos()
	{
		foreach (HUD hud in hudList)
		{
			hud.SyncPosition();
		}
	}
	
	/// <summary>
	/// Called on each mediator timer tick while a scene is ready, letting HUDs such as
	/// EventCenterHUD refresh what they show.
	/// </summary>
	public void UpdateHUDData()
	{
		foreach (HUD hud in hudList)
		{
			hud.UpdateSelf();
		}
	}
}
