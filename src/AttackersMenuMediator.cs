/*
 * Drives the full-screen attackers menu from the march proxy's visible attacker marches.
 * UpdateMenu opens, refreshes or closes the view depending on whether any marches exist and
 * whether the view is already open, and it runs each step as a coroutine through the task manager.
 * Once the view is unfolded, clicks on a march row come back here and either open a detail dialog
 * or move the camera or scene to the march. Scene clicks, NGUI clicks outside the menu and detail
 * posts for other menus all fold the view. Each heartbeat refreshes the countdown text on the
 * rows.
 */
using proto_structs;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 小地图上部的城堡主界面的某些菜单栏点击后变为全屏菜单，这里单独用mediator处理(参考ResourceMenuMediator)
/// </summary>
public class AttackersMenuMediator : Mediator<AttackersMenu>
{
    /// <summary>
    /// Guards the one-time wiring of the march list click handlers, which happens on the first
    /// unfold rather than in OnOpen.
    /// </summary>
    bool _marchListInited;

	public override void OnOpen (object param)
	{
		base.OnOpen (param);
		
		View.onUnfoldHdl = () => {
	        // OnMenuShowDetail below skips folding for the Attackers id, so this post does not
	        // fold the menu that just unfolded.
	        App.EventMgr.Post(EventId.OnMenuShowDetail, MainChrome.MenuId.Attackers);
            if (!_marchListInited)
            {
                _marchListInited = true;
                View.marchList.onPositionClickHdl = OnPositionClick;
                View.marchList.onDetailClickHdl = OnDetailClick;
            }
		};

        // 监听Ngui事件，点击菜单栏外部可以隐藏菜单栏状态
        AddListener(EventId.SceneClick, OnSceneClick);
        AddListener(EventId.OnMenuShowDetail, OnMenuShowDetail);
        AddListener(EventId.NGUIEvent, OnNguiInput);
        AddListener(EventId.HeartBeat, OnHeartBeat);
        
        UpdateMenu();  // 根据行军数据更新菜单状态
    }

    public override void OnRemove()
    {
        base.OnRemove();
    }

    void OnHeartBeat(object param)
    {
        // 战斗倒计时刷新
        View.marchList.UpdateItemsDesc();
    }

    public void UpdateMenu()
    {
        Dictionary<string, MarchVO> marches = App.ProxyMgr.MarchProxy.VisibleAttackersMarches();

        // There are four cases. With marches and the view closed, it opens the view with a sound.
        // With marches and the view open, it only refreshes the data. With no marches and the view
        // open, it clears, folds and closes the view. With no marches and the view already closed,
        // it does nothing.
        if (marches != null && marches.Count > 0 && !View.Opened)
        {
            App.TaskMgr.Exec(ShowMenu(marches));
        }
        else if (marches != null && marches.Count > 0 && View.Opened)
        {
            App.TaskMgr.Exec(SetData(marches));
        }
        else if (marches == null || marches.Count == 0)
        {
            if (View.Opened)
            {
                App.TaskMgr.Exec(HideMenu());
            }
        }
    }

    // 设置菜单数据，同时更新菜单栏的可见性状态
    IEnumerator SetData(Dictionary<string, MarchVO> marches)
    {
        View.SetData(marches);
        yield break;
    }

	IEnumerator ShowMenu (Dictionary<string, MarchVO> marches)
	{
        App.SoundMgr.Play("se_other_attackerin", -1);

        yield return View.Open();
        View.SetData(marches);
	}
	
	IEnumerator HideMenu()
	{
        // Rows are cleared first. FoldCo runs only when the view is unfolded, and the close
        // follows in both cases.
        View.SetData(new Dictionary<string, MarchVO>());
        if (!View.Folded)
        {
            yield return View.FoldCo();
        }
     
        yield return View.Close();
	}

    IEnumerator ReturnToMainChrome()
    {
        App.GUIMgr.MainChrome.ResumeFromHide();
        yield break;
    }

    // 单击菜单项
    void OnDetailClick(MarchInfo marchInfo)
    {
        // The fold runs as its own task and is not awaited, so the dialog opens while the menu may
        // still be folding.
        App.TaskMgr.Exec(View.FoldCo());

        // Marches with mass info open the mass list dialog, and others open the single attacker
        // detail. Both dialogs receive the ReturnToMainChrome coroutine.
        if (marchInfo.massMarchInfo != null)
        {
            App.GUIMgr.OpenDialog(GUIDialogId.MassList, marchInfo, ReturnToMainChrome());
        }
        else
        {
            App.GUIMgr.OpenDialog(GUIDialogId.AttackersDetail, marchInfo, ReturnToMainChrome());
        }
    }

