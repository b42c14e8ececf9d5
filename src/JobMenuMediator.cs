/*
 * Keeps the JobMenu in step with the job proxy. For each job type, SetData picks the job with the
 * least time remaining, stores its id, and pushes counts and unlock state to the view. UpdateData
 * pushes only progress and runs on every heartbeat. Job add and update events re-run both. A
 * removal also plays the finish effect for the removed job's type. A slot click asks for an
 * instant finish when that job has a free speed-up, and otherwise opens the building list, the
 * research view or the training view.
 */
using System;
using System.Collections.Generic;

public class JobMenuMediator : Mediator<JobMenu>
{
	/// <summary>
	/// An empty string means the category has no job, and UpdateData skips it.
	/// </summary>
	private string mBuildingJobId;
	private string mResearchJobId;
	private string mTrainingJobId;

    #region Overrides from Mediator

    private int auto_build_update_timer = -1;
	public override void OnRegister()
	{
		base.OnRegister();

        View.hdlOnBuildingClicked	+= OnBuildingClicked;
		View.hdlOnResearchClicked	+= OnResearchClicked;
		View.hdlOnTrainingClicked	+= OnTrainingClicked;

		AddListener( EventId.OneJobAdded, OnJobChanged );
		AddListener( EventId.OneJobUpdated, OnJobChanged );
		AddListener( EventId.OneJobRemoving, OnJogRemoving );
		AddListener( EventId.HeartBeat, OnHeartBeat );
		AddListener( EventId.BuildingListReceived, OnBuildingUpdate );
        // Auto-build status affects only the building slot's text and bar colour, so only that
        // slot is refreshed. The Unity object check skips the refresh while the item does not
        // exist yet.
        AddListener(EventId.AutoBuildingStatusReceived, delegate(object param)
        {
            if (View.mBuildingJob)
            {
                View.mBuildingJob.UpdateDescptionText();
                View.mBuildingJob.UpdateProgressSpriteColor();
            }
        });
	}

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        SetData();
        // The reply arrives as AutoBuildingStatusReceived and is handled by the listener above.
        App.ProxyMgr.CityProxy.RequestAutoBuildStatus();
    }

	#endregion

	protected void OnJobChanged( object param )
	{
		SetData();
		UpdateData();
	}

	protected void OnJogRemoving( object param )
	{
		// The refresh runs first so the stored ids reflect the remaining jobs. param must be a
		// JobVO, since its type flags are read right after.
		OnJobChanged( param );

		JobVO job = param as JobVO;

		if ( job.IsBuildingJob )
			View.ShowFinishEffect( JobVO.JobType.Building );
		else if ( job.IsResearchJob )
			View.ShowFinishEffect( JobVO.JobType.Research );
		else if ( job.IsTrainingJob )
			View.ShowFinishEffect( JobVO.JobType.Training );
	}

	protected void OnHeartBeat( object param )
	{
		UpdateData();
	}

	protected void OnBuildingUpdate( object param )
	{
		SetData();
	}

	protected void UpdateData()
	{
		if ( !string.IsNullOrEmpty( mBuildingJobId ) )
		{
			JobVO job = App.ProxyMgr.JobProxy.GetJobByJobID( mBuildingJobId );
			// The stored ids must still resolve here; SetData runs after each job change to keep
			// them current.
			Utils.AssertNotNull( job );
			View.UpdateJobInfo( JobVO.JobType.Building, job.Percent, job.FreeSpeedup );
		}

		if ( !string.IsNullOrEmpty( mResearchJobId ) )
		{
			JobVO job = App.ProxyMgr.JobProxy.GetJobByJobID( mResearchJobId );
			Utils.AssertNotNull( job );
			View.UpdateJobInfo( JobVO.JobType.Research, job.Percent, job.FreeSpeedup );
		}

		if ( !string.IsNullOrEmpty( mTrainingJobId ) )
		{
			JobVO job = App.ProxyMgr.JobProxy.GetJobByJobID( mTrainingJobId );
			Utils.AssertNotNull( job );
			View.UpdateJobInfo( JobVO.JobType.Training, job.Percent, job.FreeSpeedup );
		}
	}

	protected void SetData()
	{
		SetBuildingJob();
		SetResearchJob();
		SetTrainingJob();
	}

	protected void SetBuildingJob()
	{
		List<JobVO> jobList = App.ProxyMgr.JobProxy.GetBuildingJob();
		JobVO job = GetMinRemainTimeJobInfo( jobList );
		mBuildingJobId = job == null ? string.Empty : job.JobID;
		// The building and training slots are always shown as unlocked; only research depends on
		// the research proxy.
		View.SetJobInfo( JobVO.JobType.Building , true , mBuildingJobId
						 , jobList.Count, App.ProxyMgr.JobProxy.BuildingMaxJobCount );
	}

	protected void SetResearchJob()
	{
		List<JobVO> jobList = App.ProxyMgr.JobProxy.GetJobsByType( JobVO.JobType.Research );
		JobVO job = GetMinRemainTimeJobInfo( jobList );
		mResearchJobId = job == null ? string.Empty : job.JobID;
		View.SetJobInfo( JobVO.JobType.Research, 
						App.ProxyMgr.ResearchProxy.HasUnlock,
						 mResearchJobId, jobList.Count, App.ProxyMgr.JobProxy.ResearchMaxJobCount );
	}

	protected void SetTrainingJob()
	{
        List<JobVO> jobList = App.ProxyMgr.JobProxy.GetJobsByType(JobVO.JobType.Training);
        JobVO job = GetMinRemainTimeJobInfo(jobList);
		mTrainingJobId = job == null ? string.Empty : job.JobID;

        View.SetJobInfo(JobVO.JobType.Training,
                        true,
                        mTrainingJobId, 
                        jobList.Count, 
                        App.ProxyMgr.JobProxy.TrainingMaxJobCount);
	}

	/// <summary>
	/// Only a strictly smaller TimeRemain replaces the current pick, so ties keep the earlier job.
	/// Remaining times of 30, 10, 10 pick the second job, and an empty list returns null.
	/// </summary>
	protected JobVO GetMinRemainTimeJobInfo( List<JobVO> jobList )
	{
		JobVO minRemainTimeJob = null;

		for( int i = 0; i < jobList.Count; ++i )
		{
			JobVO job = jobList[i];
			if ( minRemainTimeJob == null || minRemainTimeJob.TimeRemain > job.TimeRemain )
				minRemainTimeJob = job;
		}

		return minRemainTimeJob;
	}

	private void OnClickedJob( string jobId , Action hdlNotFree )
	{
		JobVO jobInfo = App.ProxyMgr.JobProxy.GetJobByJobID( jobId );

		// A job that cannot be found, including one with an empty id, falls back to the non-free
		// action.
		if ( jobInfo == null || !jobInfo.FreeSpeedup )
			hdlNotFree();
		else
            App.ProxyMgr.JobProxy.RequestInstantJob(jobInfo.JobID);
	}

	private void OnBuildingClicked( string jobId )
	{
		OnClickedJob( jobId, () =>
		{
			App.GUIMgr.OpenDialog( GUIDialogId.BuildingList );
		});
	}

	private void OnResearchClicked( string jobId )
	{
		// While research is locked, a click shows a confirmation carrying the unlock text instead
		// of opening the research view.
		if ( App.ProxyMgr.ResearchProxy.HasUnlock )
		{
			OnClickedJob( jobId, () =>
			{
				// If the job's args resolve to a research entry, its research_sort is passed on;
				// otherwise null is passed.
				JobVO job = App.ProxyMgr.JobProxy.GetJobByJobID( jobId );
				string research_sort_id = null;
				if (job != null)
				{
					string jobData = job.JobData.args;
					if (GDSKit.research.HasInstance(jobData, 1))
					{
						research_sort_id = GDSKit.research.GetInstance(jobData, 1).research_sort;
					}
				}

				App.GUIMgr.MainChrome.OpenEventMenu( GUIViewId.ResearchView, research_sort_id);
			});
		}
		else
		{
			string descKey = "unlock_function.research";
			App.GUIMgr.OpenDialog( GUIDialogId.Confirmation, DI18n.T(descKey));
		}
	}

	private void OnTrainingClicked( string jobId )
	{
		OnClickedJob( jobId, () =>
		{
			BuildingInfoDisplayVO buildingInfoDisplay = new BuildingInfoDisplayVO();
			// The infantry camp is named by its lowercased enum name, "infantrycamp".
			buildingInfoDisplay.name = BuildingType.InfantryCamp.ToString().ToLower();

			App.GUIMgr.MainChrome.OpenEventMenu( GUIViewId.TroopTrainingView, buildingInfoDisplay, false );
		});
	}
}
