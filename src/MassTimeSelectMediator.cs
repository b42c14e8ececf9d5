using System;
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;
using System.Collections;
using proto_structs;
using GDSKit;

public class MassTimeSelectDialog : GUIDialog
{
    [Header("Title")]
    public UILabel lblTitle;

    [Header("TargetInfo")]
    public MassTargetItem targetItem;
    public Color colFixMarchTime;
    public Color colMarchTime;
    public UILabel lblMarchTime;
    public UILabel lblTip;

    [Header("Time")]
    public MassTimeSelectItem itemTemplate;
    public GameObject[] anchorList;

    [Header("Button")]
    public UIButton btnQuit;
    public UIButton btnMass;
    public UILabel lblQuit;
    public UILabel lblMass;

    // 选择的集结时间
    private uint mSelectTime;
    // 本联盟的信息
    private AllianceBanner mAlliBanner;

    public System.Action hdlOnQuitClicked;
    public System.Action<uint> hdlOnMassClicked;

    public void Init()
    {
        Utils.SetActive(itemTemplate.gameObject, false);

        // 注册事件
        UIEventListener.Get(btnQuit.gameObject).onClick += OnBtnQuitClicked;
        UIEventListener.Get(btnMass.gameObject).onClick += OnBtnMassClicked;

        // 需要本地化的文字
        lblTitle.text = DI18n.T("mass.prepare_time.title");
        lblQuit.text = DI18n.T("button.cancel");
        lblMass.text = DI18n.T("button.start_mass");
    }

    public void SetData(MapCity info, List<uint> timeList, string tipStr = null)
    {
        targetItem.SetData(info);
        SetTimeItems(timeList);
        SetTip(tipStr);
    }

    public void SetData(MapBossPve info, List<uint> timeList, string tipStr = null)
    {
        targetItem.SetData(info);
        SetTimeItems(timeList);
        SetTip(tipStr);
    }

    public void SetData(MapAllianceTerritory info, List<uint> timeList, string tipStr = null)
    {
        targetItem.SetData(info);
        SetTimeItems(timeList);
        SetTip(tipStr);
    }

    public void SetData(MapSuperResource info, List<uint> timeList, string tipStr = null)
    {
        targetItem.SetData(info);
        SetTimeItems(timeList);
        SetTip(tipStr);
    }

    public void SetData(MapTileVO vo,List<uint> timeList, string tipStr = null)
    {
        targetItem.SetData(vo);
        SetTimeItems(timeList);
        SetTip(tipStr);
    }

    public void SetTime(string marchTime)
    {
        lblMarchTime.text = Utils.ToHtmlColor(colFixMarchTime) + DI18n.T("common.march_time") + Utils.ToHtmlColor(colMarchTime) + marchTime;
    }
    private void SetTimeItems(List<uint> timeList)
    {
        // The time list must have exactly one entry per anchor, because the item for timeList[i]
        // is parented under anchorList[i].
        Utils.Assert(timeList.Count == anchorList.Length, string.Empty);

        for (int i = 0; i < timeList.Count; i++)
        {
            MassTimeSelectItem item = CreateItem();
            Utils.AddChildAndReset(anchorList[i], item.gameObject);
            item.SetData(i, timeList[i]);
            // Selecting the first item runs its toggle change handler, which reports the time to
            // OnTimeSelect. This gives mSelectTime a value before the player clicks anything.
            if (i == 0)
            {
                item.SetSelect();
            }
        }
    }

    private void SetTip(string tip)
    {
        // A null or empty tip hides the label, and the text is written only while the label is
        // shown.
        lblTip.gameObject.SetActive(!string.IsNullOrEmpty(tip));
        if (lblTip.gameObject.activeSelf)
        {
            lblTip.text = tip;
        }
    }

    private MassTimeSelectItem CreateItem()
    {
        MassTimeSelectItem res = Instantiate(itemTemplate) as MassTimeSelectItem;
        // The click handler is attached before the item becomes active, so no selection can be
        // missed.
        res.hdlOnClicked = OnTimeSelect;
        res.Init();
        // All items share one toggle group, so picking one switches the others off.
        res.toggle.group = UiToggleGroupDef.getUiToggleGroup(UiToggleGroupType.MassTimeSelect);
        Utils.SetActive(res.gameObject, true);
        return res;
    }

