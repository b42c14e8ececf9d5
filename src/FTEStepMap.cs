/*
 * Steps that enter the world map focused on a tile and move its camera there. Target coordinates
 * come from delegates, so they are computed when the step runs rather than when it is built.
 * Loading finishes on SceneLoaded. Before that, the switch can optionally run a deposit-battle
 * task and posts a login log once it completes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 上调一个副本场景
/// </summary>
public class FTEStepLoadMap : FTEStepBase
{
    public delegate Coord EvtGetCoord();

    //目标tile坐标
	public EvtGetCoord coord;
    public bool needDeposit = true;
    LoadingLogProxy.LoginLogStep logStep = LoadingLogProxy.LoginLogStep.Null;

	public FTEStepLoadMap(EvtGetCoord coord, bool needDeposit = false, LoadingLogProxy.LoginLogStep logStep = LoadingLogProxy.LoginLogStep.Null)
    {
        // The constructor's default is false, so the field's true initializer is always
        // overwritten at construction.
        this.needDeposit = needDeposit;
        this.logStep = logStep;
		this.coord = coord;
    }

    public override IEnumerator Exec()
    {
        SetWaitEventId(EventId.SceneLoaded);

        SceneMap.EnterArg param = new SceneMap.EnterArg();
        param.action = SceneMap.EnterArg.Action.FocusOnTile;
		param.coord = coord.Invoke();

        
        // When the switch finishes, this posts the chosen login log step as done.
        // LoginLogStep.Null means no log is posted.
        System.Action onSwitchFinish = () =>
        {
            if (logStep != LoadingLogProxy.LoginLogStep.Null)
            {
                App.ProxyMgr.LoadingLogProxy.PostLoginLog(logStep, true);
            }
        };

        //在进入pve地图前请求掉战报
        if (needDeposit)
        {
            // The task's enumerator is passed into the scene switch, which receives it to run as
            // part of entering the map.
            DepositBattleGoTask depositGoTask = new DepositBattleGoTask();
            GameUtils.SwitchToMapScene(param, null, null, depositGoTask.Exec(), onSwitchFinish);
        }
        else
        {
            GameUtils.SwitchToMapScene(param, null, null, null, onSwitchFinish);
        }

        yield return WaitEventId();
    }
}
public class FTEStepMapCameraMove : FTEStepBase
{
	public FTEStepLoadMap.EvtGetCoord coordHdl;
	Coord coord;
	float duration = 0.2f;
	public FTEStepMapCameraMove(FTEStepLoadMap.EvtGetCoord coordHdl, float duration = 0.2f)
    {
		this.coordHdl = coordHdl;
		this.duration = duration;
    }
	public FTEStepMapCameraMove(Coord coord, float duration = 0.2f)
	{
		this.coord = coord;
		this.duration = duration;
	}
    public override IEnumerator Exec()
    {
		// A delegate set through the first constructor takes precedence over a stored Coord, and
		// it is invoked again on every Exec.
		if (coordHdl != null)
		{
			coord = coordHdl.Invoke();
		}
		MapView.Current.SwithToLod0ByCoord(coord);
        yield return Task.Wait(duration);
    }
}
