/*
 * Lists the first-recharge reward tiers in a scrolling list and routes each tier's button to
 * payment or to reward claiming. ActivityFirstPayMediator builds one DropItemVO array per tier,
 * indexed like PaymentProxy.SortFirstRechargeGds. It hands these, with a claimed-flag array, to
 * ActivityFirstPayView, which reuses pooled ActivityFirstPayItem rows to show each tier's gold
 * target, rewards and button state. A row click travels from row to view to mediator, carrying the
 * tier id. OnRegister builds the data and sets the click callback, and OnOpen must run View.Init
 * before RefreshData, because RefreshData reloads the list through the handlers Init installs.
 */
using System.Collections.Generic;
using UnityEngine;
using proto_structs;
using GDSKit;
using System;

/// <summary>
/// One list row for a single first-recharge tier, cloned from the view's template and reused
/// through the view's pool.
/// </summary>
public class ActivityFirstPayItem : MonoBehaviour
{
    public UILabel lblDescFront1;   // 充值
    public UILabel lblDescPayCount; // n
    public UILabel lblDescFront2;   // 金币
    public UILabel lblDescFront3;   // 送将,送金币
    public UILabel lblDescGetCound; // n
    public UISprite sprGeneralQuality;
    public UILabel lblDescEnd;      // 个金币(个武将)
    public UISprite sprGold1;
    public UISprite sprGold2;
    public UIGrid gridDropItem;
    public GameObject btnStatusPay;
    public GameObject btnStatusGet;
    public GameObject btnStatusGeted;
    public UILabel LblPrice;
    public UILabel lbBtnPay;
    public UILabel lbBtnGet;
    public UILabel lblBtnGeted;
    public DropItem dropItemTemplate;

    /// <summary>
    /// Tier id of the config last bound by SetListData; it is passed back on click, so a recycled
    /// row reports the tier it currently shows.
    /// </summary>
    int mFirstRechargeId;

    Action<int> mBtnClkFunc;

    /// <summary>
    /// Sets the fixed localized texts and stores the click handler; the view calls this only when a
    /// row is first instantiated, so pooled rows keep both.
    /// </summary>
    public void Init(Action<int> btnClickedHdl)
    {
        lblDescFront1.text = DI18n.T("dialog.first_payment.desc.part1");
        lblDescFront2.text = DI18n.T("dialog.first_payment.desc.part2");
        lblDescFront3.text = DI18n.T("dialog.first_payment.desc.part3");
        lblDescEnd.text = DI18n.T("dialog.first_payment.desc.part4");
        lbBtnPay.text = DI18n.T("button.payment");
        lbBtnGet.text = DI18n.T("button.claim");
        lblBtnGeted.text = DI18n.T("button.claimed");

        mBtnClkFunc = btnClickedHdl;
    }

    public void SetListData(first_recharge firstRechargeConfig, bool hasCalimed, DropItemVO[] rewardVos, int curGold)
    {
        mFirstRechargeId = firstRechargeConfig.first_recharge_id;
        lblDescPayCount.text = firstRechargeConfig.need_gold.ToString();
        lblDescGetCound.text = firstRechargeConfig.reward_value.ToString();
        // Refresh the gold icons' anchors after the number labels get new text, so their positions
        // are recomputed.
        sprGold1.UpdateAnchors();
        sprGold2.UpdateAnchors();

        RefreshRewards(rewardVos);

        // The button follows the live status from PaymentProxy: NOT_PAYED shows the pay button,
        // NOT_CLAIMED the claim button, and any other status the claimed button, so exactly one of
        // the three is visible.
        FirstRechargeStatusType status = App.ProxyMgr.PaymentProxy.GetFirstRechargeStatus(firstRechargeConfig.first_recharge_id);
        if (status == FirstRechargeStatusType.NOT_PAYED)
        {
            Utils.SetActive(btnStatusPay, true);
            Utils.SetActive(btnStatusGet, false);
            Utils.SetActive(btnStatusGeted, false);
        }
        else if (status == FirstRechargeStatusType.NOT_CLAIMED)
        {
            Utils.SetActive(btnStatusGeted, false);
            Utils.SetActive(btnStatusPay, false);
            Utils.SetActive(btnStatusGet, true);
        }
        else
        {
            Utils.SetActive(btnStatusGeted, true);
            Utils.SetActive(btnStatusPay, false);
            Utils.SetActive(btnStatusGet, false);
        }
        // Progress text; for example, 30 gold toward a 100 gold tier shows "30/100".
        LblPrice.text = curGold + "/" + firstRechargeConfig.need_gold;
    }