    private void OnBtnQuitClicked(GameObject obj)
    {
        if (hdlOnQuitClicked != null) hdlOnQuitClicked();
    }

    private void OnBtnMassClicked(GameObject obj)
    {
        // This sends 0 when no item has ever been selected, because mSelectTime keeps its default.
        if (hdlOnMassClicked != null) hdlOnMassClicked(mSelectTime);
    }

    private void OnTimeSelect(uint time)
    {
        mSelectTime = time;
    }
}


public class MassTimeSelectItem : MonoBehaviour
{
    // 前景 后景 选中后色彩会变
    public UISprite sprBg;
    public UISprite sprHourglass;
    public UISprite sprSelect;    
    public UILabel lblTime;

    public UIToggle toggle;

    // 表示的时间
    private uint mTime = 0;

    public System.Action<uint> hdlOnClicked;

    public void Init()
    {
        EventDelegate.Add(toggle.onChange, OnToggleChanged);
    }

    public void SetData(int index, uint time)
    {
        mTime = time;
        lblTime.text = TimeFormatter.FormatH2M2S2Trim((int)mTime, -1);
        // The sprite follows the item's position: index 0 uses "icon_Hourglass1", index 1 uses
        // "icon_Hourglass2".
        sprHourglass.spriteName = "icon_Hourglass" + (index + 1);
    }

    public void SetSelect()
    {
        toggle.value = true;
    }

    private void OnToggleChanged()
    {
        ChangeColor(toggle.value);
        // Only the toggle that turns on reports its time. Toggles switched off by the group only
        // change colour.
        if (toggle.value && hdlOnClicked != null)
        {
            hdlOnClicked(mTime);
        }
    }

    private void ChangeColor(bool selected)
    {
        // Unselected parts are dimmed to mid grey (128/255, about 0.5 per channel).
        sprBg.color = selected ? Color.white : new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f);
        sprSelect.color = selected ? Color.white : new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f);
        sprHourglass.color = selected ? Color.white : new Color(128.0f / 255.0f, 128.0f / 255.0f, 128.0f / 255.0f);
        lblTime.color = selected ? Utils.ParseColorStr("F0C067") : Utils.ParseColorStr("C4B596");
    }
}

public class MassTimeSelectMediator : Mediator<MassTimeSelectDialog>
{
    private MassTargetType mTargetType;
    private TileData mTileData;

    private Coord mTargetCoord;
    private string mMarchTeamId;

    private MarchTeam playerTeam = null;

    public override void OnRegister()
    {
        base.OnRegister();

        View.Init();

        View.hdlOnMassClicked += OnMassClicked;
        View.hdlOnQuitClicked += OnQuitClicked;

    }

