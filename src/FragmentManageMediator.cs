  /*
   * Runs the fragment management screen: a grid of owned general fragments plus a composite panel
   * for the selected one. RefreshData builds sorted view objects from
   * GeneralFragmentProxy.FragmentDict and reselects the remembered fragment, falling back to the
   * first. A composite request sets isGetGener. When the server answers, StartShow plays a
   * quality-coloured effect, ShowDisplay shows the new general 1.5 seconds later, and 3 seconds
   * after that the screen either hides the display or returns to the selected fragment. While
   * isGetGener is set, selection changes leave the displayed general alone.
   */
  using UnityEngine;
  using System.Collections.Generic;
  using System;
  using proto_structs;
  using GDSKit;

  public class FragmentManageMediator : Mediator<FragmentManageView>
  {
      /// <summary>
      /// Sorted grid rows. SelectGridItem and ShowDisplay read this, so RefreshData must have run
      /// first.
      /// </summary>
      private List<FragmentGridItem.FragmentVO> _vos;
      /// <summary>
      /// Name of the general being composed. It is set in the composite callback and forwarded when
      /// the compose animation ends.
      /// </summary>
      private string _currentComposingGnrName;

      /// <summary>
      /// The composed entry waiting to be shown. StartShow and ShowDisplay do nothing while it is
      /// null, and ShowDisplay clears it.
      /// </summary>
      private FragmentComposite.CompositeVO newCompsiteVO;
      /// <summary>
      /// True from the composite request until ShowDisplay finishes. It keeps SelectGridItem from
      /// replacing the composed general in the display area.
      /// </summary>
      private bool isGetGener = false;
      private string selectedFragmentName = string.Empty;

      public FragmentManageMediator(){

      }

      public override void OnRegister()
      {
          base.OnRegister();

          AddListener(EventId.GeneralFragmentUpdated, OnFragmentUpdated);
          AddListener(EventId.FragmentComposeAnimateEnd, param =>
              {
                  // Forwards the end of the animation as GeneralComposeAnimDone, carrying the
                  // general's name rather than the fragment's.
                  App.EventMgr.Post(EventId.GeneralComposeAnimDone, _currentComposingGnrName);
              });
      }
      public override void OnOpen(object param)
      {
          if(param != null){
              // The optional parameter is an object array whose first element is the fragment name
              // to preselect.
              object[] objList = param as object[];
              var fragmentName = objList[0] as string;
              selectedFragmentName = fragmentName;
          }
          View.Init();
          View.fragmentGrid.hdlGridItemClick = SelectGridItem;
          View.fragmentComposite.hdlCompositeClick = RequestComposite;
          View.fragmentComposite.hdlFragmentClick = OnFragmentClick;
          RefreshData();

      }

      public void OnFragmentUpdated(object param)
      {
          RefreshData();
      }

      private void RefreshData()
      {
          _vos = ConstructGridVOList();
          View.SetGridData(_vos,isGetGener);
          if (_vos.Count > 0)
          {
              // The remembered selection is kept only if that fragment still exists after the
              // refresh. Otherwise the first row in sort order is selected.
              if (_vos.Find(f => f.fragmentGDS.general_fragment_name == selectedFragmentName) != null)
              {
                  SelectGridItem(selectedFragmentName);
              }
              else
              {
                  SelectGridItem(_vos[0].fragmentGDS.general_fragment_name);
              }
          }
          else
          {

          }
      }

      private List<FragmentGridItem.FragmentVO> ConstructGridVOList()
      {
          List<FragmentGridItem.FragmentVO> list = new List<FragmentGridItem.FragmentVO>();
          foreach (var data in App.ProxyMgr.GeneralFragmentProxy.FragmentDict)
          {
              var fragmentName = data.Key;
              var number = data.Value;
              var vo = new FragmentGridItem.FragmentVO();
              vo.fragmentGDS = general_fragment_state.GetInstance(fragmentName);
              vo.fragmentNumber = number;
              vo.generalGDS = general_stats.GetInstance(vo.fragmentGDS.fragment_matching_general);
              list.Add(vo);
          }

          list.Sort(FragmentVOComparer);

          return list;
      }

      private FragmentComposite.CompositeVO ConstructCompositeVO(string fragmentName)
      {
          var cv = new FragmentComposite.CompositeVO();
          cv.fragmentGDS = general_fragment_state.GetInstance(fragmentName);
          cv.generalGDS = general_stats.GetInstance(cv.fragmentGDS.fragment_matching_general);
          cv.currentNumber = App.ProxyMgr.GeneralFragmentProxy.GetFragmentNumber(fragmentName);
          // The required count comes from fragment data; the current count comes from the proxy.
          cv.demandNumber = cv.fragmentGDS.generl_exchange_fragment;
          cv.enoughFragmentNumber = cv.currentNumber >= cv.demandNumber;
          cv.generalAlreadyExist = null != App.ProxyMgr.GeneralProxy.GetGeneralByName(cv.fragmentGDS.fragment_matching_general);
          // Compositing requires enough fragments and a general the player does not already own.
          // For example, 8 of 10 fragments gives false, and 10 of 10 for an owned general also
          // gives false.
          cv.canComposite = cv.enoughFragmentNumber && !cv.generalAlreadyExist;
          return cv;
      }

      private static int FragmentVOComparer(FragmentGridItem.FragmentVO lhr, FragmentGridItem.FragmentVO rhr)
      {
          var compare = 0;
          // Higher quality sorts first. Within a quality, rows are ordered by ascending general
          // name. For example, quality 4 comes before quality 3, and two quality 3 rows are
          // ordered by name.
          if (lhr.generalGDS.general_quality != rhr.generalGDS.general_quality)
          {
              compare = lhr.generalGDS.general_quality > rhr.generalGDS.general_quality ? -1 : 1;
          }
          else
          {
              string name1 = lhr.generalGDS.general_name;
              string name2 = rhr.generalGDS.general_name;
              compare = name1.CompareTo(name2);
          }
          return compare;
      }

      private void SelectGridItem(string fragmentName)
      {

          if (_vos.Count <= 0)
              return;
          // An empty name means "first row". An unknown name also falls back to the first row for
          // the grid highlight.
          if (string.IsNullOrEmpty(fragmentName))
          {
              fragmentName = _vos[0].fragmentGDS.general_fragment_name;
          }

          selectedFragmentName = fragmentName;
          var vo = _vos.Find(obj => obj.fragmentGDS.general_fragment_name == selectedFragmentName);

          if (vo == null)
          {
              fragmentName = _vos[0].fragmentGDS.general_fragment_name;
              vo = _vos[0];
          }

          if(vo == null){
              return;
          }

          var compositeVO = ConstructCompositeVO(selectedFragmentName);
          // During the composite show, only the composite panel is updated, so the newly composed
          // general stays on display.
          if(!isGetGener){
              View.SetDisplayData(vo.generalGDS, compositeVO);
          }
          View.SetCompositeData(compositeVO);
		      View.fragmentGrid.SetSelection(fragmentName);
      }

      private void RequestComposite(FragmentComposite.CompositeVO vo)
      {
          isGetGener = true;
          // The rest of the show starts only in the success callback. Until then, isGetGener holds
          // the display.
          App.ProxyMgr.GeneralFragmentProxy.Composite(vo.fragmentGDS.general_fragment_name, 0, () =>
              {

                  _currentComposingGnrName = vo.fragmentGDS.fragment_matching_general;
                  newCompsiteVO = vo;
                  var compositeVO = ConstructCompositeVO(selectedFragmentName);
                  View.SetCompositeData(compositeVO);

                  StartShow();
              });
      }

      private void OnFragmentClick(FragmentComposite.CompositeVO vo)
      {
          var dropVO = DropItemVO.CreatDropItemVO(ItemType.ITEM_GENERAL_FRAGMENTS, vo.fragmentGDS.general_fragment_name, num : 1, dropStyle : DropItemVO.DropStyle.CountBelowIcon, isShowName : true);
          App.GUIMgr.OpenDialog(GUIDialogId.ItemInfo, dropVO);
      }

      private void StartShow(){
          if(newCompsiteVO == null){
              return;
          }
          View.displayRoot.SetActive(true);
          View.PlayCompositeEffect(Utils.getQualityColor(newCompsiteVO.generalGDS.general_quality));
          // The delay is resolved by method name, so renaming ShowDisplay would silently stop the
          // show.
          Invoke("ShowDisplay",1.5f);
      }
      private void ShowDisplay(){
          if(newCompsiteVO == null){
              return;
          }
          var compositeVO = ConstructCompositeVO(selectedFragmentName);
          View.SetDisplayData(newCompsiteVO.generalGDS, compositeVO);
          var replaceInfo = new Dictionary<string, object>();
          replaceInfo.Add("general_name", DI18n.T("general."+newCompsiteVO.fragmentGDS.fragment_matching_general+".name"));
          App.GUIMgr.ShowTextToaster(DI18n.T("toaster.general.composite.get",replaceInfo), 3, false);
          newCompsiteVO = null;
          isGetGener = false;
          //无武将碎片时合成展示完毕后隐藏碎片展示区域
          if(_vos.Count <= 0 && View.displayRoot.activeSelf == true){
            Invoke("HideDisplayRoot",3);
          }else{
            Invoke("SetSelectDisplay",3);
          }
      }

      private void HideDisplayRoot(){
        Utils.SetActive(View.displayRoot, false);
        Utils.SetActive(View.fragmentComposite.gameObject, false);
      }

      private void SetSelectDisplay(){
        SelectGridItem(selectedFragmentName);
      }
  }