    /// <summary>
    /// Makes the grid hold exactly rewardVos.Length visible DropItems and binds them in order. With
    /// 2 children and 4 rewards, 2 template clones are added; with 5 children and 3 rewards,
    /// children 4 and 3 are hidden and kept for reuse.
    /// </summary>
    void RefreshRewards(DropItemVO[] rewardVos)
    {
        if (gridDropItem.transform.childCount < rewardVos.Length)
        {
            int count = rewardVos.Length - gridDropItem.transform.childCount;
            for (int i = 0; i < count; i++)
            {
                var obj = GameObject.Instantiate(dropItemTemplate.gameObject);
                gridDropItem.gameObject.AddChildAndReset(obj);
                obj.SetActive(true);
            }
        }
        else if (gridDropItem.transform.childCount > rewardVos.Length)
        {
            for (int i = gridDropItem.transform.childCount - 1; i >= rewardVos.Length; i--)
            {
                gridDropItem.GetChild(i).gameObject.SetActive(false);
            }
        }

        // Re-activate the first N children, since an earlier call with fewer rewards may have
        // hidden them.
        for (int i = 0; i < rewardVos.Length; i++)
        {
            gridDropItem.transform.GetChild(i).gameObject.SetActive(true);
        }

        for (int i = 0; i < rewardVos.Length; i++)
        {
            var dropItem = gridDropItem.GetChild(i).GetComponent<DropItem>();
            dropItem.SetData(rewardVos[i]);
            // For a general reward, the row's quality sprite is named from that general's score,
            // e.g. score 3 gives "general_score3"; if the general is not in GeneralFinalInfos, the
            // sprite keeps its earlier name.
            if (rewardVos[i].itemType == ItemType.ITEM_GENERAL)
            {
                GeneralProxy.GeneralFinalInfo gInfo = null;
                if (App.ProxyMgr.GeneralProxy.GeneralFinalInfos.TryGetValue(rewardVos[i].mGeneralInfo.name, out gInfo))
                {
                    sprGeneralQuality.spriteName = "general_score" + gInfo.score;
                }
            }
        }

        // Lay the grid out again after the set of active items has changed.
        gridDropItem.Reposition();
    }

    /// <summary>
    /// Wired to the row's button; forwards the bound tier id to the handler from Init and does
    /// nothing if none was given.
    /// </summary>
    public void OnBtnClick()
    {
        if (mBtnClkFunc != null)
        {
            mBtnClkFunc(mFirstRechargeId);
        }
    }
}

/// <summary>
/// Owns the per-tier reward data for the first-pay panel and reacts to row clicks according to the
/// tier's current payment status.
/// </summary>
public class ActivityFirstPayMediator : Mediator<ActivityFirstPayView>
{
    /// <summary>
    /// Per-tier claimed flags, parallel to SortFirstRechargeGds; the view overwrites its entries in
    /// place on every refresh.
    /// </summary>
    bool[] mHasClaimed;
    DropItemVO[][] mItemVoArray;

    /// <summary>
    /// Builds the data and hooks the view's click callback once, at registration.
    /// </summary>
    public override void OnRegister()
    {
        base.OnRegister();

        InitData();

        View.SetBtnClickFunc(OnBtnClick);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        View.Init();
        OnDataChanged();
    }