    public override void OnOpen(System.Object param)
    {
        base.OnOpen(param);
        // The param must be a Tupple of the target coordinate and the march team id. Anything else
        // leaves tp null and throws on Item1.
        Tupple<Coord, string> tp = param as Tupple<Coord, string>;
        mTargetCoord = tp.Item1;
        mMarchTeamId = tp.Item2;
        // Click-to-close stays disabled while this dialog is open. OnBeforeRemove turns it back
        // on.
        App.EventMgr.Post(EventId.EnableClickCloseAction, false);
        TileData data = App.ProxyMgr.MapProxy.GetTileData(mTargetCoord);
        MapTileVO vo = App.ProxyMgr.MapProxy.GetTile(mTargetCoord, null);
        // Stronghold, Capital and TownUnit tiles are classified from the tile VO alone, so they
        // may go on without tile data. Every other target needs TileData, or the dialog closes at
        // once.
        if (data == null && vo.type != MapTileType.Stronghold && vo.type != MapTileType.Capital && vo.type != MapTileType.TownUnit)
        {
            OnQuitClicked();
            return;
        }

        mTileData = data;
        mTargetType = MassUtils.GetMassTargetType(data,vo);

        // CityWar also takes the longer wait-time list, even though the variable name mentions
        // only boss and fortress.
        bool isBossOrFortress = mTargetType == MassTargetType.Boss
            || mTargetType == MassTargetType.Fortress
            || mTargetType == MassTargetType.CityWar;

        string defPara = isBossOrFortress ? "mass_wait_time_bossandfortress" : "mass_wait_time";

        // 等待时间列表
        List<uint> timeList = new List<uint>();
        // 等待时间 参数 格式ID1 | ID2 | .. | ID4
        string timeParam = GDSKit.parameter.GetInstance(defPara).parameter_value;
        String[] timeStrList = timeParam.Split('|');
        for (int i = 0; i < timeStrList.Length; ++i)
        {
            timeList.Add(uint.Parse(timeStrList[i]));
        }
        // Only Boss adds a tip. Fortress, Capital and CityWar are shown from the VO because their
        // TileData may be null. A None target throws.
        switch (mTargetType)
        {
            case MassTargetType.City:
                View.SetData(data.cityData, timeList);
                break;
            case MassTargetType.Boss:
                View.SetData(data.bossPveData, timeList, DI18n.T("dialog.mass.participant_insufficient"));
                break;
            case MassTargetType.Territory:
                View.SetData(data.allianceTerritoryData, timeList);
                break;
            case MassTargetType.SuperResource:
                View.SetData(data.superResourceData, timeList);
                break;
            case MassTargetType.Fortress:
                View.SetData(vo, timeList);
                break;
            case MassTargetType.Capital:
                View.SetData(vo, timeList);
                break;
            case MassTargetType.CityWar:
                View.SetData(vo, timeList);
                break;
            default:
                throw new System.NotImplementedException(mTargetType.ToString());
        }


        // The path runs from the player's own city to the target. The march time arrives later
        // through CalcPathDone.
        Coord leaderPos = App.ProxyMgr.CityProxy.city.Coord();
        App.ProxyMgr.MapProxy.StartCalcNewPath
               (
               leaderPos,
               mTargetCoord,
               this.CalcPathDone
               );

        // The march team menu raised here is lowered again in OnBeforeRemove.
        RaiseUpConsoleSquad();
    }

    public override void OnBeforeRemove()
    {
        App.EventMgr.Post(EventId.LowerMarchTeamNavMenu, null);

        App.EventMgr.Post(EventId.EnableClickCloseAction, true);
    }

    private void CalcPathDone(List<Coord> coords, long slowDownDistance, string key)
    {
        // The path result can arrive after the dialog has closed, so a missing View is ignored.
        if (View == null)
        {
            return;
        }

        MarchTeam teamVO = App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(mMarchTeamId);
        if (teamVO == null)
        {
            return;
        }

        // Boss targets use the boss sub type and all others use the tile sub type. The march type
        // is always ATTACK_MARCH.
        MarchSubType subType = mTargetType == MassTargetType.Boss ? MarchSubType.BOSS_MARCH : MarchSubType.TILE_MARCH;
        View.SetTime(App.ProxyMgr.MarchTeamProxy.GetMarchTime(coords.Count, slowDownDistance, teamVO, MarchType.ATTACK_MARCH, subType,
            (int)App.ProxyMgr.CityProxy.city.x,
            (int)App.ProxyMgr.CityProxy.city.y,
            mTargetCoord.x,
            mTargetCoord.y,
            Utils.IsMyCamp(mTargetCoord)));
    }

    private void OnQuitClicked()
    {
        View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);
    }

    private void OnMassClicked(uint time)
    {
        // The dialog closes before the request goes out. The toaster appears only from the
        // callback passed with the request.
        View.CloseSelf(GUIMgr.GUIDialogWaitOption.IfFailIgnore);

        // 发送消息
        Coord myPos = App.ProxyMgr.CityProxy.city.Coord();
        App.ProxyMgr.MarchProxy.RequestCreateMassMarch(
           myPos,
           mTargetCoord,
           mMarchTeamId,
           time,
            delegate ()
            {
                App.GUIMgr.ShowTextToaster(DI18n.T("toaster.mass_create"));
            });

    }

    private void RaiseUpConsoleSquad()
    {
        playerTeam = App.ProxyMgr.MarchTeamProxy.GetMarchTeamById(mMarchTeamId);

        var request = new ConsoleMenuMediator.RaiseMarchTeamNavMenuRequest();
        request.needShowTween = true;
        request.changeSortingOrder = false;
        request.getDefaultPositionHandler = () => 
            {
                // Returns -1 when no team is known.
                return playerTeam != null ? (int)playerTeam.position : -1;
            };

        // Calling an iterator method does not run its body. playerTeam is replaced with an
        // available team only when the menu iterates the handler.
        request.resumeHandler = ReturnToConsole();

        App.EventMgr.Post(EventId.RaiseMarchTeamNavMenu, request);
    }

    private IEnumerator ReturnToConsole()
    {
        playerTeam = App.ProxyMgr.MarchTeamProxy.GetAvailableTeam();
        yield break;
    }
}

