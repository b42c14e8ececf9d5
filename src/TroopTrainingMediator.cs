using System.Collections.Generic;

/// <summary>
/// Opened from the event menu with (view id, the camp's BuildingInfoDisplayVO, ..., "stats" to show
/// the military overview over it, as the troop flag does): trains the camp's troop at the level
/// asked (param) or the first, in the quantity typed; train and instant train send the training
/// through TroopProxy, the speed-up opens the instant finish of the troop's training. A new troop
/// list, job or typed quantity refreshes it.
/// </summary>
public class TroopTrainingMediator : Mediator<TroopTrainingView>
{
    private string _camp;
    private string _type;
    private int _level;

    public override void OnOpen(object param)
    {
        base.OnOpen(param);
        object[] args = param as object[];
        BuildingInfoDisplayVO vo = args != null && args.Length > 1 ? args[1] as BuildingInfoDisplayVO : null;
        _camp = vo != null ? vo.name : "infantrycamp";
        _type = TroopProxy.GetTroopType(_camp);
        _level = vo != null && vo.param > 0 ? vo.param : 1;
        View.hdlTrain = () => App.ProxyMgr.TroopProxy.RequestTraining(common.RequestId.H_TRAIN_UNIT, _type, _level, View.Quantity);
        View.hdlInstantTrain = () => App.ProxyMgr.TroopProxy.RequestTraining(common.RequestId.H_INSTANCE_TRAIN_UNIT, _type, _level, View.Quantity);
        View.hdlSpeedUp = () =>
        {
            JobVO job = TrainingJob();
            if (job != null)
            {
                App.GUIMgr.OpenDialog(GUIDialogId.InstantFinish, new Tupple<string, System.Action>(job.JobID, Refresh),
                    null, null, GUIMgr.GUIDialogWaitOption.Inherited);
            }
        };
        View.hdlQuantityChanged = Refresh;
        View.Init();
        FTEMask.AddTrigger("TroopTrainingViewTrainButton_" + _type + "_" + _level, View.btnTrain.gameObject);
        FTEMask.AddTrigger("TroopTrainingViewSpeedUpButton", View.btnSpeedUp.gameObject);
        AddListener(EventId.UnitListReceived, param1 => Refresh());
        AddListener(EventId.OneJobAdded, param1 => Refresh());
        AddListener(EventId.OneJobRemoving, param1 => Refresh());
        Refresh();
        if (args != null && args.Length > 3 && (args[3] as string) == "stats")
        {
            App.GUIMgr.OpenDialog(GUIDialogId.MilitaryOverview, null, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
        }
    }

    void Refresh()
    {
        ulong own = 0;
        Dictionary<int, ulong> levels;
        if (App.ProxyMgr.TroopProxy.AvailableTroops.TryGetValue(TroopProxy.GetTroopTypeByString(_type), out levels))
        {
            levels.TryGetValue(_level, out own);
        }
        GDSKit.troop_stats stats = GDSKit.troop_stats.HasInstance(_type, _level) ? GDSKit.troop_stats.GetInstance(_type, _level) : null;
        View.SetData(App.ProxyMgr.TroopProxy.GetDi18nTroopName(_type, _level), _level, own,
            App.ProxyMgr.TroopProxy.GetTrainCapacity(_camp), stats, TrainingJob() != null);
    }

    /// <summary>
    /// The running training of this troop, or null.
    /// </summary>
    JobVO TrainingJob()
    {
        return App.ProxyMgr.JobProxy.TrainingJobs.Find(job => job.TrainingArgs.type == _type);
    }
}