    /// <summary>
    /// Fills both arrays only on the first call, sized from SortFirstRechargeGds.Count; each
    /// config's reward contents become DropItemVOs in CountBelowIcon style, in the same order.
    /// </summary>
    void InitData()
    {
        if (mHasClaimed == null)
        {
            mHasClaimed = new bool[App.ProxyMgr.PaymentProxy.SortFirstRechargeGds.Count];
            mItemVoArray = new DropItemVO[App.ProxyMgr.PaymentProxy.SortFirstRechargeGds.Count][];
            for (int i = 0; i < App.ProxyMgr.PaymentProxy.SortFirstRechargeGds.Count; i++)
            {
                var config = App.ProxyMgr.PaymentProxy.SortFirstRechargeGds[i];

                mItemVoArray[i] = new DropItemVO[config.first_recharge_reward_content.Length];
                for (int j = 0; j < config.first_recharge_reward_content.Length; j++)
                {
                    mItemVoArray[i][j] = DropItemVO.CreatDropItemVO(
                        (ItemType)config.first_recharge_reward_content[j].reward_type,
                        config.first_recharge_reward_content[j].reward_name,
                        config.first_recharge_reward_content[j].item_quantity,
                        DropItemVO.DropStyle.CountBelowIcon,
                        true);
                }
            }
        }
    }

    void OnDataChanged()
    {
        View.RefreshData(mHasClaimed, mItemVoArray);
    }

    /// <summary>
    /// Clicks from both the pay button and the claim button end here. An unpaid tier closes the
    /// activity and first-pay dialogs and opens the payment dialog. An unclaimed tier closes the
    /// same dialogs and asks PaymentProxy to claim, playing a sound and showing reward toasters in
    /// the success callback. A claimed tier does nothing.
    /// </summary>
    public void OnBtnClick(int firstRechargeId)
    {
        FirstRechargeStatusType status = App.ProxyMgr.PaymentProxy.GetFirstRechargeStatus(firstRechargeId);

        if (status == FirstRechargeStatusType.NOT_PAYED)
        {
            App.GUIMgr.CloseDialog(GUIDialogId.ActivityDialog, null, GUIMgr.GUIDialogWaitOption.IfFailIgnore);
            App.GUIMgr.CloseDialog(GUIDialogId.FirstPayDialog, null, GUIMgr.GUIDialogWaitOption.IfFailIgnore);
            App.GUIMgr.OpenDialog(GUIDialogId.Payment);
        }
        else if (status == FirstRechargeStatusType.NOT_CLAIMED)
        {
            App.GUIMgr.CloseDialog(GUIDialogId.ActivityDialog, null, GUIMgr.GUIDialogWaitOption.IfFailIgnore);
            App.GUIMgr.CloseDialog(GUIDialogId.FirstPayDialog, null, GUIMgr.GUIDialogWaitOption.IfFailIgnore);
            App.ProxyMgr.PaymentProxy.ClaimFirstRechargeGift(firstRechargeId, () =>
             {
                 App.SoundMgr.Play("se_other_reward");
                 cliamReward(firstRechargeId);
             });
        }
    }

    /// <summary>
    /// Shows a toaster listing every reward of the claimed tier, found by the tier's position in
    /// the sorted config list, then a second toaster for a general reward. If several rewards are
    /// generals, the loop keeps the last one's name.
    /// </summary>
    void cliamReward(int firstRechargeId)
    {
        // 领取奖励的弹窗
        int index = App.ProxyMgr.PaymentProxy.FindFirstRechargeIndexInSort(firstRechargeId);

        // An index past the built arrays has no reward data, so no toaster is shown.
        if (index >= mItemVoArray.Length)
        {
            return;
        }

        var tosterInfo = new MailRewardToaster.MailAttachmentToasterInfo();
        tosterInfo.title = DI18n.T("toaster.claim_login_reward");
        string generalName = string.Empty;
        foreach (var item in mItemVoArray[index])
        {
            if (item.mDropType == DropItemVO.DropType.GENERAL)
            {
                generalName = item.mGeneralInfo.name;
            }
        }
        tosterInfo.dropVOs.AddRange(mItemVoArray[index]);

        App.GUIMgr.ShowToaster(tosterInfo);

        if (!string.IsNullOrEmpty(generalName))
        {
            App.GUIMgr.ShowToaster(new GainGeneralToaster.GainGeneralToasterInfo(generalName));
        }
    }
}

