/*
 * One entry of the unfolded trigger-tips list. SetData picks an icon per UnfoldViewType and
 * decides whether the progress sprite sprPercent is shown. HeartBeat keeps that progress current,
 * and a click reports the entry's type to the handler given to Init. Progress comes from the job
 * proxy for Transport and AllianceTransTroop, from the city proxy for CityDefense, and is fixed
 * full for CityWar.
 */
using UnityEngine;
using System;

public class TriggerTipsUnfoldItem : MonoBehaviour
{
    public UILabel lblCount;
    public UISprite sprPercent;
    public UISprite sprIcon;

    TriggerTipsMenuControl.UnfoldViewInfo mInfo;
    Action<TriggerTipsMenuControl.UnfoldViewType> mHdlOnClicked;
    //--------------------------------------------------------------
    // Methods
    //--------------------------------------------------------------
    // init
    public void Init(Action<TriggerTipsMenuControl.UnfoldViewType> hdlOnClicked)
    {
        // Subscribes with +=, so Init must run once per instance. TriggerTipsUnfoldView calls it
        // only for freshly instantiated items, so pooled ones keep a single subscription.
        UIEventListener.Get(gameObject).onClick += OnClicked;

        mHdlOnClicked = hdlOnClicked;
    }

    // SetData
    public void SetData(TriggerTipsMenuControl.UnfoldViewInfo info)
    {
        mInfo = info;
        lblCount.text = mInfo.count.ToString();
        string spriteName = string.Empty;
        // The cases differ only in icon name and progress handling; the label always shows count.
        switch (mInfo.viewType)
        {
            case TriggerTipsMenuControl.UnfoldViewType.AllianceBoss:
                {
                    Utils.SetActive(sprPercent.gameObject, false);
                    spriteName = "button_checkbox_disable";                  
                }
                break;
            case TriggerTipsMenuControl.UnfoldViewType.Transport:
                {
                    Utils.SetActive(sprPercent.gameObject, true);
                    UpdateJobPercent();
                    spriteName = "job_transport";                    
                }
                break;
            case TriggerTipsMenuControl.UnfoldViewType.Treasure:
                {
                    Utils.SetActive(sprPercent.gameObject, false);
                    spriteName = "icon_button_treasure";                    
                }
                break;
            case TriggerTipsMenuControl.UnfoldViewType.MassMarch:
                {
                    Utils.SetActive(sprPercent.gameObject, false);               
                    spriteName = "job_mass";                                        
                }
                break;
            case TriggerTipsMenuControl.UnfoldViewType.CityDefense:
                {
                    Utils.SetActive(sprPercent.gameObject, true);
                    UpdateCityRepairPercent();                
                    spriteName = "icon_repairbutton";
                }
                break;
            case TriggerTipsMenuControl.UnfoldViewType.AllianceTransTroop:
                {
                    Utils.SetActive(sprPercent.gameObject, true);
                    UpdateJobPercent();                    
                    spriteName = "job_trooptransport";
                }
                break;
            case TriggerTipsMenuControl.UnfoldViewType.CityWar:
                {
                    Utils.SetActive(sprPercent.gameObject, true);
                    sprPercent.fillAmount = 1f;
                    spriteName = "icon_trigger_citywar";                    
                }
                break;
            // Unlisted types give the icon an empty sprite name, and sprPercent keeps whatever
            // active state it had.
            default:
                break;
        }
        sprIcon.spriteName = spriteName;
    }

    // heart beat
    public void HeartBeat()
    {
        // Only entries whose progress can change are refreshed. CityWar keeps its fixed full fill,
        // and the other types show no progress sprite.
        if (mInfo.viewType == TriggerTipsMenuControl.UnfoldViewType.Transport
            || mInfo.viewType == TriggerTipsMenuControl.UnfoldViewType.AllianceTransTroop)
        {
            UpdateJobPercent();
        }
        else if (mInfo.viewType == TriggerTipsMenuControl.UnfoldViewType.CityDefense)
        {
            UpdateCityRepairPercent();
        }
    }

    // update job percent
    private void UpdateJobPercent()
    {
        // param must hold the job ID as a string; anything else becomes null for the lookup. When
        // no job is found, the fill keeps its last value.
        JobVO jobVO = App.ProxyMgr.JobProxy.GetJobByJobID(mInfo.param as string);
        if (jobVO != null)
        {
            sprPercent.fillAmount = jobVO.Percent;
        }
    }

    // update city repair percent
    void UpdateCityRepairPercent()
    {        
        sprPercent.fillAmount = App.ProxyMgr.CityProxy.GetCityDefensePercentage();
    }

    //: Events --------------------------------------------
    // on clicked
    void OnClicked(GameObject obj)
    {
        // Clicks before the first SetData are dropped because mInfo is still null.
        if (mHdlOnClicked != null && mInfo != null)
        {
            mHdlOnClicked(mInfo.viewType);
        }
    }
}