/// <summary>
/// 部队相关 工具
/// </summary>
public static class MassUtils
{
    /// <summary>
    /// 是否 是自己的部队
    /// </summary>
    /// <param name="currentMarchInfo"></param>
    /// <returns></returns>
    public static bool IsMyMarch(MarchInfo currentMarchInfo)
    {
        return currentMarchInfo.playerInfo.rpPlayerInfo.playerId == App.ProxyMgr.PlayerProxy.playerId;
    }

    public static bool MemberIsMe(MassMarchMember massMember)
    {
        return massMember.playerInfo.rpPlayerInfo.playerId == App.ProxyMgr.PlayerProxy.playerId;
    }

    public static bool IsMarchMember(MarchInfo currentMarchInfo)
    {
        // A null march, or one without mass info, is never a membership.
        if (currentMarchInfo == null || currentMarchInfo.massMarchInfo == null)
        {
            return false;
        }

        var memberList = currentMarchInfo.massMarchInfo.memberList;
        for (int i = 0; i < memberList.Count; ++i)
        {
            var memberInfo = memberList[i];
            if (memberInfo.playerInfo.rpPlayerInfo.playerId == App.ProxyMgr.PlayerProxy.playerId)
                return true;
        }
        return false;            
    }
    /// <summary>
    /// 是否 是敌方部队
    /// </summary>
    /// <param name="marchInfo"></param>
    /// <returns></returns>
    public static bool IsOpponentMarch(MarchInfo marchInfo)
    {
        // Any march from a different alliance counts as an opponent.
        return marchInfo.playerInfo.rpPlayerInfo.allianceId != App.ProxyMgr.PlayerProxy.player.allianceId;
    }

    /// <summary>
    /// 是否是攻击我（敌方）的部队
    /// </summary>
    /// <param name="marchInfo"></param>
    /// <returns></returns>
    public static bool IsOpponentMarchToMe(MarchInfo marchInfo)
    {
        // Only City attacks aimed at this player count as attacks on me. Every other target type
        // returns false.
        var type = MassUtils.GetMassTargetType(marchInfo);
        switch (type)
        {
            case MassTargetType.Boss:
                return false;
            case MassTargetType.City:
                return marchInfo.pvpTargetInfo.rpPlayerInfo.playerId == App.ProxyMgr.PlayerProxy.playerId;
            case MassTargetType.Territory:
            case MassTargetType.SuperResource:
            case MassTargetType.Fortress:
                return false;
        }
        return false;
    }

    /// <summary>
    /// 获取当前攻击部队信息里 自己占领队的信息
    /// </summary>
    /// <param name="currentMarchInfo"></param>
    /// <returns></returns>
    public static MassMarchMember GetMyMemberMarchInfo(MarchInfo currentMarchInfo)
    {
        // massMarchInfo must be non-null here. The result is null when the player is not in the
        // member list.
        var memberList = currentMarchInfo.massMarchInfo.memberList;
        for (int i = 0; i < memberList.Count; ++i)
        {
            var memberInfo = memberList[i];
            if (memberInfo.playerInfo.rpPlayerInfo.playerId == App.ProxyMgr.PlayerProxy.playerId)
                return memberInfo;
        }
        return null;
    }


    public static ulong GetMarchRemainingTime(JobParams jobParams)
    {
        // Both values are unsigned, so the check prevents wraparound. A past end time gives 0.
        if (jobParams.endAt >= App.ProxyMgr.ApplicationProxy.CurrentServerTime)
        {
            return (jobParams.endAt - App.ProxyMgr.ApplicationProxy.CurrentServerTime);
        }
        else
        {
            return 0;
        }

    }

    public static int GetMassLimit(uint massLevel)
    {
        // Levels above 0 read the squad limit from that level's mass-centre row. Level 0 falls
        // back to 2 without a lookup.
        if (massLevel > 0)
        {
            GDSKit.building_mass_center gds_building_mass_center = GDSKit.building_mass_center.GetInstance((int)massLevel);
            return gds_building_mass_center.mass_squad_quantity;
        }
        else
        {
            return 2;
        }
    }