/// <summary>
/// Registers the first-pay entry with ActivityDataManager and answers its queries from PaymentProxy
/// state, without any timer.
/// </summary>
public class ActivityFirstPayProxy : Proxy, IActivityProxy
{
    public override void DoInit()
    {
        ActivityDataManager.GetInstance().RegisterActivityProxy(ActivityType.FirstPay, this);
    }

    public override void DoDestroy()
    {
    }

    /// <summary>
    /// Open while either the first charge is still unmet or its reward is still unclaimed.
    /// </summary>
    public bool IsOpen()
    {
        return App.ProxyMgr.PaymentProxy.HasNotMeetFirstCharge() || App.ProxyMgr.PaymentProxy.HasNotClaimedFirstChargeReward();
    }

    /// <summary>
    /// The notification mark shows only while a first-charge reward waits to be claimed.
    /// </summary>
    public bool HasNotify()
    {
        return App.ProxyMgr.PaymentProxy.HasNotClaimedFirstChargeReward();
    }

    public ActivityData GetActivityData()
    {
        return new ActivityData(ActivityType.FirstPay)
        {
            icon = "icon_activity_payment",
            name = DI18n.T("button.first_payment"),
            subViewID = GUIViewId.ActivityFirstPayView,
        };
    }

    /// <summary>
    /// Start time 0 and no countdown: the entry is not time-limited.
    /// </summary>
    public ulong GetStartTime()
    {
        return 0;
    }

    public bool IsShowCountDown()
    {
        return false;
    }

    public int GetRemainingTime()
    {
        return 0;
    }
}

/// <summary>
/// Hosts the scrolling tier list with pooled rows, and shows the general from the last tier's
/// rewards as a Spine animation or as a static image.
/// </summary>
public class ActivityFirstPayView : GUIView
{
	public GameObject SpineRoot;
	public UISprite sprQuality;

	public LoadTexture GeneralImg;
	public ListView listView;
    public float listItemHeight;
    public ActivityFirstPayItem firstPayItemTemplate;
    /// <summary>
    /// Deactivated rows returned by the list, reused before any new one is instantiated.
    /// </summary>
    Queue<GameObject> mCachedItem = new Queue<GameObject>();

    bool[] mHasClaimed;
    DropItemVO[][] mItemVoArray;
    int mCurGold;
    /// <summary>
    /// Set once a general animation has been loaded, so later refreshes do not load it again.
    /// </summary>
    bool mHasSetSpine = false;

    Action<int> mBtnClkFunc;

    /// <summary>
    /// Installs the ListView callbacks; it must run before RefreshData, whose ReloadData calls
    /// them. Row count and per-index data come from SortFirstRechargeGds, so mHasClaimed and
    /// mItemVoArray need at least that many entries.
    /// </summary>
    public void Init()
    {
        // Hide the template so only instantiated copies appear in the list.
        firstPayItemTemplate.gameObject.SetActive(false);

        listView.getItemCountHandler = () =>
        {
            return App.ProxyMgr.PaymentProxy.SortFirstRechargeGds.Count;
        };

        listView.getItemHeightHandler = (index) =>
        {
            return listItemHeight;
        };

        listView.getItemHandler = (index) =>
        {
            GameObject go = null;
            if (mCachedItem.Count == 0)
            {
                // Only freshly created rows get Init, which attaches OnBtnClick; pooled rows
                // already carry it.
                var item = GameObject.Instantiate(firstPayItemTemplate);
                item.Init(OnBtnClick);
                go = item.gameObject;
            }
            else
            {
                go = mCachedItem.Dequeue();
            }

            go.SetActive(true);
            return go;
        };

        listView.returnItemHandler = (item, index) =>
        {
            item.SetActive(false);
            mCachedItem.Enqueue(item);
        };

        listView.updateItemDataHandler = (item, index) =>
        {
            ActivityFirstPayItem firstPayItem = item.GetComponent<ActivityFirstPayItem>();
            firstPayItem.SetListData(App.ProxyMgr.PaymentProxy.SortFirstRechargeGds[index], mHasClaimed[index], mItemVoArray[index], mCurGold);
        };
    }

