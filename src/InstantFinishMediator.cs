/*
 * Drives the instant-finish dialog for a single job. It shows the job's title, icon and remaining
 * time, offers an instant finish for gold (or for free when the job allows it), and lists speed-up
 * items that can be used or bought and used on that job. OnOpen takes the job id and an optional
 * callback, records the job type and fills the view. Heartbeat and job events then go through
 * UpdateSelf, which refreshes the timer or closes the dialog when the job is gone, finished or of
 * another type. Item use sends the job id as protobuf-serialized SpeedUpItemArgs; on success it
 * reloads the item list and shows a toaster.
 */
using ProtoBuf;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InstantFinishMediator : Mediator<InstantFinishDialog>
{
    /// <summary>
    /// Snapshot handed to the view on open and on each refresh; rate is the fraction of the job
    /// already done.
    /// </summary>
    public class FinishInfo
    {
        public int timeRemain;
        public int ruby;
        public float rate;
        public bool free;
        public JobVO.JobType jobType;
    }

    private string jobId;
    private JobVO.JobType jobType;
    /// <summary>
    /// Invoked only after a paid instant finish succeeds, just before the dialog closes.
    /// </summary>
    private Action onInstantFinish;
    private bool showJobFull;

    private string prefabName;
    private int own_cnt;
    /// <summary>
    /// Cleared by CloseView and never set back to true in this class, so once closed the instant
    /// button does nothing.
    /// </summary>
    private bool isJobValid = true;

    public InstantFinishMediator() { }

    public override void OnRegister()
    {
        base.OnRegister();
        AddListener(EventId.HeartBeat, OnHeartbeat);
        AddListener(EventId.PlayerItemsUpdated, OnPlayerItemsUpdated);
        AddListener(EventId.OneJobUpdated, OnJobChanged);
        AddListener(EventId.OneJobAdded, OnJobAdded);
        AddListener(EventId.OneJobRemoving, OnJobChanged);
        AddListener(EventId.MapCoordDataReceived, OnMapCoordDataRecv);
    }

    public override void OnOpen(object param)
    {
        Tupple<string, Action> data = null;
        showJobFull = false;

        // param is either a Tupple<string, Action> or an object[] whose first element is that
        // tuple and whose second is a bool for showJobFull.
        if (param is Tupple<string, Action>)
        {
            data = param as Tupple<string, Action>;
        }
        else
        {
            object[] _parms = (object[])param;
            // A null or too-short array logs an error and leaves the view as it is.
            if (_parms == null || _parms.Length < 2)
            {
                DebugLogger.LogError("param eroor", DebuggerType.Common);
                return;
            }
            data = _parms[0] as Tupple<string, Action>;
            showJobFull = (bool)_parms[1];
        }
        jobId          = data.Item1;
        onInstantFinish = data.Item2;

        View.hdlBtnInstantClicked             = OnBtnInstantClicked;
        View.itemListView.hdlBtnBuyAndUseClicked = OnBtnBuyAndUseClicked;
        View.itemListView.hdlBtnUseClicked       = OnBtnUseClicked;

        JobVO vo = App.ProxyMgr.JobProxy.GetJobByJobID(jobId);
        // An unknown job hides the view rather than closing it, so OnJobAdded can show it again
        // when the job with this id arrives.
        if (vo == null)
        {
            View.HideSelf();
            return;
        }

        // Captured here or in OnJobAdded. UpdateSelf compares later updates against it and closes on a mismatch.
        jobType = vo.Type;
        View.SetData(vo.JobID, GetJobInfo(vo), GetFinishInfo(vo), showJobFull);

        updateItem(vo);
    }

    private void OnHeartbeat(object param)
    {
        UpdateSelf();
    }

    private void OnJobAdded(object param)
    {
        // Any added job triggers this, so it looks up the dialog's own jobId rather than using the
        // event parameter.
        JobVO vo = App.ProxyMgr.JobProxy.GetJobByJobID(jobId);
        if (vo != null)
        {
            jobType = vo.Type;
            View.ShowSelf();
            View.SetData(vo.JobID, GetJobInfo(vo), GetFinishInfo(vo), showJobFull);

            updateItem(vo);
            UpdateSelf();
        }
    }

    private void OnJobChanged(object param)
    {
        UpdateSelf();
    }

    private void updateItem(JobVO _jobVo)
    {
        // The item type is derived from the job type, so the listed items match the kind of
        // speed-up the job accepts.
        proto_structs.PlayerItemType useItemType = getUseItemType(_jobVo.Type);
        List<ItemVO> itemVOList = getItemList(useItemType);
        View.itemListView.SetData(itemVOList, useItemType, _jobVo.Type);
    }

    private void OnPlayerItemsUpdated(object param)
    {
        updateItemList();
    }

    private void updateItemList()
    {
        JobVO vo = App.ProxyMgr.JobProxy.GetJobByJobID(jobId);
        if (vo == null) return;

        updateItem(vo);
    }

    private void onUseSuccess(ItemVO _item)
    {
        updateItemList();
        UpdateSelf();

        Dictionary<string, object> param = new Dictionary<string, object>();
        param.Add("item_name", _item.name);
        App.GUIMgr.ShowTextToaster(DI18n.T("toaster.item_speedup.used", param));
    }

    private proto_structs.PlayerItemType getUseItemType(JobVO.JobType _jobType)
    {
        proto_structs.PlayerItemType useItemType;

        // Building, training, kingdom quest, satellite city building and research take general
        // speed-ups. March and mass-march jobs take their own item types, and anything else falls
        // back to general.
        switch (_jobType)
        {
            case JobVO.JobType.Building:
            case JobVO.JobType.Training:
            case JobVO.JobType.KingdomQuest:
            case JobVO.JobType.SatelliteCityBuilding:
            case JobVO.JobType.Research:
				useItemType = proto_structs.PlayerItemType.ITEM_TYPE_SPEEDUP;
                break;
            default:
                if (JobVO.IsMarchJob(_jobType))
                {
                    useItemType = proto_structs.PlayerItemType.ITEM_TYPE_MARCH_SPEEDUP;
                }
                else if (JobVO.IsMassMarchJob(_jobType))
                {
                    useItemType = proto_structs.PlayerItemType.ITEM_TYPE_MASS_MARCH_SPEEDUP;
                }
                else
                {
					useItemType = proto_structs.PlayerItemType.ITEM_TYPE_SPEEDUP;
                }
                break;
        }
        return useItemType;
    }

    private List<ItemVO> getItemList(proto_structs.PlayerItemType _useItemType)
    {
        // Keyed by item_name so an item that is both sold in the shop and owned appears only once.
        Dictionary<string, ItemVO> itemDic = new Dictionary<string, ItemVO>();
        
        // First pass adds shop entries whose item matches the type, with the shop data attached so
        // they can be bought.
        GDSKit.shop.Find(delegate(GDSKit.shop obj)
        {
            if (GDSKit.item.HasInstance(obj.item_name))
            {
                GDSKit.item itemGDS = GDSKit.item.GetInstance(obj.item_name);
                if (itemGDS.item_type == (int)_useItemType)
                {
                    ItemVO vo = new ItemVO();
                    vo.item = itemGDS;
                    vo.shop = obj;
                    vo.ownCnt = App.ProxyMgr.PlayerItemProxy.GetItemCount(obj.item_name);
                    itemDic.Add(obj.item_name, vo);
                }
            }
            return false;
        });

        // Second pass adds owned items of the type that the shop does not sell; these carry no
        // shop data.
        foreach (KeyValuePair<string, int> kvp in App.ProxyMgr.PlayerItemProxy.itemsDict)
        {
            GDSKit.item itemGDS = GDSKit.item.GetInstance(kvp.Key);
            if (itemGDS.item_type == (int)_useItemType)
            {
                if (itemDic.ContainsKey(itemGDS.item_name))
                    continue;
                else
                {
                    ItemVO vo = new ItemVO();
                    vo.item = itemGDS;
                    vo.ownCnt = kvp.Value;
                    itemDic.Add(kvp.Key, vo);
                }
            }
        }

        List<ItemVO> result = new List<ItemVO>(itemDic.Values);

        return result;
    }

    private Tupple<string, string, InstantFinishDialog.JobSprLoader, string> GetJobInfo(JobVO vo)
    {
        // Each branch fills the title (Item1), subtitle (Item2), icon loader (Item3) and icon name
        // (Item4). Job types without a branch, and a kingdom quest with no quest info, return the
        // tuple with nothing set.
        Tupple<string, string, InstantFinishDialog.JobSprLoader, string> data = new Tupple<string, string, InstantFinishDialog.JobSprLoader, string>();
        if (vo.IsBuildingJob)
        {
            uint slotId = vo.GetSlotId();
            proto_structs.Building b  = App.ProxyMgr.CityProxy.GetBuilding(slotId);
            Utils.AssertNotNull(b);

            data.Item1 = DI18n.T("building." + b.name + ".name");
            data.Item2 = DI18n.T("common.level") + " " + b.level;
            data.Item3 = new InstantFinishDialog.JobSprLoader(LoadBuildingSprCo);
            data.Item4 = "building_icon_" + b.name.ToLower();
        }
        else
        {
            if (vo.Type == JobVO.JobType.Training)
            {
                JobVO.TrainingJobArgs args = vo.TrainingArgs;
                Utils.AssertNotNull(args);

                data.Item1 = DI18n.T("troop." + args.type + "_" + args.level + ".name");
                data.Item1 += "(" + args.quantity + ")";
                data.Item2 = string.Empty;
                data.Item3 = new InstantFinishDialog.JobSprLoader(LoadTroopSprCo);
                data.Item4 = args.type + "_" + args.level;
            }
            else if (vo.Type == JobVO.JobType.KingdomQuest)
            {
                proto_structs.DailyKingdomQuest quest = App.ProxyMgr.DailyKingdomQuestProxy.GetKingdomQuestInfoByJobID(vo.JobID);
                if (quest != null)
                {
                    data.Item1 = DI18n.T("daily_quest." + quest.questId + ".name");
                    data.Item2 = string.Empty;
                    data.Item3 = new InstantFinishDialog.JobSprLoader(LoadKingdomSprCo);
                    data.Item4 = "DailyKingdomQuestIcon";
                }
            }
            else if (vo.Type == JobVO.JobType.March || vo.Type == JobVO.JobType.MassMarch || vo.Type == JobVO.JobType.Retreat)
            {
                // March, mass march and retreat look up the march by MarchId, while the transport,
                // troop march, mining and reinforce branches use JobID as the march id.
                string marchId = vo.MarchId;
                MarchVO march = App.ProxyMgr.MarchProxy.GetMarchByMarchId(marchId);
                
                data.Item1 = march.GetOrientationDesc() + " " + march.GetDestinationName();
                data.Item2 = string.Empty;
                data.Item3 = new InstantFinishDialog.JobSprLoader(LoadTroopSprCo);
                data.Item4 = "cavalry_1"; 
            }
            else if (vo.Type == JobVO.JobType.Transport)
            {
                string marchId = vo.JobID;
                MarchVO march = App.ProxyMgr.MarchProxy.GetMarchByMarchId(marchId);
                
                data.Item1   = march.GetOrientationDesc() + march.MarchInfo.pvpTargetInfo.rpPlayerInfo.playerName + DI18n.T("common.player_castle");
                data.Item2 = string.Empty;
                data.Item3 = new InstantFinishDialog.JobSprLoader(LoadKingdomSprCo);
                data.Item4 = "quest_icon_transport";
            }
            else if (vo.Type == JobVO.JobType.TroopMarch)
            {
                string marchId = vo.JobID;
                MarchVO march = App.ProxyMgr.MarchProxy.GetMarchByMarchId(marchId);

                data.Item1 = march.GetOrientationDesc() + " " + march.GetDestinationName();
                data.Item2 = string.Empty;
                data.Item3 = new InstantFinishDialog.JobSprLoader(LoadKingdomSprCo);
                data.Item4 = "quest_icon_trooptransport";
            }
            else if (vo.Type == JobVO.JobType.Mining)
            {
                string marchId = vo.JobID;
                MarchVO march = App.ProxyMgr.MarchProxy.GetMarchByMarchId(marchId);

                data.Item1 = march.GetOrientationDesc() + " " + march.GetDestinationName();
                data.Item2 = string.Empty;
                data.Item3 = new InstantFinishDialog.JobSprLoader(LoadKingdomSprCo);
                data.Item4 = "quest_icon_transport";
            }
            else if (vo.Type == JobVO.JobType.Reinforce)
            {
                string marchId = vo.JobID;
                MarchVO march = App.ProxyMgr.MarchProxy.GetMarchByMarchId(marchId);

                data.Item1 = march.GetOrientationDesc() + " " + march.GetDestinationName();
                data.Item2 = string.Empty;
                data.Item3 = new InstantFinishDialog.JobSprLoader(LoadTroopSprCo);
                data.Item4 = "cavalry_1";
            }
            else if (vo.Type == JobVO.JobType.Research)
            {
                string jobId = vo.JobID;
                string researchName = vo.GetResearchName();

                data.Item1 = DI18n.T("research." + researchName + ".name");
                int level = App.ProxyMgr.ResearchProxy.GetResearchLevel(researchName);
                data.Item2 = DI18n.T("common.level") + " " + level.ToString();
                // Method group conversion to the loader delegate, equivalent to the explicit
                // constructions in the other branches.
                data.Item3 = loadResearchSpCo;
                data.Item4 = researchName;
            }
        }
        return data;
    }

    /// <summary>
    /// Each loader shows either the texture or the sprite and hides the other, sets the name, and
    /// finishes with yield break in a single step; the texture loaders also size the anchor.
    /// </summary>
    private IEnumerator LoadBuildingSprCo(UISprite researchIcon, LoadTexture texIcon, string prefabName)
    {
        researchIcon.gameObject.SetActive(false);
        texIcon.gameObject.SetActive(true);

        texIcon.spriteName = prefabName;
        texIcon.GetComponent<GUIAnchor>().Width = 200;
        texIcon.GetComponent<GUIAnchor>().Height = 200;
        yield break;
    }

    private IEnumerator LoadKingdomSprCo(UISprite researchIcon, LoadTexture texIcon, string textureName)
    {
        texIcon.gameObject.SetActive(true);
        researchIcon.gameObject.SetActive(false);

        texIcon.spriteName = textureName;
        texIcon.GetComponent<GUIAnchor>().Width = 256;
        texIcon.GetComponent<GUIAnchor>().Height = 256;
        yield break;
    }

    private IEnumerator LoadTroopSprCo(UISprite researchIcon, LoadTexture texIcon, string textureName)
    {
        texIcon.gameObject.SetActive(true);
        researchIcon.gameObject.SetActive(false);

        texIcon.spriteName = textureName;
        texIcon.GetComponent<GUIAnchor>().Width = 200;
        texIcon.GetComponent<GUIAnchor>().Height = 294;
        yield break;
    }

    /// <summary>
    /// The only loader that shows the sprite; it leaves the anchor size untouched.
    /// </summary>
    private IEnumerator loadResearchSpCo(UISprite researchIcon, LoadTexture texIcon, string textureName)
    {
        texIcon.gameObject.SetActive(false);
        researchIcon.gameObject.SetActive(true);

        researchIcon.spriteName = textureName;
        yield break;
    }

    private FinishInfo GetFinishInfo(JobVO vo)
    {
        // rate = 1 - remaining / duration. For example, 300 remaining of 1200 gives 0.75.
        return new FinishInfo()
        {
            timeRemain = vo.TimeRemain,
            ruby = App.ProxyMgr.JobProxy.GetInstantFinishRuby(vo.JobID),
            rate = 1 - vo.TimeRemain / (float)vo.Duration,
            free = vo.FreeSpeedup,
            jobType = vo.Type,
        };
    }

    private void UpdateSelf()
    {
        JobVO vo = App.ProxyMgr.JobProxy.GetJobByJobID(jobId);
        if (null == vo)
        {
            CloseView();
            return;
        }
        // If the job with this id now has another type, the dialog closes rather than showing the
        // new job.
        if (jobType != vo.Type)
        {
            CloseView();
            return;
        }
        jobType = vo.Type;
        // The listed types refresh until HasFinish is set. Any type not listed, such as Mining,
        // closes the dialog on the first update.
        switch (vo.Type)
        {
            case JobVO.JobType.Building:
            case JobVO.JobType.Retreat:
            case JobVO.JobType.Training:
            case JobVO.JobType.March:
            case JobVO.JobType.Research:
            case JobVO.JobType.Transport:
            case JobVO.JobType.Reinforce:
            case JobVO.JobType.KingdomQuest:
            case JobVO.JobType.SatelliteCityBuilding:
            case JobVO.JobType.MassMarch:
            case JobVO.JobType.TroopMarch:
                if (!vo.HasFinish)
                {
                    View.Refresh(GetFinishInfo(vo));
                }
                else
                {
                    CloseView();
                }
                break;
            default:
                CloseView();
                break;
        }
    }

    private void CloseView()
    {
        isJobValid = false;
        if (null != View)
        {
            // Closing ignores failure; isJobValid is already cleared, so late clicks are dropped
            // even if the view remains.
            View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore, null);
        }
    }

    private void OnBtnInstantClicked(string jobId)
    {
        if (!isJobValid) 
            return;
        
        JobVO job = App.ProxyMgr.JobProxy.GetJobByJobID(jobId);
        if (job == null)
        {
            // The job may vanish between the view refresh and the click, so the id is looked up
            // again here.
            App.GUIMgr.OpenConfirmation(DI18n.T("popup.job-expired"));
            return;
        }
        // A free speed-up skips the price check and neither calls onInstantFinish nor closes;
        // UpdateSelf closes the dialog once the job is gone or finished.
        if (job.FreeSpeedup)
        {
            App.ProxyMgr.JobProxy.RequestInstantJob(job.JobID);
            return;
        }

        ulong price = (ulong)App.ProxyMgr.JobProxy.GetInstantFinishRuby(job.JobID);
        // The ruby cost is compared against the player's gold; a shortfall opens the
        // gold-not-enough prompt and sends no request.
        if (App.ProxyMgr.PlayerProxy.player.gold < price)
        {
            App.GUIMgr.OpenGoldNotEnough();
        }
        else
        {
            // Runs only on server success: onInstantFinish first, then the close.
            SocketMgr.SuccessCallback successCallback = delegate
            {
                if (null != onInstantFinish)
                {
                    onInstantFinish();
                }
                CloseView();
            };
            App.ProxyMgr.JobProxy.RequestInstantJob(job.JobID, successCallback);
        }
    }

    private void OnBtnBuyAndUseClicked(ItemVO itemVO)
    {
        proto_structs.SpeedUpItemArgs param = new proto_structs.SpeedUpItemArgs();
        SocketMgr.SuccessCallback successCallback = delegate
        {
            // The reply can arrive after the dialog has gone, so View is checked before
            // refreshing.
            if (View != null)
            {
                onUseSuccess(itemVO);
            }
        };
        SocketMgr.FailCallbak failCallback = delegate 
        {
        };

        param.jobId = this.jobId;

        // Serialized with protobuf, and the stream is disposed in finally even if serialization or
        // the request throws.
        MemoryStream stream = new MemoryStream();
        try
        {
            Serializer.Serialize(stream, param);
            // Buys and uses exactly one unit.
            App.ProxyMgr.PlayerItemProxy.BuyAndUseItem(itemVO.item.item_name, 1, stream.ToArray(), successCallback, failCallback);
        }
        finally
        {
            if (stream != null)
                ((IDisposable)stream).Dispose();
        }
    }

    private void OnBtnUseClicked(ItemVO itemVO)
    {
        // Owning more than one of an item whose type is not 6 opens the quantity dialog preset to
        // GetNeedCount; otherwise one unit is used directly.
        if (itemVO.ownCnt > 1 && itemVO.item.item_type != 6)
        {
            own_cnt = itemVO.ownCnt;
            ItemOperationVO itemVo = new ItemOperationVO();
            itemVo.opType = ItemOperationType.Use;
            itemVo.Item = itemVO;
            itemVo.NeedCount = GetNeedCount(itemVO);
            itemVo.UseTipHandler = GetUseTip;
            itemVo.job_id = jobId;
            App.GUIMgr.OpenDialog(GUIDialogId.ItemOperation, itemVo);
        }
        else
        {
            proto_structs.SpeedUpItemArgs param = new proto_structs.SpeedUpItemArgs();
            SocketMgr.SuccessCallback successCallback = delegate
            {
                if (View != null)
                {
                    onUseSuccess(itemVO);
                }
            };
            SocketMgr.FailCallbak failCallback = delegate 
            {
            };
            
            param.jobId = this.jobId;

            MemoryStream stream = new MemoryStream();
            try
            {
                Serializer.Serialize(stream, param);
                App.ProxyMgr.PlayerItemProxy.UseItem(itemVO.item.item_name, 1, stream.ToArray(), successCallback, failCallback);
            }
            finally
            {
                if (stream != null)
                    ((IDisposable)stream).Dispose();
            }
        }
    }

    private void OnMapCoordDataRecv(object param)
    {
        TileData coordInfo = param as TileData;
        if (coordInfo == null)
            return;

        JobVO vo = App.ProxyMgr.JobProxy.GetJobByJobID(jobId);
        if (vo == null)
            return;

        Tupple<string, string, InstantFinishDialog.JobSprLoader, string> data = new Tupple<string, string, InstantFinishDialog.JobSprLoader, string>();
        // Only march, mass march and retreat take a title from the received tile; other job types
        // pass an empty tuple to RefreshDesc.
        if (vo.Type == JobVO.JobType.March || vo.Type == JobVO.JobType.MassMarch || vo.Type == JobVO.JobType.Retreat)
        {
            string marchId = vo.MarchId;
            MarchVO march = App.ProxyMgr.MarchProxy.GetMarchByMarchId(marchId);
             
            data.Item1 = march.GetOrientationDesc() + " " + MarchVO.GetDestinationName(coordInfo);
            data.Item2 = string.Empty;
            data.Item3 = new InstantFinishDialog.JobSprLoader(LoadTroopSprCo);
            data.Item4 = "cavalry_1"; 
        }
        View.RefreshDesc(data);
    }

    private int GetNeedCount(ItemVO itemVO)
    {
        JobVO job = App.ProxyMgr.JobProxy.GetJobByJobID(jobId);
        int timeRemain = job.TimeRemain;
        switch (job.Type)
        {
            case JobVO.JobType.Building:
            case JobVO.JobType.Research:
            case JobVO.JobType.SatelliteCityBuilding:
                // VIP free time is subtracted only for building, research and satellite city
                // building jobs.
                timeRemain -= App.ProxyMgr.VIPProxy.GetJobFreeTime();
                break;
        }
        // Example: 1000 remaining after free time and parameter_1 of 300000 gives 300 per item, so
        // ceiling(3.33) = 4. A result of zero or less is raised to 1, and the count is capped at
        // the owned count.
        int needCount = (int)Math.Ceiling(timeRemain / (itemVO.item.parameter_1 / 1000d));
        needCount = Mathf.Clamp(needCount, 1, itemVO.ownCnt);

        return needCount;
    }

    private string GetUseTip(string itemName, int itemCount, int needCount)
    {
        string use_tip = string.Empty;
        JobVO job = App.ProxyMgr.JobProxy.GetJobByJobID(jobId);
        if (job == null)
        {
            // With the job gone, the tip reports the job as finished.
            use_tip = "[FF6000]" + DI18n.T("dialog.use_speedup_finish") + "[-]";
            return use_tip;
        }

        int timeRemain = job.TimeRemain;

        GDSKit.item itemGDS = GDSKit.item.GetInstance(itemName);
        
        // Unlike GetNeedCount, this ignores VIP free time and divides parameter_1 by 1000 in
        // integer arithmetic. Example: 600 remaining, parameter_1 of 300000 and a count of 2 gives
        // 600 - 600 = 0, so the finish tip is shown.
        if ((timeRemain - (itemGDS.parameter_1 / 1000) * itemCount) <= 0)
        {
            use_tip = "[FF6000]" + DI18n.T("dialog.use_speedup_finish") + "[-]";
        }
        else
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            int time = itemGDS.parameter_1 / 1000;
            // The inner colour tag covers only the formatted time; the outer tag and its closing
            // [-] wrap the whole localized message.
            param.Add("time", "[00FF00]" + TimeFormatter.FormatH2M2S2Trim(time * itemCount, -1));
            use_tip = "[F0C067]" + DI18n.T("dialog.use_speedup_expect", param) + "[-]";
        }
        return use_tip;
    }
}
