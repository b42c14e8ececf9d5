using System.Collections.Generic;
using proto_structs;

/// <summary>
/// Keeps the player's running jobs (building, research, training, marches, ...) by job id. A
/// JOB_INFO adds or replaces one job and posts OneJobAdded or OneJobUpdated with its id; a
/// JOB_COMPLETE drops the job and posts OneJobRemoving with the JobVO itself, so listeners count
/// the jobs left.
/// </summary>
public class JobProxy : Proxy
{
    /// <summary>
    /// One building job at a time, shared by the main city and the satellite cities.
    /// </summary>
    public const int BUILDING_MAX_JOB_COUNT = 1;
    public const int RESEARCH_MAX_JOB_COUNT = 1;
    /// <summary>
    /// One training job in each of the four troop camps.
    /// </summary>
    public const int TRAINING_MAX_JOB_COUNT = 4;

    private Dictionary<string, JobVO> mJobs = new Dictionary<string, JobVO>();
    /// <summary>
    /// Jobs whose end time has passed on this side and whose FteJobLocalEnd has been posted.
    /// </summary>
    private HashSet<string> mLocalEnded = new HashSet<string>();

    public override void DoInit()
    {
        App.SocketMgr.AddListener(common.ResponseId.JOB_INFO, OnRpJobInfo);
        App.SocketMgr.AddListener(common.ResponseId.JOB_COMPLETE, OnRpJobComplete);
    }

    public override void DoDestroy()
    {
        App.SocketMgr.RmListener(common.ResponseId.JOB_INFO, OnRpJobInfo);
        App.SocketMgr.RmListener(common.ResponseId.JOB_COMPLETE, OnRpJobComplete);
        mJobs.Clear();
        mLocalEnded.Clear();
    }

    public Dictionary<string, JobVO> Jobs
    {
        get { return mJobs; }
    }

    public int BuildingMaxJobCount
    {
        get { return BUILDING_MAX_JOB_COUNT; }
    }

    public int ResearchMaxJobCount
    {
        get { return RESEARCH_MAX_JOB_COUNT; }
    }

    public int TrainingMaxJobCount
    {
        get { return TRAINING_MAX_JOB_COUNT; }
    }

    public List<JobVO> TrainingJobs
    {
        get { return GetJobsByType(JobVO.JobType.Training); }
    }

    /// <summary>
    /// Troops in training, over all training jobs.
    /// </summary>
    public int TrainingTroopNumber
    {
        get
        {
            int number = 0;
            foreach (JobVO job in TrainingJobs)
            {
                JobVO.TrainingJobArgs args = job.TrainingArgs;
                if (args != null)
                {
                    number += args.quantity;
                }
            }
            return number;
        }
    }

    public bool HasMainCityBJ
    {
        get { return GetJobCountByType(JobVO.JobType.Building) > 0; }
    }

    public bool HasSatelliteCBJ
    {
        get { return GetJobCountByType(JobVO.JobType.SatelliteCityBuilding) > 0; }
    }

    void OnRpJobInfo(object rp)
    {
        RpJobInfo jobInfo = rp as RpJobInfo;
        JobVO job;
        mLocalEnded.Remove(jobInfo.id);
        if (mJobs.TryGetValue(jobInfo.id, out job))
        {
            job.JobData = jobInfo;
            App.EventMgr.Post(EventId.OneJobUpdated, jobInfo.id);
        }
        else
        {
            mJobs[jobInfo.id] = new JobVO(jobInfo);
            App.EventMgr.Post(EventId.OneJobAdded, jobInfo.id);
        }
    }

    void OnRpJobComplete(object rp)
    {
        RpJobComplete complete = rp as RpJobComplete;
        JobVO job;
        if (!mJobs.TryGetValue(complete.completedJobId, out job))
        {
            return;
        }
        mJobs.Remove(complete.completedJobId);
        mLocalEnded.Remove(complete.completedJobId);
        App.EventMgr.Post(EventId.OneJobRemoving, job);
    }

    /// <summary>
    /// Called on every heartbeat: a job whose end time has passed here posts FteJobLocalEnd with
    /// the job once, before the server's JOB_COMPLETE comes.
    /// </summary>
    public void LocalHeartBeat()
    {
        foreach (JobVO job in mJobs.Values)
        {
            if (job.TimeRemain <= 0 && mLocalEnded.Add(job.JobID))
            {
                App.EventMgr.Post(EventId.FteJobLocalEnd, job);
            }
        }
    }

    public JobVO GetJobByJobID(string jobId)
    {
        JobVO job;
        if (string.IsNullOrEmpty(jobId) || !mJobs.TryGetValue(jobId, out job))
        {
            return null;
        }
        return job;
    }

    public List<JobVO> GetJobsByType(JobVO.JobType type)
    {
        List<JobVO> jobs = new List<JobVO>();
        foreach (JobVO job in mJobs.Values)
        {
            if (job.Type == type)
            {
                jobs.Add(job);
            }
        }
        return jobs;
    }

    public int GetJobCountByType(JobVO.JobType type)
    {
        return GetJobsByType(type).Count;
    }

    /// <summary>
    /// Building jobs of the main city and of the satellite cities.
    /// </summary>
    public List<JobVO> GetBuildingJob()
    {
        List<JobVO> jobs = new List<JobVO>();
        foreach (JobVO job in mJobs.Values)
        {
            if (job.IsBuildingJob)
            {
                jobs.Add(job);
            }
        }
        return jobs;
    }

    public JobVO GetJobBySlotId(uint slot)
    {
        foreach (JobVO job in GetBuildingJob())
        {
            if (job.GetSlotId() == slot)
            {
                return job;
            }
        }
        return null;
    }

    /// <summary>
    /// The job of the type that ends first, or null when there is none.
    /// </summary>
    public JobVO GetMinRemainJobByType(JobVO.JobType type)
    {
        return GetMinFinshTimeJob(GetJobsByType(type));
    }

    public JobVO GetMinFinshTimeJob(List<JobVO> jobs)
    {
        JobVO first = null;
        foreach (JobVO job in jobs)
        {
            if (first == null || job.EndTime < first.EndTime)
            {
                first = job;
            }
        }
        return first;
    }

    /// <summary>
    /// The march job moving the march: a march, mass march or retreat job names it in its args,
    /// the other march kinds carry the march id as job id. Empty when no job moves it.
    /// </summary>
    public string GetJobIdByMarchId(string marchId)
    {
        foreach (JobVO job in mJobs.Values)
        {
            if (job.JobID == marchId || job.MarchId == marchId)
            {
                return job.JobID;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Gold to finish the job now: its time left priced as building time is.
    /// </summary>
    public int GetInstantFinishRuby(string jobId)
    {
        JobVO job = GetJobByJobID(jobId);
        if (job == null)
        {
            return 0;
        }
        return App.ProxyMgr.CityProxy.GetInstantBuildRubyByProductRate(job.TimeRemain, 0, 0, 0, 0);
    }

    public void RequestInstantJob(string jobId, SocketMgr.SuccessCallback successCallback = null)
    {
        RqInstantJob rq = RequestVO.Create<RqInstantJob>();
        rq.id = jobId;
        App.SocketMgr.SendProto(common.RequestId.H_PUT_INSTNANT_JOB, rq.rqData.seqNum, rq, true, successCallback);
    }
}
