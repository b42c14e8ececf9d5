/*
 * Runs a trigger-style guide as a coroutine. It registers itself as the current FTE, sets up the
 * FTE UI and event forwarding, and asks LoadFTEGDS to fill the step list. It then runs the steps
 * one by one and undoes the setup. Subclasses override LoadFTEGDS and call the base first, so the
 * mask reset step comes first. Events posted while it runs reach only the step now executing, and
 * Stop ends the sequence early.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using EventKit;

public class FTETriggerBaseTask : Task
{
    /// <summary>
    /// 是否被打断
    /// </summary>
    private bool interrupted = false;
    /// <summary>
    /// 当前FTE的所有步骤
    /// </summary>
    protected List<FTEStepBase> _steps = new List<FTEStepBase>();
    /// <summary>
    /// 当前执行中的FTE步骤
    /// </summary>
    protected FTEStepBase _curStep;


    public FTETriggerBaseTask() : base()
    {

    }
    protected void Interrupt()
    {
        this.interrupted = true;
    }
    /// <summary>
    /// Execs this instance.
    /// </summary>
    public override IEnumerator Exec()
    {
        yield return DoExec();
    }

    public virtual void LoadFTEGDS()
    {
        _steps.Add(new FTEStepAction(()=>
        {
            SingleInstanceComponent<FTEMask>.Get().HideAll();
            SingleInstanceComponent<FTEMask>.Get().FocusTrigger();
        }));
    }



    /// <summary>
    /// Setup, step building and teardown must stay in this order: steps are built only after
    /// InitFTE, and DestroyFTE runs only after ExecFTESteps returns.
    /// </summary>
    protected IEnumerator DoExec()
    {
        App.GUIMgr.SetNowFte(this);
        InitFTE();
        LoadFTEGDS();
        yield return ExecFTESteps();
        DestroyFTE();
        App.GUIMgr.ClearNowFte();
    }

    public void OnEvent(EventId eventId, object param)
    {
        if (_curStep != null)
        {
            _curStep.OnEvent(eventId, param);
        }
    }


    protected void InitFTE()
    {
        App.GUIMgr.MouseEnabled = false;
        App.EventMgr.PostHandler += OnEvent;
        App.GUIMgr.CreateFTE();
        App.GUIMgr.MouseEnabled = true;
        
        AppEnv.IsTriggerFTE = true;
    }
    protected void DestroyFTE()
    {
        App.GUIMgr.DestroyFTE();
        App.EventMgr.PostHandler -= OnEvent;
        SingleInstanceComponent<FTEMask>.Get().ClearUIResponsbleCheck();
        
        AppEnv.IsTriggerFTE = false;
    }



    /// <summary>
    /// 执行FTE步骤
    /// </summary>
    protected IEnumerator ExecFTESteps()
    {
        App.EventMgr.Post(EventId.TriggerFTEStartExec);
        for (int i = 0; i < _steps.Count; ++i)
        {
            // Checked only between steps, so an interrupt lets the current step return and skips
            // every later one.
            if (interrupted)
            {
                break;
            }
            FTEStepBase step = _steps[i];
            _curStep = step;
            yield return _curStep.Exec();
        }
        yield break;
    }
    //有需要停止，直接调用Stop()
    public void Stop()
    {
        Interrupt();
        _curStep.StopSelf();
    }
}