    // 单击菜单中的坐标项
    void OnPositionClick(MarchInfo marchInfo)
    {
        App.TaskMgr.Exec(View.FoldCo());
        
        switch (marchInfo.marchStatus)
        {
            case MarchStatus.MARCH_STATUS_BATTLE:
                {
                    int x = (int)marchInfo.to.x;
                    int y = (int)marchInfo.to.y;

                    // Looks up the battle at the march's target tile, truncated to int. The first
                    // callback does nothing. The second enters the realtime battle scene only when
                    // battle info exists and has not expired.
                    App.ProxyMgr.BattleProxy.GetBattleRunningAtTile(x, y, () => {

                        }, (bi) => 
                        {
                            if (bi.info != null && !BattleProxy.IsBattleExpired(bi.info))
                            {
                                GameUtils.SwitchToRealtimeBattleScene(bi.info);
                            }
                        }, true);
                }
                break;

            case MarchStatus.MARCH_STATUS_MARCHING:
            case MarchStatus.MARCH_STATUS_JOIN_MASS:
            case MarchStatus.MARCH_STATUS_RECALL_MASS:
                // Inside the map scene the march is focused directly. Elsewhere, the map scene is
                // entered with a focus-on-march action.
                if (App.SceneMgr.IsInMapScene)
                {
                    MapView.Current.SetFocusMarch(marchInfo.id, true);
                }
                else
                {
                    GameUtils.SwitchToMapScene(new SceneMap.EnterArg() {
                        action = SceneMap.EnterArg.Action.FocusOnMarch, 
                        marchId = marchInfo.id
                    });
                }
                break;

            // Waiting marches have no position action.
            case MarchStatus.MARCH_STATUS_WAITING:
                break;
            
            // Marches waiting for a mass are shown at their origin tile rather than their target.
            case MarchStatus.MARCH_STATUS_WAIT_MASS:
                if (App.SceneMgr.IsInMapScene)
                {
                    MapView.Current.MoveTo(new Coord((int)marchInfo.from.x, (int)marchInfo.from.y));
                }
                else
                {
                    GameUtils.SwitchToMapScene(new SceneMap.EnterArg() {
                        action = SceneMap.EnterArg.Action.FocusOnTile, 
                        coord = new Coord((int)marchInfo.from.x, (int)marchInfo.from.y)
                    });
                }
                break;
            default:
                break;         
        }
    }

    // 点击菜单栏外部可以隐藏菜单栏状态
    void OnNguiInput(object param)
    {
        GUIMgr.NGUIEvent nguiEvent = param as GUIMgr.NGUIEvent;

        // Only OnClick events whose GameObject has no AttackersMenu among its parents fold the
        // view, so clicks inside the menu keep it open.
        if (nguiEvent.funcName == "OnClick" && nguiEvent.go.GetComponentInParent<AttackersMenu>() == null)
        {
            FoldView();
        }
    }

    // 点击scene隐藏菜单栏
    void OnSceneClick(object param)
    {
        FoldView();
    }

    void FoldView()
    {
        // Skipping when already folded avoids starting another fold animation.
        if (!View.Folded)
        {
            App.TaskMgr.Exec(View.FoldCo());
        }
    }

    // 打开新菜单时隐藏菜单栏
    void OnMenuShowDetail(object param)
    {
        MainChrome.MenuId menuId = (MainChrome.MenuId)param;
        if (menuId != MainChrome.MenuId.Attackers)
        {
            FoldView();
        }
    }

    /// <summary>
    /// This static check needs no instance. It returns false before the march proxy exists, and
    /// true only when at least one visible attacker march is present.
    /// </summary>
    public static bool ShouldShowAttackersMenu()
    {
        if (App.ProxyMgr.MarchProxy == null)
        {
            return false;
        }

        Dictionary<string, MarchVO> marches = App.ProxyMgr.MarchProxy.VisibleAttackersMarches();
        if (marches != null && marches.Count > 0)
        {
            return true;
        }
        return false;
    }
}
