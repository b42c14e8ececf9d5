/// <summary>
/// The troop types a training job trains, as the job's args and the troop_stats table name them.
/// </summary>
public class TrainJobBehavior
{
    public const string JOB_ID_TRAIN_INFANTRY = "infantry";
}
