using System.Collections.Generic;

/// <summary>
/// The player's own city. Entering sets up the city view (its building manager, taps and zombies)
/// and has it load the buildings the city holds, with the scaffold of each building job; the
/// building manager announces the loaded scene when they are in.
/// </summary>
public class SceneCity : SceneBase
{
    protected override string ViewPrefabName
    {
        get { return "CityView"; }
    }

    protected override void OnEnter(object arg)
    {
        CityView view = CityView.Current;
        view.InitBuildingManager();
        view.InitInteractive();
        view.InitZombieManager();
        Dictionary<uint, JobVO> jobs = new Dictionary<uint, JobVO>();
        foreach (JobVO job in App.ProxyMgr.JobProxy.GetBuildingJob())
        {
            jobs[job.GetSlotId()] = job;
        }
        view.buildingManager.LoadAllBuildings(App.ProxyMgr.CityProxy.bdlist, jobs);
    }
}