    public static MassStatus GetMassStatus(MarchInfo currentMarchInfo)
    {
        // Roles are tested in order: leader, member, target player, other alliance, then onlooker.
        // The first matching role decides, even if its status is not listed.
        if (IsMyMarch(currentMarchInfo))
        {
            if (currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_WAIT_MASS)
            {
                return MassStatus.Attacker_Wait;
            }
            else if (currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_MARCHING)
            {
                return MassStatus.Attacker_March;
            }
            else if (currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_BATTLE
                || currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_WAITING
                || currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_ENCAMP)
            {
                return MassStatus.Attacker_Battle;
            }
        }
        else if (IsMarchMember(currentMarchInfo))
        {
            // This result is non-null, because IsMarchMember has just found the player.
            MassMarchMember massMemberInfo = GetMyMemberMarchInfo(currentMarchInfo);

            // The member's own JOIN_MASS status comes before the mass status, and means this
            // member is still on the way to join.
            if (massMemberInfo.marchStatus == MarchStatus.MARCH_STATUS_JOIN_MASS)
            {
                return MassStatus.Member_March;
            }
            if (currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_WAIT_MASS)
            {
                return MassStatus.Member_Wait;
            }
            else if(currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_MARCHING)
            {
                return MassStatus.Member_MassMarch;
            }
            else if (currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_BATTLE
                || currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_WAITING
                || currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_ENCAMP)
            {
                return MassStatus.Member_Battle;
            }
        }
        else if (IsOpponentMarchToMe(currentMarchInfo))
        {
            if (currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_WAIT_MASS)
            {
                return MassStatus.Defender_Wait;
            }
            else if (currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_MARCHING)
            {
                return MassStatus.Defender_March;
            }
            else if (currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_BATTLE
                || currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_WAITING
                || currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_ENCAMP)
            {
                return MassStatus.Defender_Battle;
            }
        }
        else if (IsOpponentMarch(currentMarchInfo))
        {
            if (currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_WAIT_MASS)
            {
                return MassStatus.Helper_Wait;
            }
            else if (currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_MARCHING)
            {
                return MassStatus.Helper_March;
            }
            else if (currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_BATTLE
                || currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_WAITING
                || currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_ENCAMP)
            {
                return MassStatus.Helper_Battle;
            }
        }
        else
        {
            if (currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_WAIT_MASS)
            {
                return MassStatus.Audience_CanJoin;
            }
            else if (currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_MARCHING)
            {
                return MassStatus.Audience_March;
            }
            else if (currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_BATTLE
                || currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_WAITING
                || currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_ENCAMP)
            {
                return MassStatus.Audience_Battle;
            }
        }

        // Reached only when the role branch did not return, for example for RECALL_MASS.
        if (currentMarchInfo.marchStatus == MarchStatus.MARCH_STATUS_RECALL_MASS)
        {
            return MassStatus.Recall;
        }

        return MassStatus.None;
    }


    // 是进攻还是防守
    public static MassMarchType GetMassType(MarchInfo marchInfo)
    {
        // A march from the player's own alliance is an attack, and any other is a defense.
        if (marchInfo.playerInfo.rpPlayerInfo.allianceId == App.ProxyMgr.PlayerProxy.player.allianceId)
        {
            return MassMarchType.MASS_MARCH_TYPE_ATTACK;
        }
        return MassMarchType.MASS_MARCH_TYPE_DEFENSE;
    }

    /// <summary>
    /// 集合目标的类型
    /// </summary>
    /// <returns>The mass target type.</returns>
    /// <param name="tileData">Tile data.</param>
    public static MassTargetType GetMassTargetType(TileData tileData,MapTileVO vo = null)
    {
        // These VO types are checked first, so they win over any tile data. After that, the first
        // non-null sub-data decides the type.
        if (vo != null)
        {
            if (vo.type == MapTileType.Stronghold)
            {
                return MassTargetType.Fortress;
            }
            if(vo.type == MapTileType.Capital)
            {
                return MassTargetType.Capital;
            }

            if (vo.type == MapTileType.TownUnit)
            {
                return MassTargetType.CityWar;
            }
        }
        if (tileData == null)
        {
            return MassTargetType.None;
        }
        if (tileData.cityData != null)
        {
            return MassTargetType.City;
        }

        if (tileData.bossPveData != null)
        {
            return MassTargetType.Boss;
        }

        if (tileData.allianceTerritoryData != null)
        {
            return MassTargetType.Territory;
        }

        if (tileData.superResourceData != null)
        {
            return MassTargetType.SuperResource;
        }

        if (tileData.cityWarBuilding != null)
        {
            return MassTargetType.CityWar;
        }

        return MassTargetType.None;
    }

