/*
 * Connects the building list dialog to the city, job and outer-city proxies. On open it sets the
 * view's click callbacks, initialises and fills the view, starts a repeating timer that refreshes
 * the auto-build info, and asks the city proxy for the auto-build status. Job added and job
 * removing events redraw the list only for building jobs. Each button handler finds the clicked
 * row's BuildingListItem and then does one of four things: an instant free upgrade, a normal
 * upgrade, the instant-finish dialog, or a move to the building's slot. OnRemove destroys the
 * timer and clears the callbacks before the view is disposed.
 */
using UnityEngine;
using System.Collections.Generic;



public class BuildingListMediator : Mediator<BuildingListDialog>
{
    CityProxy cityProxy;
    JobProxy jobProxy;
    OuterCityProxy outerCityProxy;
    /// <summary>
    /// Handle returned by TimerManager.RepeatCallFunc. The value -1 means no timer is held, and
    /// OnRemove sets it back to -1 after destroying the timer.
    /// </summary>
    int auto_build_refresh_timer = -1;

    //--------------------------------------------------------------------------
    // override
    //--------------------------------------------------------------------------

    /// <see cref="Mediator{TView}.OnRegister()"/>
    public override void OnRegister()
    {
        base.OnRegister();
        cityProxy = App.ProxyMgr.CityProxy;
        jobProxy = App.ProxyMgr.JobProxy;
        outerCityProxy = App.ProxyMgr.OuterCityProxy;

        //监听一个Job被取消
        AddListener(EventId.OneJobRemoving, OnJobRemoving);
        // This event carries a job ID string, while OnJobRemoving receives the JobVO itself. A
        // failed lookup or a non-building job leaves the list as it is.
        AddListener(EventId.OneJobAdded, delegate(System.Object param)
        {
            JobVO jobVO = App.ProxyMgr.JobProxy.GetJobByJobID(param as string);
            if (jobVO != null && jobVO.IsBuildingJob == true)
            {
                View.RefreshData();
            }
        });

    }

    /// <see cref="Mediator{TView}.OnOpen()"/>
    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        // The callbacks are set again on every open and cleared again in OnRemove.
        View.CallbackJump = OnJumpClick;
        View.CallbackBuild = OnBuildClick;
        View.CallbackAccelerate = OnAccelerateClick;
        View.CallbackFreeSpeedUp = OnFreeSpeedUpClick;
        View.CallbackCreateOuterCity = OnCreateOuterCityClick;

        View.Init();

        // When a parameter is given, it is a boxed int naming a BuildingListMenuStatus. It is
        // unboxed to int before the enum cast, so any other boxed type would throw here.
        if (param != null)
        {
            BuildingListMenuStatus status = (BuildingListMenuStatus)(int)param;
            View.SetMenuStatus(status);
        }

        View.SetData();
        View.UpdateAutoBuildInfo();

