/*
 * Drives the info panel shown for a selected city building. On open it passes the building's
 * display data to the view. Once the view reports that its subviews are loaded, it fills in the
 * texts and wires every button callback. The info, upgrade, custom and center buttons all run
 * through App.GUIMgr.TriggerSingleClick, and most of them close the city info view after opening
 * their target. Custom and center buttons can name a public parameterless method of this class,
 * such as OpenResearchView, which is found by reflection on the runtime type. The last building
 * set up decides whether the heartbeat refreshes the city defense display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BaseBuildingInfoMediator<T> : Mediator<T> where T : BaseBuildingInfoView
{
    /// <summary>
    /// Display data from the last OnOpen. The custom event-menu handlers pass this field, not the
    /// building argument, to OpenEventMenu.
    /// </summary>
    private BuildingInfoDisplayVO vo;
    /// <summary>
    /// Set in AfterLoadSubview only for the building named "fortress". OnHeartBeat reads it to
    /// decide whether to refresh city defense.
    /// </summary>
    private bool isExistCityDefense = false;

    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.BattleDataUpdated, OnBattleDataUpdated);        
        AddListener(EventId.HeartBeat, OnHeartBeat);
    }

    void OnBattleDataUpdated(object param)
    {
        View.OnUpdateBattleData();
    }

    public override void OnOpen(object param)
    {
        // The open parameter must be an object array whose second element is the
        // BuildingInfoDisplayVO. A shorter array throws, and a different type leaves vo null.
        object[] objArr = param as object[];
        vo = objArr[1] as BuildingInfoDisplayVO;

        View.SetData(vo);
        // Button wiring waits until the view has loaded its subviews, because the handlers write
        // into View.basicBuildingInfoView.
        View.hdlAfterLoadSubViews = delegate
        {
            AfterLoadSubview(vo);
        };
    }

    public virtual void AfterLoadSubview(BuildingInfoDisplayVO building)
    {
        // centerBtnName is a localization key. When it is absent, null is passed on to SetTexts
        // instead of a translated string.
        string centerName = building.centerBtnName != null ? DI18n.T(building.centerBtnName) : null;
        View.basicBuildingInfoView.SetTexts(building.name, building.lv + string.Empty, centerName);

        // The info and upgrade buttons open the same BuildingDetail dialog for building.slot and
        // differ only in the boolean: true here, false for upgrade.
        View.hdlInfoClicked = delegate
        {
            App.GUIMgr.TriggerSingleClick(GUIMgr.SingleClickTriggerType.BuildingMenuClicked, () =>
            {
                App.GUIMgr.OpenDialog(GUIDialogId.BuildingDetail,
                    new Tupple<uint, bool>
                    {
                        Item1 = building.slot,
                        Item2 = true
                    },
                    null, null, GUIMgr.GUIDialogWaitOption.Inherited);
                App.GUIMgr.MainChrome.CloseCityInfoView();
            });
        };

        View.hdlUpgradeClicked = delegate
        {
            App.GUIMgr.TriggerSingleClick(GUIMgr.SingleClickTriggerType.BuildingMenuClicked, () =>
            {
                // At level 25 or above, the level-limit confirmation appears and the city info
                // view stays open. For example, lv 25 pops the message and lv 24 opens the detail
                // dialog.
                if (building.lv >= 25)
                {
					// popup
					App.GUIMgr.OpenConfirmation(DI18n.T("popup.building_level_limit"), null);
                }
                else
                {
                    App.GUIMgr.OpenDialog(GUIDialogId.BuildingDetail,
                        new Tupple<uint, bool>
                        {
                            Item1 = building.slot,
                            Item2 = false
                        },
                        null, null, GUIMgr.GUIDialogWaitOption.Inherited);
                    App.GUIMgr.MainChrome.CloseCityInfoView();
                }
            });
        };

        //custom cb
        List<System.Action> customCBList = new List<System.Action>();
        // Each config yields at most one handler. The checks run in the order event menu, dialog,
        // handler name, and a later match replaces an earlier delegate, so a config with both
        // customMenuDID and handler set gets the reflection handler. A config matching none is
        // skipped, so button indexes follow only the configs that produce a handler.
        for (int i = 0; i < building.customHdlList.Count; i++)
        {
            // config is declared inside the loop, so each delegate captures its own entry rather
            // than the last one.
            BuildingInfoConfig config = building.customHdlList[i];
            System.Action customHdl = null;
            //event menu  
            if (config.customMenuUIID != GUIViewId.None)
            {
                customHdl = delegate
                {
                    App.GUIMgr.TriggerSingleClick(GUIMgr.SingleClickTriggerType.BuildingMenuClicked, () =>
                    {
                        App.GUIMgr.MainChrome.OpenEventMenu(new object[] { config.customMenuUIID, vo });
                        App.GUIMgr.MainChrome.CloseCityInfoView();
                    });
                };
            }
            //dialog 
            if (config.customMenuDID != GUIDialogId.None)
            {
                customHdl = delegate
                {
                    App.GUIMgr.TriggerSingleClick(GUIMgr.SingleClickTriggerType.BuildingMenuClicked, () =>
                    {
                        App.GUIMgr.OpenDialog(config.customMenuDID);
                        App.GUIMgr.MainChrome.CloseCityInfoView();
                    });
                };
            }
            //custom handler
            if (!string.IsNullOrEmpty(config.handler))
            {
                customHdl = delegate
                {
                    App.GUIMgr.TriggerSingleClick(GUIMgr.SingleClickTriggerType.BuildingMenuClicked, () =>
                    {
                        // The handler string must contain a '.'. The segment after the first dot
                        // names a public parameterless instance method looked up on GetType(), so
                        // "X.OpenResearchView" runs OpenResearchView. Unlike the other branches,
                        // this one does not close the city info view; the invoked method does that
                        // itself where needed.
                        string methodName = config.handler.Split('.')[1];
                        GetType().GetMethod(methodName).Invoke(this, null);
                    });
                };
                
            }
            if(customHdl != null)
                customCBList.Add(customHdl);
        }

        // With no custom handlers, hdlCustomClicked keeps its previous value instead of receiving
        // an empty array.
        if (customCBList.Count > 0)
        {
            View.hdlCustomClicked = customCBList.ToArray();
        }
        //centerBtnHandler
        if (!string.IsNullOrEmpty(building.centerBtnHandler))
        {
            View.basicBuildingInfoView.hdlCenterBtnClicked = delegate
            {
                App.GUIMgr.TriggerSingleClick(GUIMgr.SingleClickTriggerType.BuildingMenuClicked, () =>
                {
                    string methodName = building.centerBtnHandler.Split('.')[1];
                    GetType().GetMethod(methodName).Invoke(this, null);
                });
            };
        }
		// if the building is main city building
		if (!string.IsNullOrEmpty (building.name) &&
			building.name == "fortress") 
		{
			View.basicBuildingInfoView.ShowCityDefense ();
			isExistCityDefense = true;
		} else 
		{
			isExistCityDefense = false;
		}
    }

    void OnHeartBeat(object param)
    {
        // The refresh runs only while the last building set up was the fortress.
        if (isExistCityDefense)
        {
            View.basicBuildingInfoView.UpdateCityDefense(false);
        }
    }

    public void OpenSquardCenter()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.SquadCenter, (uint)0, 
            App.GUIMgr.MainChrome.Hide(),
            App.GUIMgr.MainChrome.Show(),
            GUIMgr.GUIDialogWaitOption.Inherited);
    }

    public void OpenGeneralManageView()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.GeneralView, null });        
    }

    public void OpenAllianceMembersView()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        // Without an alliance the member list is not opened; the player proxy's join-alliance
        // guidance runs instead.
        if (App.ProxyMgr.AllianceProxy.HasAlliance())
        {
            App.GUIMgr.MainChrome.OpenEventMenu(new object[] {
            GUIViewId.AllianceView, null, false, AllianceFuncMenuId.Members});
        }
        else
        {            
            App.ProxyMgr.PlayerProxy.GuideToJoinAlliance();
        }
    }

    public void OpenAllianceReinforceView()
    {
        // Posts a SceneClick of type CityBuildingDonotPopupCityInfo before opening the reinforce
        // dialog. Unlike its siblings, this method does not call CloseCityInfoView.
        App.EventMgr.Post(EventId.SceneClick, SceneClickType.CityBuildingDonotPopupCityInfo);
        App.GUIMgr.OpenDialog(GUIDialogId.AllianceReinforce, null, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
    }

    public void OpenResearchView()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        App.GUIMgr.MainChrome.OpenEventMenu(new object[] { GUIViewId.ResearchView });
    }

    public void OpenDefenseView()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        App.GUIMgr.OpenDialog(GUIDialogId.CityDefense, null, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
    }
    
    // reconstruction outer city
    public void ReconstructionOutCity()
    {
        // Does nothing outside the outer city scene.
        if (App.SceneMgr.IsInOuterCityScene)
        {
            List<JobVO> jobs = App.ProxyMgr.JobProxy.GetJobsByType(JobVO.JobType.SatelliteCityBuilding);
            bool isAbleToBuild = true;
            int curCityIdx = OuterCityView.Current.outerCityIndex;
            // Any satellite-city building job whose slot maps to the current outer city index
            // blocks the rebuild. For example, with current index 2, jobs mapping to 1 and 2 open
            // the confirmation, while jobs at only 1 and 3 open OuterCityReset with index 2.
            for (int i = 0; i < jobs.Count; i++)
            {
                JobVO job = jobs[i];
                uint slotId = job.GetSlotId();
                int cityIndex = App.ProxyMgr.OuterCityProxy.SlotIDToCityIndex(slotId);
                if (cityIndex == curCityIdx)
                {
                    isAbleToBuild = false;
                }
            }
            if (isAbleToBuild)
            {
                // show city reconstruction dialog
                App.GUIMgr.OpenDialog(GUIDialogId.OuterCityReset, curCityIdx, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
            }
            else
            {
                // popup
				App.GUIMgr.OpenDialog(GUIDialogId.Confirmation, DI18n.T("popup.cannot_rebuild_buidling_secondarycity"), null, null, GUIMgr.GUIDialogWaitOption.Inherited);
            }
        }
    }

    public void OpenMassInfoView()
    {
        App.GUIMgr.MainChrome.CloseCityInfoView();
        App.GUIMgr.OpenDialog(GUIDialogId.MassList, null, null, null, GUIMgr.GUIDialogWaitOption.Inherited);
    }
}