	//目标的类型
    public static MassTargetType GetMassTargetType(MarchInfo marchInfo)
    {
        if (marchInfo == null)
        {
            return MassTargetType.None;
        }
        // Any march type not listed maps to None.
        switch (marchInfo.marchType)
        {
            case MarchType.ATTACK_MARCH:
                return MassTargetType.City;
            case MarchType.PVE_BOSS:
                return MassTargetType.Boss;
            case MarchType.ALLIANCE_TERRITORY_MARCH:
                return MassTargetType.Territory;
            case MarchType.MINING_MARCH:
                return MassTargetType.SuperResource;
            case MarchType.FRONTIER_FORTRESS_MARCH:
                return MassTargetType.Fortress;
            case MarchType.CITY_WAR_MARCH:
                return MassTargetType.CityWar;
            case MarchType.CAPITAL_MARCH:
                return MassTargetType.Capital;
        }
        return MassTargetType.None;
    }

    public static void MoveToCastle(proto_structs.Coord dist, string marchId, bool isAttacker = true)
    {
        // The focus step always runs after the map reaches LOD0 on the coordinate, whether the map
        // scene has to be entered, zoomed, or only moved.
        System.Action lodChgComplete = () =>
        {
            App.TaskMgr.Exec(MoveToCastleCompleteCor(dist, marchId, isAttacker));
        };

        Coord curPos = new Coord((int)dist.x, (int)dist.y);
        if (!App.SceneMgr.IsInMapScene)
        {
            SceneMap.EnterArg enterArg = new SceneMap.EnterArg();
            enterArg.action = SceneMap.EnterArg.Action.FocusOnTile;
            enterArg.coord = curPos;
            GameUtils.SwitchToMapScene(enterArg, null, lodChgComplete, null, null);
        }
        else if (MapView.Current.State != MapView.ZoomLevel.LOD0)
        {
            MapView.Current.SwithToLod0ByCoord(curPos, lodChgComplete);
        }
        else
        {
            MapView.Current.MoveTo(curPos);
            lodChgComplete();
        }
    }

    private static IEnumerator MoveToCastleCompleteCor(proto_structs.Coord dist,string marchId, bool isAttacker)
    {
        Coord leaderCoord = new Coord((int)dist.x, (int)dist.y);
        MapTileVO vo = App.ProxyMgr.MapProxy.GetTile(leaderCoord, null);
        // A stronghold opens the fortress battle dialog instead, and closes the mass list first.
        if(vo.type == MapTileType.Stronghold)
        {
            string fortressID = vo.GetStrongholdGDS().tile_id;

            App.GUIMgr.CloseDialog(GUIDialogId.MassList,null,GUIMgr.GUIDialogWaitOption.IfFailIgnore);
            App.GUIMgr.OpenDialog(GUIDialogId.FortressBattleDialog, fortressID);
            yield break;
        }
        TileData tileData = null;
        // Polls once per frame until the map proxy holds tile data for the coordinate.
        while (tileData == null)
        {
            tileData = App.ProxyMgr.MapProxy.GetTileData(leaderCoord);
            yield return null;
        }
        MapView.Current.SetFocusMarch(null, false);
        if (tileData == null || tileData.cityData != null)
        {
            // The march id is passed only for the attacker.
            App.GUIMgr.MainChrome.OpenCityInfoView(new System.Object[] { GUIViewId.MapCityInfoView, leaderCoord, tileData == null ? null : tileData.cityData, isAttacker ? marchId : null });
        }
        else if (tileData != null && tileData.allianceTerritoryData != null)
        {
            App.GUIMgr.MainChrome.OpenCityInfoView(new System.Object[] { GUIViewId.MapTerritoryView, leaderCoord, tileData.allianceTerritoryData, isAttacker ? marchId : null });
        }
        yield break;
    }
}