        // Keeps the auto-build info current while the dialog is open. The id is stored so that
        // OnRemove can destroy the timer.
        auto_build_refresh_timer = TimerManager.Instance().RepeatCallFunc(delegate(float dt)
        {
            View.UpdateAutoBuildInfo();
        });
        App.ProxyMgr.CityProxy.RequestAutoBuildStatus();
       
    }

    /// <see cref="Mediator{TView}.OnRemove()"/>
    public override void OnRemove()
    {
        base.OnRemove();
        // Only positive ids are destroyed. Resetting the field to -1 means a second removal does
        // nothing.
        if( auto_build_refresh_timer > 0 )
        {
            TimerManager.Instance().DestroyTimer(auto_build_refresh_timer);
            auto_build_refresh_timer = -1;
        }
        View.CallbackJump = null;
        View.CallbackBuild = null;
        View.CallbackAccelerate = null;
        View.CallbackFreeSpeedUp = null;
        View.CallbackCreateOuterCity = null;
        View.Dispose();
    }

    //--------------------------------------------------------------------------
    // signal handle
    //--------------------------------------------------------------------------

    void OnJumpClick(GameObject go)
    {
        // The clicked button sits inside a row, so the row's BuildingListItem is found by
        // searching up the hierarchy. Its slot is read later, inside the close callback.
        BuildingListItem item = go.GetComponentInParent<BuildingListItem>();
        // All dialogs are closed first. The slot-click event is then posted, after a scene switch
        // when the slot belongs to a scene that is not shown.
        App.GUIMgr.CloseAllDialogs(delegate() 
        {

            uint targetSlot = item.BuildingInfo.slot;
            //外城还是主城
            if (outerCityProxy.IsSlotInMainCity(targetSlot) && !App.SceneMgr.IsInCityScene)
            {
                GameUtils.SwitchToCityScene(null, delegate() 
                {
                    App.EventMgr.Post(EventId.CityViewInteractiveClickTheSlot, (int)targetSlot);
                }, null);
            }
            else if (outerCityProxy.IsSlotInOuterCityByType(targetSlot))
            {
                int outerCityIndex = outerCityProxy.SlotIDToCityIndex(targetSlot);
                // A switch is needed when no outer city is shown or a different one is. For
                // example, a slot of outer city 2 while city 1 is shown switches to city 2 before
                // posting.
                if (!App.SceneMgr.IsInOuterCityScene || OuterCityView.Current.outerCityIndex != outerCityIndex)
                {

                    GameUtils.SwitchToOuterCity(outerCityIndex, null, delegate() 
                    {
                        App.EventMgr.Post(EventId.CityViewInteractiveClickTheSlot, (int)targetSlot);
                    }, null);
                }
                else
                {
                    App.EventMgr.Post(EventId.CityViewInteractiveClickTheSlot, (int)targetSlot);
                }

            }
            else
            {
                App.EventMgr.Post(EventId.CityViewInteractiveClickTheSlot, (int)targetSlot);
            }
        }
        );
    }

    void OnBuildClick(GameObject go)
    {
        BuildingListItem item = go.GetComponentInParent<BuildingListItem>();
        List<JobVO> jobList = App.ProxyMgr.JobProxy.GetBuildingJob();

        // 是否可以使用免费建造
        if (jobList == null || jobList.Count < App.ProxyMgr.JobProxy.BuildingMaxJobCount)
        {
            // GetNextLevel caps the level at 25, so a level-25 building looks up its level-25 data
            // again.
            int nextLevel = BuildingListUtil.GetNextLevel(item.BuildingInfo.level);
            GDSKit.city_building ntbuilding = GDSKit.city_building.GetInstance(item.BuildingInfo.name, nextLevel);
            
            // When the upgrade time fits within the VIP free time, FreeInstanceUpgradeBuilding
            // completes it at once instead of queuing a job.
            if (cityProxy.GetBuildingNeedTime(ntbuilding) <= App.ProxyMgr.VIPProxy.GetJobFreeTime())
            {
                // Taking the research center to level 1 triggers its first-time guide, after all
                // dialogs close, inside the success callback.
                bool need_research_fte = item.BuildingInfo.name.Equals("researchcenter") && nextLevel == 1;
                cityProxy.FreeInstanceUpgradeBuilding(item.BuildingInfo.slot, delegate()
                {
                    View.RefreshData();
                    if (need_research_fte)
                    {
                        App.GUIMgr.CloseAllDialogs(delegate() 
                        {
                            FTETriggerCondition.CheckForTriggerFTE(TriggerFTE.ResearchCenter);
                        });
                    }
                }, View.RefreshData);
                // The toaster and the sound run right after the request, without waiting for its
                // callbacks. The return skips the normal upgrade.
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.upgrade_job_finish"));
                App.SoundMgr.Play("se_other_instant");
                return;
            }
            // Both callbacks given to UpgradeBuilding refresh the list.
            cityProxy.UpgradeBuilding(item.BuildingInfo.slot, View.RefreshData, View.RefreshData);
        }
        else
        {
            //弹瞬间完成
            JobVO jobVO = App.ProxyMgr.JobProxy.GetMinFinshTimeJob(jobList);

            Tupple<string, System.Action> tuple = new Tupple<string, System.Action>(jobVO.JobID,delegate()
            {
                View.RefreshData();
            });
            App.GUIMgr.OpenDialog(GUIDialogId.InstantFinish, new object[] { tuple, true }, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
        }
    }

    void OnAccelerateClick(GameObject go)
    {
        BuildingListItem item = go.GetComponentInParent<BuildingListItem>();

        // Only a slot with a running job opens the instant-finish dialog. The tuple pairs that
        // job's ID with a list refresh.
        JobVO jobVO = jobProxy.GetJobBySlotId(item.BuildingInfo.slot);

        if( jobVO != null )
        {
            Tupple<string, System.Action> tuple = new Tupple<string, System.Action>(
            jobVO.JobID, delegate() { View.RefreshData(); });

            App.GUIMgr.OpenDialog(GUIDialogId.InstantFinish, tuple, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
        }
    }

    void OnFreeSpeedUpClick(GameObject go)
    {
        BuildingListItem item = go.GetComponentInParent<BuildingListItem>();
        JobVO jobVO = jobProxy.GetJobBySlotId(item.BuildingInfo.slot);
        if (jobVO != null)
        {
            // Asks the job proxy to finish the slot's job directly, without the instant-finish
            // dialog, and redraws the list when the proxy calls back.
            App.ProxyMgr.JobProxy.RequestInstantJob(jobVO.JobID,
                delegate()
                {
                    View.RefreshData();
                }
                );

        }
    }
    void OnCreateOuterCityClick(GameObject go)
    {
        App.GUIMgr.CloseAllDialogs(delegate()
        {
            //打开创建新卫星城的对话框，type为1
            App.GUIMgr.OpenDialog(GUIDialogId.OuterCityCreate,1);
        }        
            );
    }

    private void OnJobRemoving(System.Object param)
    {
        // The removing event passes the JobVO itself. Any other payload casts to null and is
        // ignored.
        JobVO jobVO = param as JobVO;
        if (jobVO != null && jobVO.IsBuildingJob == true)
        {
            View.RefreshData();
        }
    }

    /// <summary>
    /// 搜索对应slot的JobVO，找不到返回Null
    /// 找到但不是建造任务，也是找不到
    /// </summary>
    /// <param name="slot"></param>
    /// <returns></returns>
    JobVO GetSameTypeBuildingJob(uint slot)
    {
        // Returns the first building job whose type matches where the slot lies: Building for
        // main-city slots and SatelliteCityBuilding for all other slots. Returns null when no job
        // matches.
        bool isMainCity = outerCityProxy.IsSlotInMainCity(slot);
        List<JobVO> jobs = jobProxy.GetBuildingJob();
        for (int i = 0; i < jobs.Count; i++)
        {
            JobVO job = jobs[i];
            //要建设主城内的建筑
            if (isMainCity && job.Type == JobVO.JobType.Building)
            {
                return job;
            }
            //卫星城内的建筑
            else if (!isMainCity && job.Type == JobVO.JobType.SatelliteCityBuilding)
            {
                return job;
            }
        }
        return null;
    }


}
