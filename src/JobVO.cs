using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using proto_structs;

/// <summary>
/// One running job as the server sent it (RpJobInfo). The job's args are a JSON object whose
/// fields depend on the type: a training job carries TrainingJobArgs, a building job its slot, a
/// research job the research name, a march job its march id. runAt is the server time (Unix
/// seconds) the job ends at.
/// </summary>
public class JobVO
{
    /// <summary>
    /// The server's job type numbers. Training is 4 (the first-time guide fakes a training job
    /// with that type).
    /// </summary>
    public enum JobType
    {
        Building = 1,
        Research = 2,
        SatelliteCityBuilding = 3,
        Training = 4,
        March = 5,
        MassMarch = 6,
        Retreat = 7,
        Transport = 8,
        TroopMarch = 9,
        Mining = 10,
        Reinforce = 11,
        KingdomQuest = 12,
        AllianceTerritory = 13,
    }

    /// <summary>
    /// The args of a training job: troop type name, troop level and quantity.
    /// </summary>
    public class TrainingJobArgs
    {
        public string type;
        public int level;
        public int quantity;
    }

    private RpJobInfo mJobData;
    private JObject mArgs;
    private TrainingJobArgs mTrainingArgs;

    public JobVO(RpJobInfo jobData)
    {
        JobData = jobData;
    }

    public RpJobInfo JobData
    {
        get { return mJobData; }
        set
        {
            mJobData = value;
            mArgs = null;
            mTrainingArgs = null;
        }
    }

    public string JobID
    {
        get { return mJobData.id; }
    }

    public JobType Type
    {
        get { return (JobType)mJobData.type; }
    }

    /// <summary>
    /// Seconds the job takes in all.
    /// </summary>
    public ulong Duration
    {
        get { return mJobData.duration; }
    }

    /// <summary>
    /// Server time (Unix seconds) the job ends at.
    /// </summary>
    public ulong EndTime
    {
        get { return mJobData.runAt; }
    }

    /// <summary>
    /// Seconds left, 0 once the end time has passed.
    /// </summary>
    public int TimeRemain
    {
        get { return (int)App.ProxyMgr.ApplicationProxy.SecondsRemain(mJobData.runAt); }
    }

    /// <summary>
    /// Share of the job done, from 0 to 1. A job of no duration is done.
    /// </summary>
    public float Percent
    {
        get
        {
            if (Duration <= 0)
            {
                return 1f;
            }
            return Math.Min(1f, Math.Max(0f, 1f - TimeRemain / (float)Duration));
        }
    }

    public bool HasFinish
    {
        get { return TimeRemain <= 0; }
    }

    public bool IsResearchJob
    {
        get { return Type == JobType.Research; }
    }

    public bool IsTrainingJob
    {
        get { return Type == JobType.Training; }
    }

    public bool IsTransportJob
    {
        get { return Type == JobType.Transport; }
    }

    /// <summary>
    /// Troops sent to an alliance territory building.
    /// </summary>
    public bool IsAllianceTroopJob
    {
        get { return Type == JobType.AllianceTerritory; }
    }

    public bool IsBuildingJob
    {
        get { return Type == JobType.Building || Type == JobType.SatelliteCityBuilding; }
    }

    /// <summary>
    /// Building, satellite city building and research jobs finish for free once the time left is
    /// within the VIP level's free time.
    /// </summary>
    public bool FreeSpeedup
    {
        get
        {
            if (!IsBuildingJob && Type != JobType.Research)
            {
                return false;
            }
            return TimeRemain <= App.ProxyMgr.VIPProxy.GetJobFreeTime();
        }
    }

    public TrainingJobArgs TrainingArgs
    {
        get
        {
            if (Type != JobType.Training)
            {
                return null;
            }
            if (mTrainingArgs == null && !string.IsNullOrEmpty(mJobData.args))
            {
                mTrainingArgs = JsonConvert.DeserializeObject<TrainingJobArgs>(mJobData.args);
            }
            return mTrainingArgs;
        }
    }

    /// <summary>
    /// The march a march, mass march or retreat job moves (the other march kinds use the job id).
    /// </summary>
    public string MarchId
    {
        get { return GetArg("marchId"); }
    }

    public uint GetSlotId()
    {
        string slot = GetArg("slot");
        return string.IsNullOrEmpty(slot) ? 0 : Convert.ToUInt32(slot);
    }

    public string GetResearchName()
    {
        return GetArg("name");
    }

    public static bool IsMarchJob(JobType type)
    {
        return type == JobType.March || type == JobType.Retreat || type == JobType.Transport ||
               type == JobType.TroopMarch || type == JobType.Mining || type == JobType.Reinforce;
    }

    public static bool IsMassMarchJob(JobType type)
    {
        return type == JobType.MassMarch;
    }

    private string GetArg(string key)
    {
        if (mArgs == null)
        {
            if (string.IsNullOrEmpty(mJobData.args))
            {
                return string.Empty;
            }
            mArgs = JObject.Parse(mJobData.args);
        }
        JToken token = mArgs[key];
        return token == null ? string.Empty : token.ToString();
    }
}
