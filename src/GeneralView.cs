/*
 * Runs the generals screen, which has one tab for managing generals, one for fragments, and
 * decompose, recruit and general offer buttons. Init sets the texts, loads both tab subviews one
 * after the other, reads the unlock levels that decide when decompose and recruit appear, hooks up
 * the upgrade hints and starts a delayed scan of the payment offers. Later, OnMenuChanged shows
 * recruit for one tab state and decompose for the other, each only once its level is reached.
 * HearBeat, called from outside, switches the free-draw notice.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GeneralView : GUIView
{
    public GameObject swapButtons;
    public UILabel lblToggleGeneral;
    public UILabel lblToggleGeneral2;
    public UILabel lblTogglePiece;
    public UILabel lblTogglePiece2;
    public UILabel lblDecompose;
    public UILabel lblRecruit;

    public GameObject generalManageViewContainer;
    public GameObject FragmentManageViewContainer;
    public UIToggle tglGenerals;
    public UpgradeHintFlag generalHint;
    public UIToggle tglFragments;
    public UpgradeHintFlag fragmentHint;
    public UIButton btnDecompose;
    public UIButton btnRecruit;
    public GameObject objRecruitNotify;

    public GeneralManageView generalManageView;
    public FragmentManageView FragmentManageView;

    public LoadTexture webSmallOffer;
    public UILabel lblSmallOfferTitle;
    public UILabel lblDiscountPercent;

    private uint playerLevel;
    private int needPlayerLevel;

    private int unlockGameLevel;
    private int curGameLevel;
    private int needGiftPackageOffer;

    private List<proto_structs.Offer> offer_list;

    public Action onToggleChangedHandler;

    string tempGiftname= string.Empty;
    string tempGiftDiscount = string.Empty;

    public void Init(string generalId = "", string fragmentName = "")
    {
        InitString();
        InitSubViews(generalId, fragmentName);
        playerLevel = App.ProxyMgr.PlayerProxy.player.level; 
        // Decompose unlocks at the player level of the mystery_shop unlock entry, and is visible
        // at start only when the fragments toggle starts active.
        needPlayerLevel = GDSKit.function_unlock.GetInstance("mystery_shop").player_level;            
        btnDecompose.gameObject.SetActive(tglFragments.startsActive && playerLevel >= needPlayerLevel);

        unlockGameLevel = GDSKit.function_unlock.GetInstance("unlock_lucky_draw").game_level;
        curGameLevel = App.ProxyMgr.GameLevelProxy.GetCurrectMissionLevel();
        // Recruit needs the current mission level to be strictly above the lucky draw unlock
        // level, so being equal is not enough.
        btnRecruit.gameObject.SetActive(tglGenerals.startsActive && curGameLevel >unlockGameLevel);        

        // The hint flags receive functions that decide whether their marker is shown.
        generalHint.hdlActive = UpgradeHintFunc.HasUpgradableGeneral;
        fragmentHint.hdlActive = UpgradeHintFunc.HasComposableGeneralFragments;

        objRecruitNotify.SetActive(false);
        offer_list = App.ProxyMgr.PaymentProxy.get_offer_list;

        // The offer button is wired here but stays hidden until InitGeneralSmallOffer finds a
        // general offer.
        UIEventListener.Get(webSmallOffer.gameObject).onClick = OnSmallOfferClicked;
        Utils.SetActive(webSmallOffer.gameObject, false);

        StartCoroutine(InitGeneralSmallOffer());
    }


    /// <summary>
    /// After one second, every general offer in the list shows the button and sets its title and
    /// discount (30 becomes "+30%"). With several matches the last one wins, and its list index is
    /// what a click passes to the GiftPackageOffer dialog.
    /// </summary>
    IEnumerator InitGeneralSmallOffer()
    {
        yield return new WaitForSeconds(1f);
        webSmallOffer.spriteName = "offer_general";
        for (int i = 0; i < offer_list.Count; i++)
        {
            if (offer_list[i].offerType == (uint)proto_enums.OfferType.GENERAL_OFFER)
            {
                needGiftPackageOffer = i;
                Utils.SetActive(webSmallOffer.gameObject, true);
                lblSmallOfferTitle.text = DI18n.T(offer_list[i].giftName);
                lblDiscountPercent.text = "+" + offer_list[i].discount.ToString() + "%";
            }
        }    
    }

    public void InitString()
    {
        lblToggleGeneral.text = DI18n.T("button.generals");
        lblToggleGeneral2.text = DI18n.T("button.generals");
        lblTogglePiece.text = DI18n.T("button.pieces");
        lblTogglePiece2.text = DI18n.T("button.pieces");
        lblDecompose.text= DI18n.T("button.disenchant");
        lblRecruit.text = DI18n.T("button.recruit");
    }

    public void HearBeat()
    {
        objRecruitNotify.SetActive(App.ProxyMgr.LuckyDrawProxy.IsCanFreeDraw());
    }
  
    public void OnDecomposeClick()
    {
        App.GUIMgr.OpenDialog(GUIDialogId.FragmentDecompose);
    }

    public void OnRecruitClick()
    {
        // The draw opens only after the unlock check passes. The event menu is closed first, and
        // the draw opens in its callback.
        if (GameUtils.CheckLuckyDrawUnlockWithToaster())
        {
            App.GUIMgr.MainChrome.CloseEventMenu(() =>
            {
                GameUtils.ShowLuckDraw();
            });
        }
    }

    void OnSmallOfferClicked(GameObject go)
    {
        App.GUIMgr.OpenDialog(GUIDialogId.GiftPackageOffer, needGiftPackageOffer);
    }

    public void InitSubViews(string generalId, string fragmentName)
    {
        App.TaskMgr.Exec(InitSubViewsCo(generalId, fragmentName));
    }

    /// <summary>
    /// The generals subview loads first and the fragments subview after it. generalManageView and
    /// FragmentManageView are set only once their callbacks have run.
    /// </summary>
    IEnumerator InitSubViewsCo(string generalId, string fragmentName)
    {
        yield return App.GUIMgr.AddSubviewCoroutine(this, generalManageViewContainer, GUIViewId.GeneralManageView,
            Vector3.zero, child =>
            {
                this.generalManageView = child.GetComponent<GeneralManageView>();
            }, generalId);

        yield return App.GUIMgr.AddSubviewCoroutine(this, FragmentManageViewContainer, GUIViewId.FragmentManageView,
            Vector3.zero, child =>
            {
                this.FragmentManageView = child.GetComponent<FragmentManageView>();
            }, fragmentName);
    }

    public void OnToggleChanged()
    {
        if(onToggleChangedHandler!=null)
        {
            onToggleChangedHandler();
        }
    }

    /// <summary>
    /// value true shows recruit and hides decompose, matching the generals tab setup in Init. false
    /// does the opposite, each still gated by its level.
    /// </summary>
    public void OnMenuChanged(bool value)
    {
        
        btnDecompose.gameObject.SetActive(playerLevel >= needPlayerLevel && !value);
        btnRecruit.gameObject.SetActive(curGameLevel > unlockGameLevel && value);

    }


}
