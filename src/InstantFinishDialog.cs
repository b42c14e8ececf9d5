/*
 * Shows a running job with its icon, title, description, remaining time and progress, plus ways to
 * finish it early: a gold instant-finish button and a free speed-up button. SetData fills the
 * fixed parts and then calls Refresh, which the caller can repeat to update the time, the cost and
 * which buttons are shown. The instant button reports the stored job id through
 * hdlBtnInstantClicked. A small offer banner, shown when the payment offer list holds an offer of
 * type 4, opens the gift package dialog.
 */
using System;
using System.Collections;
using proto_structs;
using System.Collections.Generic;
using UnityEngine;

public class InstantFinishDialog : GUIDialog
{
    public UILabel lblTitle;

    public UILabel lblDesc;

    public LoadTexture texIcon;

    public UIProgressBar pbJob;

    public UILabel lblTimeLeft;

    public UISprite researchIco;

    public UIButton btnInstant;

    public UILabel lblInstant;

    public UILabel lblGoldDemand;

    public UISprite sprGold;

    public UIButton btnFree;

    public UILabel lblFree;

    public UILabel lblFixUseItem;

    public SpeedUpItemListView itemListView;

    public GameObject objJobFull;

    public UILabel lblJobFull;

    public LoadTexture webSmallOffer;

    public UILabel lblSmallOfferTitle;

    public UILabel lblDiscountPercent;

    private string jobID;

    public System.Action<string> hdlBtnInstantClicked;

    private List<proto_structs.Offer> offer_list;

    private int needGiftPackageOffer;

    private string tempGiftname = string.Empty;

    private string tempGiftDiscount = string.Empty;

    public delegate IEnumerator JobSprLoader(UISprite researchIcon, LoadTexture texIcon, string prefabName);

    public void SetData(
        string jobID,
        Tupple<string, string, JobSprLoader, string> jobInfo,
        InstantFinishMediator.FinishInfo finishInfo,
        bool showJobFull = false)
    {
        this.jobID = jobID;
        
        // jobInfo carries the title, the description, an icon loader and the prefab name passed to
        // that loader; the loader's enumerator is handed to App.TaskMgr rather than run here.
        App.TaskMgr.Exec(jobInfo.Item3(researchIco, texIcon, jobInfo.Item4));        

        texIcon.GetComponent<GUIAnchor>().SetDirty();
        
        lblTitle.text = jobInfo.Item1;

        lblTitle.GetComponent<GUIAnchor>().SetDirty();
        
        lblDesc.text = jobInfo.Item2;

        lblDesc.GetComponent<GUIAnchor>().SetDirty();

        // With no description, the title moves 30 units down from wherever it currently sits.
        if (string.IsNullOrEmpty(jobInfo.Item2))
        {
            GUIAnchor rt = lblTitle.GetComponent<GUIAnchor>();
            rt.Position = new UnityEngine.Vector2(rt.Position.x,rt.Position.y-30);
        }

        lblFixUseItem.text = DI18n.T("common.use_item");

        lblInstant.text = DI18n.T("button.instant-finish");

        lblInstant.GetComponent<GUIAnchor>().SetDirty();

        lblFree.text = DI18n.T("button.free-speedup");

        lblJobFull.text = DI18n.T("dialog.build_queue_full");
        Utils.SetActive(objJobFull, showJobFull);

        lblFree.GetComponent<GUIAnchor>().SetDirty();

        Refresh(finishInfo);

        FTEMask.AddTrigger("InstantDialogInstantButton", btnInstant.gameObject, 5);

        FTEMask.AddTrigger("InstantDialogFreeButton", btnFree.gameObject, 4);

        UIEventListener.Get(webSmallOffer.gameObject).onClick = OnSmallOfferClicked;

        offer_list = App.ProxyMgr.PaymentProxy.get_offer_list;

        // The banner starts hidden, and only InitResourcesSmallOffer can show it.
        Utils.SetActive(webSmallOffer.gameObject, false);

        InitResourcesSmallOffer();
    }

    private void InitResourcesSmallOffer()
    {
        webSmallOffer.spriteName = "offer_resource";

        // Each type-4 offer overwrites the index, so the last match sets the banner text and the
        // dialog parameter: for types [1,4,2,4] the index is 3. With no match, the banner stays
        // hidden.
        for (int i = 0; i < offer_list.Count; i++)
        {
            if (offer_list[i].offerType == 4u)
            {
                needGiftPackageOffer = i;

                Utils.SetActive(webSmallOffer.gameObject, true);

                lblSmallOfferTitle.text = DI18n.T(offer_list[needGiftPackageOffer].giftName);

                lblDiscountPercent.text = "+" + offer_list[needGiftPackageOffer].discount.ToString() + "%";

            }
        }
    }

    public void Refresh(InstantFinishMediator.FinishInfo finishInfo)
    {
        if (finishInfo.timeRemain > 0)
        {
            lblTimeLeft.text = TimeFormatter.FormatH2M2S2Trim(finishInfo.timeRemain);
        }
        else
        {
            lblTimeLeft.text = "-";
        }

        lblGoldDemand.text = finishInfo.ruby.ToString();
        // The bar shows 1 - rate, so a rate of 0.25 fills it to 0.75.
        pbJob.value = 1 - finishInfo.rate;

        lblGoldDemand.GetComponent<GUIAnchor>().SetDirty();

        // The gold cost and the instant button appear only for jobs that are neither free nor a
        // march or mass march. The free button depends on free alone, so a non-free march job
        // shows neither button.
        var showGold = !finishInfo.free && 
                       !JobVO.IsMarchJob(finishInfo.jobType) && 
                       !JobVO.IsMassMarchJob(finishInfo.jobType);
        Utils.SetActive(lblGoldDemand.gameObject, showGold);
        Utils.SetActive(sprGold.gameObject, showGold);
        Utils.SetActive(btnInstant.gameObject, showGold);
        
        
        Utils.SetActive(btnFree.gameObject, finishInfo.free);
    }

    public void OnBtnInstantClicked()
    {
        if (hdlBtnInstantClicked != null)
        {
            // Sends the id stored by the most recent SetData call.
            hdlBtnInstantClicked(jobID);
            return;
        }
    }

    public void RefreshDesc(Tupple<string, string, JobSprLoader, string> jobInfo)
    {
        lblDesc.text = jobInfo.Item2;
    }

    public void HideSelf()
    {
        Utils.SetActive(this.gameObject, false);
    }

    public void ShowSelf()
    {
        Utils.SetActive(this.gameObject, true);
    }

    private void OnSmallOfferClicked(GameObject go)
    {
        // Passes the offer-list index chosen in InitResourcesSmallOffer as the dialog parameter.
        App.GUIMgr.OpenDialog(GUIDialogId.GiftPackageOffer, needGiftPackageOffer);
    }
}
