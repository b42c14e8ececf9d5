/*
 * Builds, tracks and removes the building objects of a city scene, and routes clicks on them.
 * Buildings reach the scene by one of two paths. In the first, LoadAllBuildings groups prefabs by
 * name into a queue, Update fills the object pool from that queue, and OnLoadBuildFinish places
 * the pooled copies into slots. In the second, LoadBuildingList runs a coroutine that loads each
 * building's completion effect, model and scaffold one after another. Both paths fill
 * BuildingGameObjectDict and ScaffoldDict keyed by slot id, attach a mediator to each placed
 * building and end by refreshing the upgrade flags. Clicks arrive through OnSceneClick or
 * ClickTheSlot and go to static-building callbacks, resource collection or building menus.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuildingManager
{
	
	/// <summary>
	/// Slot transforms under BuildingsRoot are found by this prefix plus the slot number; for
	/// example, slot 7 resolves to the child named "Slot_7".
	/// </summary>
	private const string SlotPrefix = "Slot_";

	/// <summary>
	/// Clicks on this slot are swallowed while the own city is in battle, and its scaffold is
	/// removed at the end of a pooled load during a battle.
	/// </summary>
	public const int CITY_WALL_SLOT_ID = 5;

	/// <summary>
	/// Receives the slot id of the clicked building.
	/// </summary>
	public delegate void EvtBuildingClicked(uint slot);
	
	/// <summary>
	/// One queued prefab together with every slot that needs a copy of it; nSlotIds and instances
	/// line up by index once OnLoadBuildFinish has run.
	/// </summary>
	private class LoadData
	{
		public String prefabName;
		public List<uint> nSlotIds;
		public List<GameObject> instances;
	}

	public Transform BuildingsRoot;
	public ResourceCollectionGroup resColloctAnim;

	public Camera CityCamera;
	public EvtBuildingClicked hdlBuildingClicked;
	public EvtBuildingClicked hdlResourceCollectClicked;

	/// <summary>
	/// Placed buildings keyed by slot id; an entry can hold a Unity-destroyed object, and
	/// UnLoadUnuseBuilding drops such entries.
	/// </summary>
	private Dictionary<uint, CityBuilding> BuildingGameObjectDict = new Dictionary<uint, CityBuilding>();
	/// <summary>
	/// Queue filled by AddTobeLoadData and walked by Update through nRequestedCount; it holds one
	/// entry per distinct prefab name.
	/// </summary>
	private List<LoadData> tobeLoadPrefabNameList = new List<LoadData>();
	/// <summary>
	/// Scaffold objects keyed by slot id; it is filled with Dictionary.Add, so a slot can hold only
	/// one scaffold at a time.
	/// </summary>
	private Dictionary<uint, GameObject> ScaffoldDict = new Dictionary<uint, GameObject>();
	/// <summary>
	/// Server building data keyed by slot id; LoadAllBuildings replaces it with the caller's
	/// dictionary, and OnLoadBuildFinish and UnLoadUnuseBuilding read from it.
	/// </summary>
	private Dictionary<uint, proto_structs.Building> BuildingVODict = new Dictionary<uint, proto_structs.Building>();
	/// <summary>
	/// UnLoadUnsedScaffold destroys any scaffold whose slot is not a key here.
	/// </summary>
	private Dictionary<uint, JobVO> BuildingJobDict = new Dictionary<uint, JobVO>();

	//排序优先级高的building
	private static HashSet<string> HighPriorityBuildingName = new HashSet<string>()
	{
	  	{"fortress"},//fortress
	  	{"secondary_economycenter"},
	  	{"secondary_militarycenter"},
	};
	/// <summary>
	/// Slot ids of city blocks whose first configured building has one of the high priority names;
	/// filled in the constructor.
	/// </summary>
	private HashSet<uint> mCoreBuildingSlot = new HashSet<uint>();

	//建筑子元素
	private Dictionary<uint, CityBuildingMediator> _childrenMediators = new Dictionary<uint, CityBuildingMediator>();
	//手机在点击民宅的动画
	private bool _clickAnimationing = false;
	//城墙
	private CityBuildingWall BuildingWall;
	
	//预加载建筑
	private CityBuildingPretreater buildingPretreater;

	/// <summary>
	/// Records the core slots from the city_block table, stores the scene references and runs
	/// LoadBuildingPretreater; no building is loaded until LoadAllBuildings or LoadBuildingList is
	/// called.
	/// </summary>
	public BuildingManager(Transform buildingroot,ResourceCollectionGroup rescolloctanim,Camera camera)
	{
        // The predicate looks only at cb.building[0], so a block counts as core when its first
        // listed building is fortress or one of the two secondary centers.
        GDSKit.city_block.Find((GDSKit.city_block cb) => {
            if (HighPriorityBuildingName.Contains(cb.building[0]))
            {
                mCoreBuildingSlot.Add((uint)cb.block);
            }
            return true;
        });
		BuildingsRoot = buildingroot;
		resColloctAnim = rescolloctanim;
		CityCamera = camera;
		
		//Cache原先已预加载的建筑
		LoadBuildingPretreater();
	}

	/// <summary>
	/// Static, so it is built once by GetStaticBuildingConfigs and shared by every instance.
	/// </summary>
	private static List<StaticBuildingConfigItem> mStaticBuildingConfigs = null;

    /// <summary>
    /// A live view of the dictionary values: it reflects later loads and removals, and enumerating
    /// it while those change the dictionary throws.
    /// </summary>
    public Dictionary<uint,CityBuilding>.ValueCollection BuildingGameObjects
    {
        get
        {
            return BuildingGameObjectDict.Values;
        }
    }

	/// <summary>
	/// Groups slots by prefab name so that each prefab is loaded only once. For example, queuing
	/// "building_lv0" for slots 10 and 11 gives a single entry with nSlotIds [10, 11], and Update
	/// then makes sure the pool holds two copies. Each call does a linear scan of the queue.
	/// </summary>
	private void AddTobeLoadData(string prefabName, uint nSlotId)
	{
		bool isHave = false;
		int count = tobeLoadPrefabNameList.Count;
		LoadData tobeUpdateLoadData = null;
		for (int i = 0; i < count; ++i)
		{
			if (tobeLoadPrefabNameList[i].prefabName.Equals(prefabName))
			{
				tobeUpdateLoadData = tobeLoadPrefabNameList[i];
				isHave = true;
				break;
			}
		}
		//是否已经有相同的prefabname待加载
		if (isHave)
		{
			tobeUpdateLoadData.nSlotIds.Add(nSlotId);
		} else
		{
			LoadData data = new LoadData();
			data.nSlotIds = new List<uint>();
            data.instances = new List<GameObject>();
			data.prefabName = prefabName;
			data.nSlotIds.Add(nSlotId);
			tobeLoadPrefabNameList.Add(data);
		}		
	}
	
	/// <summary>
	/// An outer-city slot id is first mapped to its build index, so the child name is built from
	/// that index instead of the raw id; a main-city id is used as it is.
	/// </summary>
	public CityBuildingSlot GetSlot(int slotId)
	{
		if (OuterCityProxy.IsSlotInOuterCity((uint)slotId))
		{
			slotId = (int) App.ProxyMgr.OuterCityProxy.SlotIDToBuildIndex((uint)slotId);
		}

		string slotName = SlotPrefix + slotId.ToString();
		return BuildingsRoot.Find(slotName).GetComponent<CityBuildingSlot>();
	}
	
	/// <summary>
	/// Starts LoadBuildingListCor on the task manager and returns at once; buildings appear as the
	/// coroutine moves through bdlist.
	/// </summary>
	public void LoadBuildingList(Dictionary<uint, proto_structs.Building> bdlist, Dictionary<uint, JobVO> jobList, bool init)
	{
		App.TaskMgr.Exec(LoadBuildingListCor(bdlist, jobList, init));
	}

	/// <summary>
	/// Progress counters for tobeLoadPrefabNameList: entries requested so far, and entries whose
	/// load ended in either success or error.
	/// </summary>
	private int nHandledCount = 0;
	private int nRequestedCount = 0;

	public void Update()
	{
		// Each queued prefab is requested once, as nRequestedCount moves on. nHandledCount is
		// incremented in a load callback or in the branch where the pool already holds enough
		// objects. Failed loads count as handled too, so OnLoadBuildFinish still runs once the count
		// reaches the queue length.
		while (tobeLoadPrefabNameList.Count > 0 && nRequestedCount < tobeLoadPrefabNameList.Count)
		{
			// data is declared inside the loop, so each callback below closes over its own entry
			// rather than the last one.
			LoadData data = tobeLoadPrefabNameList[nRequestedCount++];
			// The number of pooled copies picks the branch. With none, the prefab is loaded and
			// one copy is made per slot. With too few, only the missing copies are made. With
			// enough, nothing is loaded.
			int goGetCount = App.GameObjectPool.GetGoCount(data.prefabName);
			if (goGetCount == 0)
			{
				//pool里没有，加载
				App.ResMgr.LoadAsync<GameObject>(this, data.prefabName, (GameObject obj) =>
				{
					++nHandledCount;
					// Example: a prefab queued for slots 10, 11 and 12 with an empty pool is
					// loaded once and instantiated three times; every copy goes back to the pool
					// for OnLoadBuildFinish to withdraw.
					int instanceCount = data.nSlotIds.Count;						
					for (int i = 0; i < instanceCount; ++i)
					{
						GameObject instance = GameObject.Instantiate(obj) as GameObject;
						App.GameObjectPool.RecycleGo(data.prefabName, instance);
					}

					// Whichever callback brings the handled count up to the queue length runs
					// OnLoadBuildFinish, so placement waits for the last outstanding load whatever
					// order the loads finish in.
					if (nHandledCount == tobeLoadPrefabNameList.Count)
					{
						OnLoadBuildFinish();
					}
				}, (string error) =>
				{
					DebugLogger.LogError(error, DebuggerType.Common);
					++nHandledCount;
					if (nHandledCount == tobeLoadPrefabNameList.Count)
					{
						OnLoadBuildFinish();
					}
				});
			} 
			else
			{		
				int slotCount = data.nSlotIds.Count;
				//检测池里是否有足够的gameobject
				if (goGetCount < slotCount)
				{
					//补齐go
					int tobeInstanceCount = slotCount - goGetCount;
					App.ResMgr.LoadAsync<GameObject>(this, data.prefabName, (GameObject obj) =>
					{
						for (int i = 0 ; i < tobeInstanceCount; ++i)
						{
							GameObject instance = GameObject.Instantiate(obj) as GameObject;
							App.GameObjectPool.RecycleGo(data.prefabName, instance);
						}
						++nHandledCount;
						
						if (nHandledCount == tobeLoadPrefabNameList.Count)
						{
							OnLoadBuildFinish();
						}
					}, (string error) =>
					{
						DebugLogger.LogError(error, DebuggerType.Common);
						++nHandledCount;

						if (nHandledCount == tobeLoadPrefabNameList.Count)
						{
							OnLoadBuildFinish();
						}
					});
				} else
				{
				
					// Nothing needs loading, so the entry counts as handled at once; if every
					// entry takes this branch, OnLoadBuildFinish runs within this same Update
					// call.
					++nHandledCount;			
					if (nHandledCount == tobeLoadPrefabNameList.Count)
					{
						OnLoadBuildFinish();
					}
				}
			}
		}
	}
    private bool mLoadingBuilding = false;
	/// <summary>
	/// Only queues work. It marks loading as started, adopts bdlist as BuildingVODict, and adds
	/// each building's prefab to the load queue, plus a scaffold for slots that have a job. Update
	/// does the loading and OnLoadBuildFinish places the objects.
	/// </summary>
	public void LoadAllBuildings(Dictionary<uint, proto_structs.Building> bdlist, Dictionary<uint, JobVO> jobList)
	{
        mLoadingBuilding = true;
		BuildingVODict = bdlist;
		// 建造过的显示实体建筑			
		foreach (KeyValuePair<uint, proto_structs.Building> kv in BuildingVODict)
		{
			uint slotId = kv.Key;
			proto_structs.Building bdVO = kv.Value;
			CityBuildingSlot slot = GetSlot((int)slotId);
			string prefabName = GetBuildingPrefabName(bdVO.name, bdVO.level, slot.buildingIndex, App.ProxyMgr.CityProxy.GetBuildingStatus(slotId));
			// Prefab names that ResMgr does not know are never queued, so those slots get no
			// building object on this path.
			if (App.ResMgr.Contains(typeof (GameObject), prefabName))
			{
				AddTobeLoadData(prefabName, slotId);
			}

			if (jobList.ContainsKey(slotId))
			{
				string scaffoldName = GetScaffoldPrefabName(bdVO.name, slot.buildingIndex);
				if (App.ResMgr.Contains(typeof(GameObject), scaffoldName))
				{
					AddTobeLoadData(scaffoldName, slotId);
				}									
			}
		}			
	}
		
	/// <summary>
	/// Runs once the whole queue is handled: it withdraws the pooled copies, attaches each one to
	/// its slot, then posts the scene-ready events and clears the loading flag.
	/// </summary>
	private void OnLoadBuildFinish()
	{		
		foreach (LoadData data in tobeLoadPrefabNameList)
		{
			int getCnt = data.nSlotIds.Count;
			// If the pool holds fewer copies than the entry has slots, the whole entry is skipped
			// and none of its slots get an object.
			if (App.GameObjectPool.GetGoCount(data.prefabName) < getCnt)
			{
				DebugLogger.LogError("build go pool not have enough gameobject : " + data.prefabName, DebuggerType.Common);
			}
			else
			{
				data.instances.Clear();
				for (int i = 0; i < getCnt; ++i)
				{
	                // Copy i goes to nSlotIds[i], so the order in which AddTobeLoadData recorded
	                // the slots decides placement.
	                GameObject instance = App.GameObjectPool.WithdrawGo(data.prefabName);	                
					if (instance != null)
					{
						data.instances.Add(instance);
						uint slotId = data.nSlotIds[i];
						CityBuildingSlot slot = GetSlot((int)slotId);
						
						// The prefab name decides the role: names containing "building_" become
						// CityBuilding objects and names containing "scaffold_" become scaffolds.
						if (data.prefabName.Contains("building_"))
						{
							CityBuilding building = instance.GetOrAddComponent<CityBuilding>();
							building.status = App.ProxyMgr.CityProxy.GetBuildingStatus(slotId);
							slot.AddBuilding(building);
							building.HideAllEffect();							
							// BuildingVODict holds slotId here because every queued slot was taken
							// from that dictionary by LoadAllBuildings.
							BuildingPostProc(instance, BuildingVODict[slotId]);
							if (BuildingGameObjectDict.ContainsKey(slotId))
							{
								BuildingGameObjectDict[slotId] = building;
							} 
							else
							{
								BuildingGameObjectDict.Add(slotId, building);
							}
							//更新数据
							building.SetData(BuildingVODict[slotId]);
                            OnBuildingLoad(building, slotId);
						}
						else if(data.prefabName.Contains("scaffold_"))
						{
							slot.AddScaffold(instance);
							ScaffoldDict.Add(slotId, instance);
						}						
					}
				}
			}
		}

		//如果当前战斗中，去掉主城墙脚手架
		if (CityView.Current && CityView.Current.IsBattling())
		{
			// Removes the wall scaffold while a battle is running; this comes after all scaffolds
			// have been placed above.
			UnloadScaffold(CITY_WALL_SLOT_ID);				
		}
		
		if (CityView.Current.IsCityWallCollapsed())
		{
			// Applies a collapsed wall without its effect, using the wall that BuildingPostProc
			// found during placement.
			SetWallCollapsed(true, false);
		}

        // The pooled path always posts these load-done events, while the coroutine path posts the
        // first two only when it reaches a high priority building.
        App.EventMgr.Post(EventId.CityViewUncoverCloud, null);
        App.EventMgr.Post(EventId.SceneSwitchDone, SceneSwitcher.SceneSwitcherType.GameLoading);
        App.EventMgr.Post(EventId.SceneLoaded, App.SceneMgr.CurrentSceneId);
		App.EventMgr.Post(EventId.CityBuildingLoaded, null);

        mLoadingBuilding = false;
        // Flags are refreshed only now, when BuildingGameObjectDict holds every placed building.
        UpdateUpgradableFlag();
	}
	
		
	/// <summary>
	/// Orders slot ids so that slot 1 comes before all others and the rest follow in ascending
	/// order; for example, [4, 1, 2] sorts to [1, 2, 4].
	/// </summary>
	protected class BuildingLoadSort : IComparer<uint>
	{
		private HashSet<uint> mCoreBuildingSlot;
		
		public BuildingLoadSort(HashSet<uint> coreBuildingSlot)
		{
			mCoreBuildingSlot = coreBuildingSlot;
		}

		public int Compare(uint slotX, uint slotY)
		{
			if (slotX == 1)
			{
				return -1;
			}
			if (slotY == 1)
			{
				return 1;
			}
            return slotX.CompareTo(slotY);
		}
	}
	

	public void OnDestroy()
	{
	}
	
	/// <summary>
	/// Small buildings share "scaffold_xiao", a handful of named buildings have their own scaffold,
	/// and every other name falls back to "scaffold_da". The five small names match
	/// case-insensitively; the rest need an exact, case-sensitive match.
	/// </summary>
	private string GetScaffoldPrefabName(string buildingName, int viewIndex)
	{
		string scaffoldName;
		if (string.Equals(buildingName, "farm", StringComparison.CurrentCultureIgnoreCase) 
			|| string.Equals(buildingName, "home", StringComparison.CurrentCultureIgnoreCase) 
			|| string.Equals(buildingName, "loggingcamp", StringComparison.CurrentCultureIgnoreCase) 
			|| string.Equals(buildingName, "troopflag", StringComparison.CurrentCultureIgnoreCase) 
			|| string.Equals(buildingName, "mass_center", StringComparison.CurrentCultureIgnoreCase)
			)
		{
			scaffoldName = "scaffold_xiao";						
		} else if (buildingName.Equals("researchcenter"))
		{
			scaffoldName = "scaffold_researchcenter_0";

		} else if (buildingName.Equals("sentry"))
		{
			scaffoldName = "scaffold_sentry_0";

		} else if (buildingName.Equals("officerquarter"))
		{
			scaffoldName = "scaffold_officerquarter_0";
		} else if (buildingName.Equals("fortress"))
		{
			scaffoldName = "scaffold_fortress_0";
		} else if (buildingName.Equals("secondary_economycenter"))
		{
			scaffoldName = "scaffold_secondary_economycenter_0";
		} else if (buildingName.Equals("secondary_militarycenter"))
		{
			scaffoldName = "scaffold_secondary_militarycenter_0";
		} else if(buildingName.Equals("wall"))
        {
            scaffoldName = "scaffold_wall_1";
        }
        else
		{
			scaffoldName = "scaffold_da";					
		}
		return scaffoldName;

	}

	/// <summary>
	/// Level 0 picks a placeholder prefab. Above level 0 the name is built from the lowercased
	/// building name, the display level and the view index, falling back to level 1 when no such
	/// prefab is registered.
	/// </summary>
	private string GetBuildingPrefabName(string buildingName, uint buildingLevel, int viewIndex, CityProxy.BuildingLockStatus lockstatus = CityProxy.BuildingLockStatus.UNLOCKED)
	{
		viewIndex = 1;//暂时固定是1
		string preFabName = string.Empty;
		// At level 0, resource buildings use the waitunlock variant only in WAITUNLOCK status,
		// sentry has its own prefab, and every other name uses "building_lv0".
		if (buildingLevel.Equals(0U))
		{
			if (buildingName.Equals("farm") || buildingName.Equals("home") || buildingName.Equals("loggingcamp"))
			{
				if (lockstatus == CityProxy.BuildingLockStatus.WAITUNLOCK)
				{
					preFabName = "building_lv0_ziyuan_waitunlock";
				} else
				{
					preFabName = "building_lv0_ziyuan";
				}
				
			} else if (buildingName.Equals("sentry"))
			{
				preFabName = "building_sentry_0_1";

			} else
			{
				preFabName = "building_lv0";
			}			
		} else
		{            
			// Example: "Farm" with display level 3 gives "building_farm_3_1"; if ResMgr has no
			// such prefab, the name becomes "building_farm_1_1".
			preFabName = "building_" + buildingName.ToLower() + "_" + BuildingUtils.CityBuildingLevel2DispLevel(buildingName, buildingLevel) + "_" + viewIndex;
			if (!App.ResMgr.Contains(typeof (GameObject), preFabName))
			{
				preFabName = "building_" + buildingName.ToLower() + "_" + 1 + "_" + viewIndex;
			}
			if (!App.ResMgr.Contains(typeof (GameObject), preFabName))
			{
				preFabName = "building_" + buildingName.ToLower() + "_" + 1 + "_" + 1;
			}
		}

		return preFabName;
	}
		
	/// <summary>
	/// Picks the completion effect by building size: "wall" gives "cpef_Wall", "secondary_farm"
	/// gives "cpef_Small", and any name not listed gives "cpef_Middle".
	/// </summary>
	private string GetBuildingCompletedPrefabName(string buildingName, int viewIndex)
	{
        if (buildingName == "fortress")
        {
            return "cpef_Big";
        }
        else if (buildingName == "wall")
        {
            return "cpef_Wall";
        }
        else if (buildingName == "home" || 
            buildingName == "loggingcamp" || 
            buildingName == "farm" || 
            buildingName == "secondary_home" ||
            buildingName == "secondary_loggingcamp" ||
            buildingName == "secondary_farm")
        {
            return "cpef_Small";
        }
        return "cpef_Middle";
	}
		
	/// <summary>
	/// Shared finishing step for both load paths, run after the building has been added to its
	/// slot.
	/// </summary>
	private void BuildingPostProc(GameObject buildingGo, proto_structs.Building buildingVO)
	{
		// Passing true includes inactive children, so billboards that are hidden at load time also
		// face CityCamera once shown.
		Billboard[] allBillBoard = buildingGo.GetComponentsInChildren<Billboard>(true);
		if (allBillBoard != null)
		{
			foreach (Billboard bb in allBillBoard)
			{
				bb.FacingCamera = CityCamera;
			}
		}
		// The wall is recognised by comparing the name with the lowercased enum name; the
		// component is kept in BuildingWall for SetWallCollapsed, and the layer is set on the
		// whole hierarchy.
		if (buildingVO.name == BuildingType.Wall.ToString().ToLower())
		{
			CityBuildingWall wall = buildingGo.GetComponent<CityBuildingWall>();
			if (wall == null)
			{
				Debug.LogError(buildingGo.name + " Must Has Component CityBuildingWall");
			}
			BuildingWall = wall;
            buildingGo.SetLayerRec(LayerMask.NameToLayer("Wall"));
        }
		// Runs only when a pretreater has been set.
		if (buildingPretreater != null)
		{
			buildingPretreater.Pretreat(buildingGo);
		}
	}

	/// <summary>
	/// True once BuildingsRoot is null, which for a Unity Transform also covers a destroyed root.
	/// </summary>
	private bool HasBuildingRemoved
	{
		get
		{
			return BuildingsRoot == null;
		}
	}

    /// <summary>
    /// Set by LoadAllBuildings and cleared at the end of either load path.
    /// </summary>
    public bool LoadingBuilding
	{
        get { return mLoadingBuilding; }
	}

	/// <summary>
	/// Loads buildings one at a time and waits on each load task before starting the next, so
	/// buildings appear in the order bdlist enumerates them.
	/// </summary>
	private IEnumerator LoadBuildingListCor(Dictionary<uint, proto_structs.Building> bdlist, Dictionary<uint, JobVO> jobList, bool init)
	{
		List<uint> removeLeftTime = new List<uint>();
		//建造过的显示实体建筑
		foreach (KeyValuePair<uint, proto_structs.Building> kv in bdlist)
		{
			uint slotId = kv.Key;
			proto_structs.Building bdVO = kv.Value;
			CityBuildingSlot slot = GetSlot((int)slotId);
			string prefabName = GetBuildingPrefabName(bdVO.name, bdVO.level, slot.buildingIndex, App.ProxyMgr.CityProxy.GetBuildingStatus(slotId));
            // The completion effect is loaded and attached to the slot before the building itself;
            // a failed load is logged and the loop goes on.
            var prefabTask = App.ResMgr.LoadAsync<GameObject>(this, GetBuildingCompletedPrefabName(bdVO.name, slot.buildingIndex), (obj) =>
            {
                GameObject inst = GameObject.Instantiate(obj) as GameObject;
                slot.AddEffect(inst);

            }, (error) =>
            {
                // 没有该建筑时，记录错误，跳到下一个建筑的加载
                DebugLogger.LogError(error, DebuggerType.Common);
            });
            yield return prefabTask;

            // On reaching a high priority building, the cloud is lifted and, when init is true,
            // the scene switch is reported, even though the rest of the city is still loading.
            if (HighPriorityBuildingName.Contains(bdVO.name))
            {
                App.EventMgr.Post(EventId.CityViewUncoverCloud, null);
                if (init)
                {
                    App.EventMgr.Post(EventId.SceneSwitchDone, SceneSwitcher.SceneSwitcherType.GameLoading );
                }
            }

			if (App.ResMgr.Contains(typeof (GameObject), prefabName))
			{
				// The callback captures slot, slotId and bdVO from this iteration, since they are
				// declared inside the foreach body.
				var instTask = App.ResMgr.LoadAsync<GameObject>(this, prefabName, (obj) =>
				{
					GameObject instance = GameObject.Instantiate(obj) as GameObject;
					CityBuilding building = instance.GetOrAddComponent<CityBuilding>();
					building.status = App.ProxyMgr.CityProxy.GetBuildingStatus(slotId);
					slot.AddBuilding(building);
					building.HideAllEffect();
					BuildingPostProc(instance, bdVO);
					
					if (BuildingGameObjectDict.ContainsKey(slotId))
					{
						BuildingGameObjectDict[slotId] = building;
					} else
					{
						BuildingGameObjectDict.Add(slotId, building);
					}															

					if (removeLeftTime.Contains(slotId))
					{
						building.PlayCompleteAnim();
					}

					//更新数据
					building.SetData(bdVO);
					OnBuildingLoad(building, slotId);
				}, (error) =>
				{
				});
				yield return instTask;
			}

			// 有建筑任务时，同时加载相应的脚手架
			if (jobList.ContainsKey(slotId))
			{
				string scaffoldName = GetScaffoldPrefabName(bdVO.name, slot.buildingIndex);

				if (App.ResMgr.Contains(typeof (GameObject), scaffoldName))
				{
					var scaffoldTask = App.ResMgr.LoadAsync<GameObject>(this, scaffoldName, (obj) =>
					{
						GameObject scaffoldGo = GameObject.Instantiate(obj) as GameObject;

						slot.AddScaffold(scaffoldGo);
						ScaffoldDict.Add(slotId, scaffoldGo);
					}, (error) => 
					{
					});
					yield return scaffoldTask;
				}
			}
		}
        mLoadingBuilding = false;
        UpdateUpgradableFlag();

    }

	#region 建筑脚手架加载
	/// <summary>
	/// Does nothing when the slot has no scaffold.
	/// </summary>
	public void UnloadScaffold(uint slotId)
	{
		if (ScaffoldDict.ContainsKey(slotId))
		{
			NGUITools.Destroy(ScaffoldDict[slotId]);
			ScaffoldDict.Remove(slotId);
		}
	}
	
	public void UnLoadUnsedScaffold()
	{
		// Removals are collected first and applied after the loop, because the dictionary cannot
		// change while it is being enumerated.
		List<uint> removeList = new List<uint>();
		foreach (KeyValuePair<uint, GameObject> kv in ScaffoldDict)
		{
			GameObject go = kv.Value;
			uint slot = kv.Key;
			if (go != null)
			{
				//已经完成的工作
				if (!BuildingJobDict.ContainsKey(slot))
				{
					removeList.Add(slot);
					NGUITools.Destroy(go);
				}
			}
		}
		
		foreach (uint slot in removeList)
		{
			ScaffoldDict.Remove(slot);
		}
	}
	#endregion
	
	#region 建筑加载
	//移除不用的建筑
	public void UnLoadUnuseBuilding(List<uint> levelUpSlot)
	{
		// Compares every placed building with BuildingVODict and removes the ones that are gone or
		// have changed. Slots whose level, name or lock status changed are also appended to
		// levelUpSlot so the caller can load them again. Removals from the dictionary wait until
		// the loop ends.
		List<uint> removeList = new List<uint>();
		foreach (KeyValuePair<uint, CityBuilding> kv in BuildingGameObjectDict)
		{
			CityBuilding cityBuilding = kv.Value;
			uint slot = kv.Key;
			//建筑被其他的占坑建筑强拆了
			if (cityBuilding == null)
			{
				// A destroyed building compares equal to null, so only its entry is dropped; there
				// is no object left to destroy.
				removeList.Add(slot);
				continue;
			}

			if (!BuildingVODict.ContainsKey(slot))
			{				
				//移除建筑
				removeList.Add(slot);
				OnBuildingUnload(cityBuilding, slot);
				NGUITools.Destroy(cityBuilding.gameObject);
			}
			else
			{
				//如果是升级了，有了新的建筑Name，把原来的模型删除，再加载
				if (cityBuilding.building.level != BuildingVODict[slot].level
                    || cityBuilding.building.name != BuildingVODict[slot].name
                    || cityBuilding.status != App.ProxyMgr.CityProxy.GetBuildingStatus(slot))
				{
					// Example: a slot placed at level 2 whose data now says level 3 is added to
					// levelUpSlot and loses its old model here.
					levelUpSlot.Add(slot);
					removeList.Add(slot);
                    // Clearing the slot's reference first keeps the slot from pointing at the
                    // building that is destroyed below.
                    if (cityBuilding.slot != null)
                    {
					    //先解除slot绑的building
                        cityBuilding.slot.building = null;
                    }
					OnBuildingUnload(cityBuilding, slot);													
					NGUITools.Destroy(cityBuilding.gameObject);
				}
                else if (cityBuilding.building.name.Contains("secondarycity_lock"))
                {
                    // Takes the number after the last underscore, so "secondarycity_lock_2" gives
                    // order 2; the lock model is removed once that city is unlocked but not yet
                    // created.
                    int order = int.Parse(cityBuilding.building.name.Substring(cityBuilding.building.name.LastIndexOf("_") + 1));
                    var cityState = App.ProxyMgr.OuterCityProxy.GetOuterCityState(order);
                    if (cityState == OuterCityProxy.OuterCityState.UnlockUnCreated)
                    {
                        removeList.Add(slot);
                        OnBuildingUnload(cityBuilding, slot);
                        NGUITools.Destroy(cityBuilding.gameObject);
                    }
                }
			}
		}
		
		foreach (uint slot in removeList)
		{
			BuildingGameObjectDict.Remove(slot);
		}
	}
	
	#endregion
		
#region 建筑预加载
	//加载建筑预处理，不能是battle中的建筑
	private void LoadBuildingPretreater()
	{
	}
#endregion

#region 收资源
	/// <summary>
	/// Collects the resource type that the clicked building produces, but only when some is
	/// collectable; when storage is full, it shows a confirmation instead of sending a request.
	/// </summary>
	public void OnResourceCollectClicked(uint slot)
	{
		CityProxy cityProxy = App.ProxyMgr.CityProxy;
		proto_structs.Building building = cityProxy.GetBuilding(slot);
		CityProxy.ResType resType = CityProxy.GetResTypeMainCity(building);
		ulong resHave = cityProxy.GetResource(resType);
		// 是否能收取资源		
		int resCollectable = cityProxy.GetResCollectableOfType(resType);
		// 资源满仓		
		ulong resCapacity = cityProxy.GetResourceCapacity(resType);
		
		if (resCollectable > 0)
		{
		    // 资源满了
		    if (resHave >= resCapacity)
		    {
		        Dictionary<string, object> param = new Dictionary<string, object>();
		        param.Add("resourceType", DI18n.T("common." + resType.ToString()));
				App.GUIMgr.OpenConfirmation(DI18n.T("popup.resource-at-full-capacity", param), null);
		    }
		    else
		    {
		        proto_structs.ResourceType resTypeServer = CityProxy.ClientResTypeToServerResType(resType);
				// OnCollectResource is posted only from the callback passed to CollectRes, not
				// right after the call.
				App.ProxyMgr.CityProxy.CollectRes(resTypeServer, () =>
				{                    
					App.EventMgr.Post(EventId.OnCollectResource, resType);
                });
		    }
        }
	}

	/// <summary>
	/// Plays the collection flight from a fixed viewport point at the bottom centre of the screen
	/// (x 0.5, y 0).
	/// </summary>
	public void PlayCollectAnimation(CityProxy.ResType res)
	{
        resColloctAnim.Play(res, new Vector2(0.5f, 0f));
    }

    /// <summary>
    /// Starts from the slot's collect point converted to viewport coordinates, so the animation
    /// begins over the building on screen.
    /// </summary>
    public void PlayCollectAnimation(CityProxy.ResType res, uint slot)
    {
        CityBuildingSlot buildingSlot = GetSlot((int)slot);
        Vector3 pos = CityCamera.WorldToViewportPoint(buildingSlot.GetCollectAnimationPos());        
        resColloctAnim.Play(res, pos.xy());
    }

    /// <summary>
    /// Plays the animation on the building itself; does nothing if the slot has no building or it
    /// has been destroyed.
    /// </summary>
    public void PlayCollectAnimation(uint slotId)
    {
        CityBuilding building;
        if(BuildingGameObjectDict.TryGetValue(slotId,out building) && building != null)
        {
            building.PlayResCollectAnim();
        }
    }

    /// <summary>
    /// Reads the screen positions of the food, wood and stone displays from the main chrome and
    /// gives them to the collection animation as its targets.
    /// </summary>
    public void SyncCollectAnimationPos()
    {
        Vector2 food, wood, stone;
        App.GUIMgr.MainChrome.GetResScreenPosition(out food, out wood, out stone);

        resColloctAnim.SetTargetScreenPos(food, wood, stone);
    }
#endregion
	
	#region 建筑升级
	
	/// <summary>
	/// Shows the level-up flag on each building that CityProxy reports as upgradable and hides it
	/// on the others; buildings without a flag object are skipped.
	/// </summary>
	public void UpdateUpgradableFlag()
	{
        
		Dictionary<uint, CityBuilding>.Enumerator cnt = BuildingGameObjectDict.GetEnumerator();
		while (cnt.MoveNext())
		{
			if (cnt.Current.Value.levelUpFlag)
			{
				bool upgradable = App.ProxyMgr.CityProxy.IsBuildingUpgradable(cnt.Current.Key);
				cnt.Current.Value.levelUpFlag.SetActive(upgradable);
                if (upgradable)
                {
                    // The animator controller is loaded synchronously on first need and reused for
                    // every flag after that.
                    if (!aniCtrl)
                    {
                        aniCtrl = App.ResMgr.LoadSync<RuntimeAnimatorController>("levelUpFlag");
                    }
                    Animator ani = cnt.Current.Value.levelUpFlag.GetComponent<Animator>();
                    if (!ani)
                    {
                        ani = cnt.Current.Value.levelUpFlag.AddComponent<Animator>();
                    }

                    // CullCompletely stops the flag animation entirely while it is off screen.
                    ani.cullingMode = AnimatorCullingMode.CullCompletely;
                    ani.runtimeAnimatorController = aniCtrl;
                }
            }
		}
	}
	
	#endregion
	/// <summary>
	/// Cached by UpdateUpgradableFlag on first need.
	/// </summary>
	private RuntimeAnimatorController aniCtrl;

	#region 静态建筑,建筑模型不会动，但是有场景内点击的功能
	
	/// <summary>
	/// Reused by every call to GetStaticBuildings, so a dictionary returned earlier is cleared and
	/// refilled by the next call.
	/// </summary>
	private static Dictionary<uint, proto_structs.Building> mStaticBuildingVOs = null;

	//静态建筑配置
	public class StaticBuildingConfigItem
	{
		/// <summary>
		/// A fixed slot that can be clicked without server building data; its shown name and level
		/// are worked out on each read from outer city state and function unlocks.
		/// </summary>
		public uint slotId;
		public string _buildingName;
        private string _unlockedFunc;	//决定是否解锁的
		public Action clickCallback;

		public StaticBuildingConfigItem(uint aSlotId, string aBuildingName, Action aClickCallback, string unlockedFunc = null)
		{
			this.slotId = aSlotId;
			this._buildingName = aBuildingName;
			this.clickCallback = aClickCallback;
            this._unlockedFunc = unlockedFunc;
		}

		/// <summary>
		/// Names containing "secondarycity_" are resolved through the outer city whose order
		/// follows the last underscore; every other name is returned unchanged.
		/// </summary>
		public string buildingName
		{
			get
			{
				if (_buildingName.Contains("secondarycity_"))
				{
					// Example: "secondarycity_2" with no city type and state NotUnlocak yields
					// "secondarycity_lock_2", the name UnLoadUnuseBuilding watches for; an economy
					// city yields "economy_secondarycity_2".
					int cityOrder = int.Parse(_buildingName.Substring(_buildingName.LastIndexOf("_") + 1));
					var cityType = App.ProxyMgr.OuterCityProxy.GetCityType(cityOrder);

                    /// 战斗中的卫星城没有新建筑时需要替换模型，单独维护，经济&军事建筑暂时未用
					if (cityType == proto_structs.SatelliteCityType.CITY_TYPE_NONE)
					{
						var cityState = App.ProxyMgr.OuterCityProxy.GetOuterCityState(cityOrder);
						if (cityState == OuterCityProxy.OuterCityState.NotUnlocak)
						{
							return "secondarycity_lock_" + cityOrder;
						}
                        if (cityState == OuterCityProxy.OuterCityState.UnlockUnCreated)
                        {
                            return _buildingName;
                        }
					}
					else if (cityType == proto_structs.SatelliteCityType.CITY_TYPE_ECONOMY)
					{
						return "economy_secondarycity_" + cityOrder;
					}
					else if (cityType == proto_structs.SatelliteCityType.CITY_TYPE_MILITARY)
					{
						return "military_secondarycity_" + cityOrder;
					}

					return _buildingName;
				}
				return _buildingName;
			}
		}

        /// <summary>
        /// Level 1 when there is no unlock function or it is unlocked, otherwise 0; level 0 makes
        /// GetBuildingPrefabName pick a placeholder prefab.
        /// </summary>
        public uint buildingLevel
        {
            get
            {
                if (string.IsNullOrEmpty(_unlockedFunc))
                {
                    return 1;
                }
                return GameUtils.IsFuncUnlocked(_unlockedFunc) ? 1 : (uint)0;
            }
        }
	}

    /// <summary>
    /// Built lazily once and shared; the outer city lambdas each capture a constant order, so each
    /// entry opens its own city.
    /// </summary>
    private static List<StaticBuildingConfigItem> GetStaticBuildingConfigs()
	{
        if (mStaticBuildingConfigs == null)
        {
            mStaticBuildingConfigs = new List<StaticBuildingConfigItem>();
        	//扭蛋机
	        mStaticBuildingConfigs.Add(new StaticBuildingConfigItem(100, "gacha", OnBuildingGachaClicked));
            mStaticBuildingConfigs.Add(new StaticBuildingConfigItem(102, "troopflag", OnBuildingTroopFlagClicked));			
			mStaticBuildingConfigs.Add(new StaticBuildingConfigItem(103, "eventcenter", OnBuildingEventCenterClicked));
            mStaticBuildingConfigs.Add(new StaticBuildingConfigItem(104, "secondarycity_1", () => OnClickOuterCity(1)));
            mStaticBuildingConfigs.Add(new StaticBuildingConfigItem(105, "secondarycity_2", () => OnClickOuterCity(2)));
            mStaticBuildingConfigs.Add(new StaticBuildingConfigItem(106, "secondarycity_3", () => OnClickOuterCity(3)));
            mStaticBuildingConfigs.Add(new StaticBuildingConfigItem(107, "secondarycity_4", () => OnClickOuterCity(4)));
            mStaticBuildingConfigs.Add(new StaticBuildingConfigItem(109, "unlock", OnBuildingUnlockClicked));
            mStaticBuildingConfigs.Add(new StaticBuildingConfigItem(110, "tap_resource", OnBuildingTradeStationClicked, "tap_resource"));
            mStaticBuildingConfigs.Add(new StaticBuildingConfigItem(111, "arena", OnBuildingArenaClicked, "arena"));
            mStaticBuildingConfigs.Add(new StaticBuildingConfigItem(112, "metalsmith", OnBuildingMetalSmithCLicked, "equipment"));
            mStaticBuildingConfigs.Add(new StaticBuildingConfigItem(113, "combatcenter", OnBuildingCombatCenterCLicked));
            mStaticBuildingConfigs.Add(new StaticBuildingConfigItem(114, "buff_center", OnBuildingBuffItemClicked));
            mStaticBuildingConfigs.Add(new StaticBuildingConfigItem(115, "online_gift", OnBuildingOnlineGiftClicked));
        }
        return mStaticBuildingConfigs;
	}

	/// <summary>
	/// Linear scan of the static configs; true only for slot ids listed there.
	/// </summary>
	public static bool IsStaticBuilding(uint slotId)
	{
		bool isStaticBuilding = false;
		foreach (StaticBuildingConfigItem st in GetStaticBuildingConfigs())
		{
			if (st.slotId == slotId)
			{
				isStaticBuilding = true;
				break;
			}
		}
		return isStaticBuilding;
	}

	/// <summary>
	/// Plays the sound named after the current buildingName, so a locked outer city uses its lock
	/// name, then runs the callback of the first matching entry.
	/// </summary>
	private void OnStaticBuildingClicked(uint slotId)
	{
		foreach (StaticBuildingConfigItem st in GetStaticBuildingConfigs())
		{
			if (st.slotId == slotId && st.clickCallback != null)
			{				
                App.SoundMgr.Play("se_city_"+ st.buildingName); 
				
				st.clickCallback();
				break;
			}
		}
	}

	/// <summary>
	/// Builds fresh building data from the configs on every call, reading level and name from the
	/// computed properties at that moment.
	/// </summary>
	public static Dictionary<uint, proto_structs.Building> GetStaticBuildings()
	{
		if (mStaticBuildingVOs == null)
		{
			mStaticBuildingVOs = new Dictionary<uint, proto_structs.Building>();
		}
		mStaticBuildingVOs.Clear();

		foreach (StaticBuildingConfigItem st in GetStaticBuildingConfigs())
		{
			uint slotId = st.slotId;

			proto_structs.Building buildingVO = new proto_structs.Building();
			buildingVO.slot = slotId;
			buildingVO.level = st.buildingLevel; 
			buildingVO.name = st.buildingName;
			
			mStaticBuildingVOs.Add(slotId, buildingVO);
		}
		return mStaticBuildingVOs;
	}

	//扭蛋机
	private static void OnBuildingGachaClicked()
	{
        // In publication builds it returns before posting any event, so the click has no effect.
        if (AppEnv.IsPublication)
        {
            return;
        }
        App.EventMgr.Post(EventId.SceneClick, SceneClickType.CityBuildingDonotPopupCityInfo);
        if (GameUtils.CheckLuckyDrawUnlockWithToaster())
        {
            GameUtils.ShowLuckDraw(true);
        }
	}

	//训练场
	private static void OnBuildingTroopFlagClicked()
	{
        // The training view opens with an infantry camp display entry, whatever name the clicked
        // config has.
        App.EventMgr.Post(EventId.SceneClick, SceneClickType.CityBuildingDonotPopupCityInfo);

		var info = new BuildingInfoDisplayVO();
        info.name = BuildingType.InfantryCamp.ToString().ToLower();
        App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.TroopTrainingView, info, false, "stats" });
    }

	private static void OnBuildingEventCenterClicked()
	{
        App.EventMgr.Post(EventId.SceneClick, SceneClickType.CityBuildingDonotPopupCityInfo);

        App.EventMgr.PostLuaEvent("eventcenter", null);
	}

    /// <summary>
    /// There are three outcomes by state. A city that is not unlocked shows the unlock level from
    /// the function_unlock row named "secondary_city" plus the index. A city that is unlocked but
    /// not created opens the creation dialog. Any other state switches to that city.
    /// </summary>
    static void OnClickOuterCity(int index)
    {
        var state = App.ProxyMgr.OuterCityProxy.GetOuterCityState(index);
        if (state == OuterCityProxy.OuterCityState.NotUnlocak)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            var tbl = GDSKit.function_unlock.GetInstance("secondary_city" + index);
            param.Add("player_level", tbl.player_level);
            var str = DI18n.T("popup.secondary_city.unlock", param);
            App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, str, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
        }
        else if (state == OuterCityProxy.OuterCityState.UnlockUnCreated)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.OuterCityCreate, index, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
        }
        else
        {
            GameUtils.SwitchToOuterCity(index);
        }
    }

	private static void OnBuildingUnlockClicked()
	{
        App.GUIMgr.OpenDialog(GUIDialogId.UnlockDialog, null, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
	}

    /// <summary>
    /// Does nothing when no "tap_resource" unlock row exists; otherwise the player level is
    /// compared with the level in that row.
    /// </summary>
    private static void OnBuildingTradeStationClicked()
    {
        if (GDSKit.function_unlock.HasInstance("tap_resource"))
        {
            int condLv = GDSKit.function_unlock.GetInstance("tap_resource").player_level;
            int playerLv = (int)App.ProxyMgr.PlayerProxy.player.level;

            if (playerLv >= condLv)
            {
                App.EventMgr.PostLuaEvent("tradePort", null);
            }
            else
            {
                Dictionary<string, object> param = new Dictionary<string, object>();
                param.Add("player_level", condLv);
                App.GUIMgr.ShowTextToaster(DI18n.T("popup.tap_resource_locked", param), -1f, false);
            }
        } 
    }

    /// <summary>
    /// Unlock state and unlock level come from ArenaProxy rather than from the unlock table.
    /// </summary>
    private static void OnBuildingArenaClicked()
    {
        if (App.ProxyMgr.ArenaProxy.HasUnLock())
        {
            App.GUIMgr.OpenDialog(GUIDialogId.Arena, null, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
        }
        else
        {
            int unlockLvl = App.ProxyMgr.ArenaProxy.GetUnlockPlayerLevel();
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("unlock_level", unlockLvl);
            App.GUIMgr.ShowTextToaster(DI18n.T("popup.arena.locked", param), -1f, false);
        }
    }

    /// <summary>
    /// Opens the equipment dialog from the smith only at or above the "equipment" unlock level;
    /// below it, a toaster shows the level needed.
    /// </summary>
    private static void OnBuildingMetalSmithCLicked()
    {            
        var tbl = GDSKit.function_unlock.GetInstance("equipment");
        if (App.ProxyMgr.PlayerProxy.player.level < tbl.player_level)
        {
            var param = new Dictionary<string, object>();
            param.Add("player_level", tbl.player_level);
            App.GUIMgr.ShowTextToaster(DI18n.T("popup.general_equipment.unlock_level", param), -1f, false);
        }
        else
        {
            Tupple<EquipmentDialog.SourceType, string, string> data = new Tupple<EquipmentDialog.SourceType, string, string>();
            data.Item1 = EquipmentDialog.SourceType.FromSmith;
            App.GUIMgr.OpenDialog(GUIDialogId.Equipment, data, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
        }
    }

    private static void OnBuildingCombatCenterCLicked()
    {
        App.EventMgr.PostLuaEvent("showGameLevelLayout", null);
    }

    private static void OnBuildingBuffItemClicked()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.BuffItemShop);
    }

    private static void OnBuildingOnlineGiftClicked()
    {
    }

    private static void OnBuildingMassCenterCLicked()
    {
        Debug.LogError("OnBuildingMassCenterCLicked");
    }

	/// <summary>
	/// Passed to OpenDialog in HandleBuildingClicked; it ends at once.
	/// </summary>
	private IEnumerator AfterOpenBuildingDetail()
	{
		yield break;
  	}

	#endregion
	
	#region 建筑点击
	/// <summary>
	/// Entry point for a click on a slot; clicks are ignored while the event menu is animating.
	/// Static slots run their config callback, and other slots are looked up in CityProxy.bdlist
	/// and gated by lock status.
	/// </summary>
	public void OnBuildingClicked(uint slot)
	{
        if (App.GUIMgr.MainChrome.isEventMenuAnimating)
        {
            return;
        }
        if (IsStaticBuilding(slot))
		{
			OnStaticBuildingClicked(slot);
            App.EventMgr.Post(EventId.SceneClick, SceneClickType.CityBuildingDonotPopupCityInfo);
		}
		else
		{
			CityProxy cityProxy = App.ProxyMgr.CityProxy;
			proto_structs.Building building = null;
			cityProxy.bdlist.TryGetValue(slot, out building);
			if (building != null)
			{
				CityProxy.BuildingLockStatus status = App.ProxyMgr.CityProxy.GetBuildingStatus(building.slot);
				
				if (status == CityProxy.BuildingLockStatus.LOCKED)
				{
					// 建筑未解锁，需要城防升级
					// NOTE: 没有城防塔/没有需要城防升级就解锁的建筑时，应该要去掉这些代码块

                    var city_block = GDSKit.city_block.GetInstance((int)slot);

                    // The toaster shows the fortress level stored in the city_block row for this
                    // slot.
                    var param = new Dictionary<string, object>();
                    param.Add("unlock_level", city_block.fortress_unlock_level);

                    App.GUIMgr.ShowTextToaster(DI18n.T("popup.resource_block.need_level", param), -1f, false);
                    App.EventMgr.Post(EventId.SceneClick, SceneClickType.None);
				}
				else if (status == CityProxy.BuildingLockStatus.WAITUNLOCK)
				{
					// 建筑处于有后台在解锁中的状态，点击建筑时，开启forcePutByName

					var req = RequestVO.Create<proto_structs.RqBuildingUnlock>();
					req.slotId = slot;
					req.cityPosition = 0;

					// The click goes on to HandleBuildingClicked only inside the success callback
					// of the unlock request.
					SocketMgr.SuccessCallback cb = () =>
					{
						HandleBuildingClicked(building);
					};
					
					App.SocketMgr.SendProto(common.RequestId.H_PUT_BULIDING_UNLOCK, req.rqData.seqNum, req, true, cb);
				}
				else
				{
					HandleBuildingClicked(building);
				}
			}
			else
			{
				App.EventMgr.Post(EventId.SceneClick, SceneClickType.None);
			}
		}
	}	
		
	/// <summary>
	/// Runs its checks in a fixed order: sound first, then the not-yet-available check, the mass
	/// center level check and the rally point alliance check. Any failed check ends the click. The
	/// display entry then chooses between the building detail dialog, the info view and a custom
	/// menu.
	/// </summary>
	private void HandleBuildingClicked(proto_structs.Building b)
	{
        App.SoundMgr.Play("se_city_" + b.name); 
		
        if(AppEnv.BuildingFunctionNotAviYet(b.name))
        {
            App.GUIMgr.ShowTextToaster(DI18n.T("popup.more-functions-is-coming-soon"), -1f, false);
            return;
        }
		// 等级到达不了集结的等级
		if (CityProxy.IsMassCenter(b) && (long)App.ProxyMgr.PlayerProxy.player.level < App.ProxyMgr.MarchProxy.MassedAblePlayerLevel && !App.ProxyMgr.CityProxy.IsAllianceBuildingActived)
		{
			App.GUIMgr.ShowTextToaster(DI18n.T("popup.can_be_mass_need_player_level_entry_bulding", new Dictionary<string, object>() { { "can_be_mass_need_player_level", App.ProxyMgr.MarchProxy.MassedAblePlayerLevel.ToString() } }), -1f, false);
            App.ProxyMgr.PlayerProxy.GuideToJoinAlliance();
            return;
        }

        if(CityProxy.IsRallypoint(b) && !App.ProxyMgr.CityProxy.IsAllianceBuildingActived)
        {
            App.ProxyMgr.PlayerProxy.GuideToJoinAlliance();
            return;
        }

		string buildingName = b.name;
		if (CityProxy.IsCampBuilding(b.name))
		{
			//兵营统一
			buildingName = "archercamp";
		}
		var buildingVO = App.ProxyMgr.CityProxy.GetBuildingDisplayVO(buildingName);
        // An unbuilt building at level 0 opens the detail dialog, unless its display entry exists
        // and has isOpenCityInfoMenu set to false.
        if (b.level == 0 && (buildingVO == null || buildingVO.isOpenCityInfoMenu))
		{
            App.EventMgr.Post(EventId.SceneClick, SceneClickType.CityBuildingDonotPopupCityInfo);
			var p = new Tupple<uint, bool>();
			p.Item1 = b.slot;
			p.Item2 = false;
			App.GUIMgr.OpenDialog(GUIDialogId.BuildingDetail, p, null, AfterOpenBuildingDetail());
			return;
		}

		if (buildingVO == null)
		{
			buildingVO = new BuildingInfoDisplayVO();
			buildingVO.name = b.name;
			buildingVO.slot = b.slot;
			buildingVO.lv = b.level;
		}
		else
		{
			buildingVO.name = b.name;
			buildingVO.slot = b.slot;
			buildingVO.lv = b.level;
		}

		if (buildingVO.isOpenCityInfoMenu)
		{
            // 需要显示信息界面
            App.EventMgr.Post(EventId.SceneClick, SceneClickType.CityBuilding);
			// The info view is withheld only for the wall slot during a battle on the own city;
			// the focus event is still posted.
			if (!App.ProxyMgr.BattleProxy.IsSelfCityInBattle() || b.slot != CITY_WALL_SLOT_ID)
			{
				App.GUIMgr.MainChrome.OpenCityInfoView(new object[] { GUIViewId.BaseBuildingInfoView, buildingVO });
			}

			App.EventMgr.Post(EventId.CityViewInteractiveFocusToSlot, b.slot);
		}
		else
		{
            // 不需要显示信息界面
            App.EventMgr.Post(EventId.SceneClick, SceneClickType.CityBuildingDonotPopupCityInfo);
			App.GUIMgr.OpenDialog(buildingVO.customMenuDID);
			return;
		}
	}
	
	#endregion

	#region 建筑子元素控制器
	/// <summary>
	/// Checks run in order and the first match wins, so a building that passes more than one test
	/// gets the earliest mediator; unmatched buildings get the base CityBuildingMediator.
	/// </summary>
	private Type GetMediatorType(proto_structs.Building building)
	{
		if (CityProxy.IsResBuilding(building))
		{
			return typeof(ResBuildingMediator);
		}
		if (CityProxy.IsCampBuilding(building.name))
		{
			return typeof(CampBuildingMediator);
		}
		if (CityProxy.IsReinforce(building))
		{
			return typeof(ReinforceBuildingMediator);
		}
		if (CityProxy.IsResearchCenter(building))
		{
			return typeof(ResearchBuildingMediator);
		}
        if (CityProxy.IsMassCenter(building))
	    {
	        return typeof (MassCenterBuildingMediator);
	    }
        if (CityProxy.IsGacha(building))
        {
            return typeof (GachaBuildingMediator);
        }
	    if (CityProxy.IsOnlineGift(building))
	    {
	        return typeof (OnlineGiftBuildingMediator);
	    }
		return typeof(CityBuildingMediator);
	}

	//因为使用的是game上挂载的CityBuildingMediator，所以改变城池时需要做移除处理	
	public void RemoveChildrenMediators()
	{
		foreach (var item in _childrenMediators)
		{
			item.Value.OnRemove();
		}
	}

	#endregion
	
	#region 建筑子元素加载卸载通知
	
	private void OnBuildingLoad(CityBuilding cityBuilding, uint slotId)
	{
		// Any mediator component already on the object is destroyed immediately, so the new one is
		// the only one attached. The slot must not already be in _childrenMediators, because
		// Dictionary.Add throws on a duplicate key; OnBuildingUnload removes the entry.
		CityBuildingMediator cbm = cityBuilding.gameObject.GetComponent<CityBuildingMediator>();
		if (cbm != null)
		{
			GameObject.DestroyImmediate(cbm);
		}
		CityBuildingMediator t = App.Game.AttachMediator(GetMediatorType(cityBuilding.building), cityBuilding.gameObject, slotId) as CityBuildingMediator;
		_childrenMediators.Add(slotId, t);
	}

	private void OnBuildingUnload(CityBuilding cityBuilding, uint slotId)
	{
		// UnLoadUnuseBuilding calls this before destroying the object, while
		// cityBuilding.gameObject can still be reached.
		App.Game.RemoveMediator(cityBuilding.gameObject);
		_childrenMediators.Remove(slotId);
	}
	#endregion
	
	#region 场景点击事件

	/// <summary>
	/// Called when [scene click].
	/// </summary>
	/// <param name="hits">Hits.</param>
	public bool OnSceneClick(RaycastHit[] hits)
	{
        // Returns false when the click was used here and true to let other handlers take it;
        // clicks are refused while a click effect is still playing.
        if (_clickAnimationing)
        {
            return false;
        }

        // 点击手机上的资源收取
        foreach (var hit in hits)
        {
			// Resource colliders are checked in a first pass, so a hit on a collect icon wins over
			// a hit on the building behind it. A gift box hit claims the gift but does not end the
			// pass, so the same click can still reach a building.
			string colliderName = hit.collider.name;

            if (colliderName == "ResCollectCollider")
            {
                App.EventMgr.Post(EventId.SceneClick, SceneClickType.None);
                GameObject go = hit.collider.gameObject;
                CityBuildingSlot slot = NGUITools.FindInParents<CityBuildingSlot>(go);
                if (slot != null)
                {
                    // The slot id comes from the building's data rather than from the slot object,
                    // and only positive ids are handled.
                    int index = (int)slot.building.building.slot;
                    if (index > 0)
                    {
                        OnResourceCollectClicked((uint)index);
                        return false;
                    }
                }
            }
			else if(colliderName == "online_gift_box")
			{
				//在线礼包
				App.ProxyMgr.OnlineGiftProxy.RequestClaimGift();
			}
        }

        // 点击场景的建筑
        foreach (var hit in hits)
		{
			GameObject go = hit.collider.gameObject;
			CityBuildingSlot slot = NGUITools.FindInParents<CityBuildingSlot>(go);
            if (slot != null)
            {
                int index = (int)slot.building.building.slot;
                if (index > 0)
                {
					// During a battle on the own city, a hit on the wall is swallowed without
					// opening anything.
					if (App.ProxyMgr.BattleProxy.IsSelfCityInBattle() && index == CITY_WALL_SLOT_ID)
					{
                        App.EventMgr.Post(EventId.SceneClick, SceneClickType.None);
						return false;
					}
                    // The flag blocks further clicks until ClickEffectAnim calls back on the slot
                    // object.
                    _clickAnimationing = true;
					OnBuildingClicked((uint)index);
					ClickEffectAnim.Add(slot.gameObject, () =>
					{
						_clickAnimationing = false;
					});
					return false;
				}
			}
		}
		// No hit belonged to a building slot.
		return true;
	}
	
	//点到建筑
	public void ClickTheSlot(int slotId)
	{
        // Shares the click gate with OnSceneClick. When the slot is in the main city but the outer
        // city scene is shown, it switches scenes first and posts the focus and click as events
        // once the switch is done.
        if (_clickAnimationing)
        {
            return;
        }
		_clickAnimationing = true;
		CityBuildingSlot b = GetSlot(slotId);
		if (App.ProxyMgr.OuterCityProxy.IsSlotInMainCity((uint)slotId) && App.SceneMgr.IsInOuterCityScene)
		{
			GameUtils.SwitchToCityScene(null, () =>
            {
                App.EventMgr.Post(EventId.CityViewInteractiveFocusToSlot, (uint)slotId);
                App.EventMgr.Post(EventId.CityViewInteractiveClickTheSlot, slotId);
            });
		} else
		{
			OnBuildingClicked((uint)slotId);
		    ClickEffectAnim.Add(b.gameObject, () =>
		    {
		        _clickAnimationing = false;
			});
		}
	}
	#endregion

	#region 城墙破碎
	public void SetWallCollapsed(bool collapsed, bool playEffect)
	{
		// Does nothing until a wall has been loaded, because BuildingWall is set only by
		// BuildingPostProc.
		if (BuildingWall != null)
		{
			BuildingWall.SetDamaged(collapsed, playEffect);
        }
	}
	#endregion
}
