  /*
   * Drives the decompose dialog, where the player marks owned generals and general fragments to
   * break down into growth points. OnOpen pulls the decomposable units from GeneralFragmentProxy
   * into the grid. Every change to the selection (a click, auto-select or cancel) ends in
   * RefreshResultPoint, which asks the proxy for a predicted point total and shows it. OnDecompose
   * sends the chosen names to the proxy, asking for a double confirmation first when any chosen
   * unit is quality 3 or higher. When the request completes, it rebuilds the view and shows the
   * gained points.
   */
  using System;
  using System.Collections.Generic;
  using proto_structs;

  public class FragmentDecomposeMediator : Mediator<FragmentDecomposeDialog>
  {
      /// <summary>
      /// Points predicted for the current selection. RefreshResultPoint rewrites it after each
      /// selection change, and OnDecompose reads it for the success toaster.
      /// </summary>
      private int mCurGainGrowthPoint = 0;

      public FragmentDecomposeMediator()
      {

      }

      public override void OnRegister()
      {
          base.OnRegister();

          // The view only raises these delegates; all selection and decompose logic lives in this
          // mediator.
          View.autoSelHandler = OnAutoSelect;
          View.decomposeHandler = OnDecompose;
          View.cancelHandler = OnCancel;
          View.unitGrid.InitGridView(OnUnitClick);

          RegisterFTE();
      }

      private void RefreshResultPoint()
      {
          // Despite the variable names, "generals" collects fragment names and "fragments"
          // collects general names. PredictDecompose therefore gets general names first and
          // fragment names second, the same order OnDecompose passes to Decompose.
          var fragments = new HashSet<string>();
          var generals = new HashSet<string>();
          foreach (var unit in View.unitGrid.unitsList)
          {
              if (unit.chosen)
              {
                  if (unit.isFragment)
                      generals.Add((unit.para as GDSKit.general_fragment_state).general_fragment_name);
                  else
                      fragments.Add((unit.para as General).name);
              }
          }

          // The prediction comes from the proxy for the whole set, not as a per-unit sum, so it is
          // recomputed from scratch each time.
          mCurGainGrowthPoint = App.ProxyMgr.GeneralFragmentProxy.PredictDecompose(fragments, generals);
          View.SetResultPoint(mCurGainGrowthPoint);
      }

      public override void OnOpen(object param)
      {
          base.OnOpen(param);
          RefreshView();
      }

      private void RefreshView()
      {
          var list = App.ProxyMgr.GeneralFragmentProxy.GetDecomposableUnits();
          // With nothing to decompose, the grid and result panel are hidden and every button under
          // buttonGroup is disabled.
          if (list.Count > 0)
          {
              View.unitGrid.SetData(list);
              View.decomposableUnits.SetActive(true);
              View.lblNoFragments.gameObject.SetActive(false);
              View.decomposeResult.SetActive(true);

              RefreshResultPoint();
          }
          else
          {
              View.decomposableUnits.SetActive(false);
              View.lblNoFragments.gameObject.SetActive(true);
              View.decomposeResult.SetActive(false);
              var allBtn = View.buttonGroup.GetComponentsInChildren<UIButton>();
              foreach (var btn in allBtn)
              {
                  btn.isEnabled = false;
              }
          }
      }

      private void OnUnitClick(GeneralFragmentProxy.DecomposableUnitVO unitVO)
      {
          RefreshResultPoint();
      }

      private void OnCancel()
      {
          // Clearing the flags alone does not redraw the cells, so the grid is reloaded before the
          // total is refreshed.
          foreach (var u in View.unitGrid.unitsList)
          {
              u.chosen = false;
          }
          View.unitGrid.gridView.ReloadData();

          RefreshResultPoint();
      }

      private void OnAutoSelect()
      {
          foreach (var u in View.unitGrid.unitsList)
          {
              if (u.isFragment)
              {
                  var stat = GDSKit.general_stats.GetInstance((u.para as GDSKit.general_fragment_state).fragment_matching_general);
                  // Only units whose matching general is below quality 3 are auto-selected. For
                  // example, a quality 2 fragment gets chosen and a quality 3 one is left as it
                  // was. Units that are already chosen stay chosen.
                  if (stat.general_quality < 3)
                  {
                      u.chosen = true;
                  }

              }
              else
              {
                  var stat = GDSKit.general_stats.GetInstance((u.para as General).name);
                  if (stat.general_quality < 3)
                  {
                      u.chosen = true;
                  }
              }

          }
          View.unitGrid.gridView.ReloadData();
          RefreshResultPoint();
      }

      private void OnDecompose()
      {
          var gnrs = new HashSet<string>();
          var frgs = new HashSet<string>();
          // Becomes true if any chosen unit is quality 3 or above (the "> 2" checks). This is the
          // complement of the auto-select threshold.
          var containHigh = false;
          foreach (var u in View.unitGrid.unitsList)
          {
              if (u.chosen)
              {
                  if (u.isFragment)
                  {
                      frgs.Add((u.para as GDSKit.general_fragment_state).general_fragment_name);
                      if (GDSKit.general_stats.GetInstance((u.para as GDSKit.general_fragment_state).fragment_matching_general).general_quality > 2) containHigh = true;
                  }

                  else
                  {
                      gnrs.Add((u.para as General).name);
                      if (GDSKit.general_stats.GetInstance((u.para as General).name).general_quality > 2) containHigh = true;
                  }
              }
          }

          var replacements = new Dictionary<string, object>();
          // The toaster reports the predicted total captured at click time, not a value returned
          // by the server.
          replacements.Add("growth_value", mCurGainGrowthPoint);

          if (containHigh)
          {
              // For high-quality units, the decompose request is sent only from the confirm action
              // of the DoubleConfirm dialog.
              App.GUIMgr.OpenDialog(GUIDialogId.DoubleConfirm, new Tupple<string, Action>(DI18n.T("popup.general.decompose.confirm"), () =>
              {
                  App.ProxyMgr.GeneralFragmentProxy.Decompose(gnrs, frgs, () =>
                  {
                      // RefreshView re-reads the decomposable units, so decomposed units drop out
                      // of the grid and the predicted total is recomputed.
                      RefreshView();
                      App.GUIMgr.ShowTextToaster(DI18n.T("toaster.general.decompose.get", replacements));
                  });
              }));
          }
          else
          {
              App.ProxyMgr.GeneralFragmentProxy.Decompose(gnrs, frgs, () =>
              {
                  RefreshView();
                  App.GUIMgr.ShowTextToaster(DI18n.T("toaster.general.decompose.get", replacements));
              });
          }
      }

      private void RegisterFTE()
      {
          // These string keys register the decompose button and the unit grid as FTEMask trigger
          // targets.
          FTEMask.AddTrigger("DecomposeButtonInDecomposeDialog", View.btnDecompose.gameObject);
          FTEMask.AddTrigger("DecomposableUnitGrid", View.unitGrid.gameObject);
      }
  }