    public void RefreshData(bool[] hasClaimed, DropItemVO[][] itemVoArray)
    {
        mHasClaimed = hasClaimed;
        mItemVoArray = itemVoArray;

        // Current first-recharge gold, 0 until PaymentStatus exists; it feeds every row's progress
        // text.
        mCurGold = App.ProxyMgr.PaymentProxy.PaymentStatus == null ? 0 : (int)App.ProxyMgr.PaymentProxy.PaymentStatus.frStatus.gold;
        RefreshSpine();

        // Writes the CLAIMED status into the caller's array, which is the mediator's mHasClaimed,
        // so both sides see the updated flags before the list redraws.
        for (int i = 0; i < App.ProxyMgr.PaymentProxy.SortFirstRechargeGds.Count; i++)
        {
            var config = App.ProxyMgr.PaymentProxy.SortFirstRechargeGds[i];

            hasClaimed[i] = App.ProxyMgr.PaymentProxy.GetFirstRechargeStatus(config.first_recharge_id) == proto_structs.FirstRechargeStatusType.CLAIMED;
        }

        listView.ReloadData();
    }

	/// <summary>
	/// Returns early when a general is already loaded or the data is empty, otherwise loads the
	/// first general among the last tier's rewards. If that tier has no general, the flag stays
	/// false and the next refresh tries again.
	/// </summary>
	void RefreshSpine()
	{
		if (mHasSetSpine) return;
		if (mItemVoArray == null) return;
		if (mItemVoArray.Length == 0) return;
        if (mItemVoArray[0].Length == 0) return;
		foreach (var item in mItemVoArray[mItemVoArray.Length-1])
		{
			if (item.itemType == ItemType.ITEM_GENERAL)
			{
				LoadSpine(item.mGeneralInfo.name);
				mHasSetSpine = true;
				break;
			}
		}
	}

	/// <summary>
	/// Loads the "Spine_" prefab for the general's avatar under SpineRoot. If the callback gets
	/// null, the static "gnr_tex_" texture of the same avatar is shown instead; otherwise that
	/// image is hidden. The quality sprite is set right away, whatever the load does.
	/// </summary>
	void LoadSpine(string general_name)
	{
		GeneralProxy.GeneralFinalInfo general_finalinfo = App.ProxyMgr.GeneralProxy.GetGeneralFinalInfo(general_name);
		string spine_name = "Spine_" + general_finalinfo.avatar;
		Utils.AddPrefab(
			this,
			spine_name, 
			SpineRoot, 
			new Vector3(0,0,0),
			(GameObject spine) => {
				if(spine == null)
				{
					GeneralImg.spriteName = "gnr_tex_"+general_finalinfo.avatar;
					GeneralImg.gameObject.SetActive(true);
				}
				else
				{
					GeneralImg.gameObject.SetActive(false);
				}
			});
		sprQuality.spriteName = "general_score" + general_finalinfo.score;
	}

    public void SetBtnClickFunc(Action<int> func)
    {
        mBtnClkFunc = func;
    }

    /// <summary>
    /// Relays row clicks to the handler set through SetBtnClickFunc and ignores them if none is
    /// set.
    /// </summary>
    public void OnBtnClick(int firstRechargeId)
    {
        if (mBtnClkFunc != null)
        {
            mBtnClkFunc(firstRechargeId);
        }
    }
}
