using System.Collections.Generic;

/// <summary>
/// The player's own city. Entering sets up the city view (its building manager, taps and zombies)
/// and has it load the buildings of the city's own slots and its static buildings, with the
/// scaffold of each building job; the building manager announces the loaded scene when they are in.
/// A new building list reloads the buildings it changed; a building job's end takes its scaffold
/// away.
/// </summary>
public class SceneCity : SceneBase, EventKit.IEventListener
{
    /// <summary>
    /// What the building manager shows: the city's buildings and the static ones, kept as one
    /// dictionary it compares each new list against.
    /// </summary>
    protected Dictionary<uint, proto_structs.Building> mBuildings = new Dictionary<uint, proto_structs.Building>();
    /// <summary>
    /// The building jobs by slot, kept as one dictionary so that a load still running sees a job
    /// that has ended since it started.
    /// </summary>
    protected Dictionary<uint, JobVO> mJobs = new Dictionary<uint, JobVO>();

    protected override string ViewPrefabName
    {
        get { return "CityView"; }
    }

    protected override void OnEnter(object arg)
    {
        // In the tutorial the tutorial starts the city's music itself, each time it shows the city.
        if (!AppEnv.IsFTE)
        {
            App.SoundMgr.PlayCityBgmAndRandomList();
        }
        CityView view = CityView.Current;
        view.InitBuildingManager();
        view.InitInteractive();
        view.InitZombieManager();
        LoadBuildings();
    }

    /// <summary>
    /// The view's building manager, once the view is there.
    /// </summary>
    protected virtual BuildingManager Manager
    {
        get { return CityView.Current != null ? CityView.Current.buildingManager : null; }
    }

    /// <summary>
    /// The building manager loads what the scene shows, and new building lists and job ends are
    /// heard from now on.
    /// </summary>
    protected void LoadBuildings()
    {
        FillBuildings();
        FillJobs();
        Manager.LoadAllBuildings(mBuildings, mJobs);
        App.EventMgr.Register(EventId.BuildingListReceived, this);
        App.EventMgr.Register(EventId.OneJobRemoving, this);
    }

    protected override void OnLeave()
    {
        App.EventMgr.Remove(EventId.BuildingListReceived, this);
        App.EventMgr.Remove(EventId.OneJobRemoving, this);
    }

    public void OnEvent(EventId eventId, object param)
    {
        BuildingManager manager = Manager;
        if (manager == null || manager.LoadingBuilding)
        {
            return;
        }
        FillJobs();
        if (eventId == EventId.OneJobRemoving)
        {
            JobVO job = (JobVO)param;
            if (job.IsBuildingJob)
            {
                manager.UnloadScaffold(job.GetSlotId());
            }
            return;
        }
        FillBuildings();
        List<uint> changed = new List<uint>();
        manager.UnLoadUnuseBuilding(changed);
        Dictionary<uint, proto_structs.Building> reload = new Dictionary<uint, proto_structs.Building>();
        foreach (uint slot in changed)
        {
            reload[slot] = mBuildings[slot];
        }
        manager.LoadBuildingList(reload, mJobs, false);
    }

    protected virtual void FillBuildings()
    {
        mBuildings.Clear();
        foreach (var pair in App.ProxyMgr.CityProxy.bdlist)
        {
            if (App.ProxyMgr.OuterCityProxy.IsSlotInMainCity(pair.Key))
            {
                mBuildings[pair.Key] = pair.Value;
            }
        }
        foreach (var pair in BuildingManager.GetStaticBuildings())
        {
            mBuildings[pair.Key] = pair.Value;
        }
    }

    void FillJobs()
    {
        mJobs.Clear();
        foreach (JobVO job in App.ProxyMgr.JobProxy.GetBuildingJob())
        {
            mJobs[job.GetSlotId()] = job;
        }
    }
}
