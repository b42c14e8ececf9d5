/*
 * Renders one battle-report mail. SetData parses the mail's report content into a BattleReport,
 * then refreshes the header (location text, time, clickable coordinate), the round list with the
 * flag-placing result, the spoils grid, and the detail button label, in that order. Init must run
 * before the first SetData. It wires the replay callback into the round list and installs the
 * pooled grid handlers that RefreshItem's ReloadData depends on. The spoils grid reads the shared
 * itemList field, and returned cells wait in itemPool. Button handlers switch between the round
 * list and the mass list, toggle detail mode for single-round reports, raise replay with a round
 * index, and build the share info handed to the owner's callback.
 */
using System;
using System.Collections.Generic;
using proto_structs;
using UnityEngine;
using GDSKit;

public class BattleReportView : GUIView
{
    public UILabel lblHeaderSubject;
    public UILabel lblFixBattleAt;
    public UILabel lblBattleAt;
    public UILabel lblHeaderBattleTime;
    public GameObject headerBattleCoordAnchor;

    public Color colCoord;
    /// <summary>
    /// Prefab for coordinate widgets, set through SetCoordModel. It is instantiated once for the
    /// header and passed on to both list views; while it is null no header coordinate is built.
    /// </summary>
    private GameObject _battleCoordModel;

    /// <summary>
    /// Created on the first RefreshHeader that has a model, then reused and re-pointed by every
    /// later SetData.
    /// </summary>
    private BattleReportCoord _headerBattleCoord;

    public UIButton btnReplay;
    public UILabel lblBtnReplay;
    public UILabel lblHijackTitle;
    public UIButton btnDetail;
    public UILabel lbBtnDetail;
    public Color gainResourceColor;
    public Color lostResourceColor;

    public BattleReportListView reportList;

    public UIGrid itemGrid;
    public GridView itemGridView;
    public GUIAnchor itemGridAnchor;
    /// <summary>
    /// RefreshItem picks shortItemGridHeight when the stronghold-loss row is visible and this
    /// height otherwise, so the grid gives up room to that row.
    /// </summary>
    public float normalItemGridHeight;
    public float shortItemGridHeight;
    public GameObject strongHoldLostGroup;
    public UILabel lbFixStrongHoldLost;
    public UILabel lbStrongHoldLost;
    public UILabel lblFlagResult;
    public DropItem itemTemplate;
    public GameObject rewardItemTemplete;

    public UIButton btnSwitch;
    public BattleReportMassListView  massList;
    public UILabel lbTerritoryBattleRlst;

    public GameObject btnShare;

    /// <summary>
    /// Data source of the spoils grid. It is cleared and rebuilt in RefreshItem and read live by
    /// the handlers set in InitItemGridView.
    /// </summary>
    private List<DropItemVO> itemList = new List<DropItemVO>();
    /// <summary>
    /// Cells the grid hands back are deactivated and queued here; getItemHandler reuses them before
    /// instantiating new ones.
    /// </summary>
    private Queue<GameObject> itemPool = new Queue<GameObject>();

    private MailVo _mailVO;
    private BattleReport _battleReport;

    private bool isMass = false;
    /// <summary>
    /// True while the mass list replaces the round list. RefreshItem resets it to false, so each
    /// new report opens on the round view.
    /// </summary>
    private bool showMass = false;

    // 查看战报详情
    bool showDetail = false;

    /// <summary>
    /// Receives a round index: 0 from the replay button, other indices from the round list's own
    /// replay buttons.
    /// </summary>
    public Action<int> hdlBtnReplayClicked;
    public Action<ChatShareInfo> hdlBtnShareClicked;

    public BattleReportView()
    {
    }

    /// <summary>
    /// Affects only later calls: the header coordinate is built on the next RefreshHeader, and the
    /// list views get the model on the next SetData.
    /// </summary>
    public void SetCoordModel(GameObject model)
    {
        _battleCoordModel = model;
    }

    /// <summary>
    /// Fills the labels whose text does not depend on the report.
    /// </summary>
    private void ReplaceKey()
    {
        lblBtnReplay.text = DI18n.T("button.replay");
        lblHijackTitle.text = DI18n.T("report.spoils") + ":";
        lbFixStrongHoldLost.text = DI18n.T("report.troop_pond_loss");
    }

    /// <summary>
    /// The replay handler is assigned before reportList.Init runs, and the grid handlers must exist
    /// before RefreshItem reloads the grid.
    /// </summary>
    public void Init()
    {
        ReplaceKey();
        reportList.hdlOnReplayBtnClicked = OnReplayClicked;
        reportList.Init();
        InitItemGridView();
    }

    /// <summary>
    /// When isSharedReport is true, the share button is hidden. Each call replaces all report
    /// state, so the view can be reused for another mail.
    /// </summary>
    public void SetData(MailVo mailVO, bool isSharedReport = false)
    {
        _mailVO = mailVO;
        _battleReport = new BattleReport(_mailVO.ReportContent);
        // Reset before RefreshBtn so a new report always opens in normal mode with the detail
        // label.
        showDetail = false;
        RefreshHeader(isSharedReport);
        RefreshBattleResult();
        RefreshItem();
        RefreshBtn();

        // While the stored flag key is absent, each final-turn round in which the local player is
        // on the winning side sets the key and asks GUIMgr whether to pop the comment prompt. Once
        // the key exists, later reports skip this scan.
        if (!PlayerPrefs.HasKey("HasLookedFirstPHAS_LOOKED_FIRST_PVP"))
        {
            var roundList = _mailVO.ReportContent.battleReportContent.battleList;
            if (roundList != null && roundList.Count > 0)
            {
                var playerId = App.ProxyMgr.PlayerProxy.player.id;
                for (int i = 0; i < roundList.Count; i++)
                {
                    var round = roundList[i];
                    // Only rounds flagged as the last turn are considered.
                    if (!round.lastTurn)
                        continue;
                    // Private-raid rounds never count toward this check.
                    if (round.type == BattleType.BATTLE_TYPE_PRIVATE_RAID || round.type == BattleType.BATTLE_TYPE_PRIVATE_RAID)
                        continue;
                    // Faction 0 is matched against the attacker's player id and faction 1 against
                    // the defender's, so either side's win qualifies.
                    if ((round.result.winner_faction_id == 0 && round.attacker.player_id == playerId)
                        || (round.result.winner_faction_id == 1 && round.defender.player_id == playerId))
                    {
                        PlayerPrefs.SetInt("HasLookedFirstPHAS_LOOKED_FIRST_PVP", 1);
                        App.GUIMgr.IsShouldPopComment();
                    }
                }
            }
        }


    }

    private void RefreshBtn()
    {
        // OnBtnDetailClick uses the same expression: the common.common key while detail is shown,
        // the detail key otherwise.
        lbBtnDetail.text = showDetail ? DI18n.T("common.common") : DI18n.T("button.detail");
    }

    private void RefreshHeader(bool isSharedReport)
    {
        // A report opened from a share cannot be shared again from here.
        Utils.SetActive(btnShare, !isSharedReport);

        lblHeaderSubject.text = _mailVO.subjectTrans.Text;
        // Hidden by default. Only the territory branch, the city-war branch with endurance, and
        // the no-round fallback turn it back on.
        lbTerritoryBattleRlst.gameObject.SetActive(false);

        // The header always describes the first round.
        int idx = 0;
        Coord battleCoord;
        // The location is the first round's x/y. When there are no rounds, the defender
        // coordinates stored on the content are used instead.
        if (_mailVO.ReportContent.battleReportContent.battleList.Count > 0)
        {
            battleCoord = new Coord((int)_mailVO.ReportContent.battleReportContent.battleList[idx].x, (int)_mailVO.ReportContent.battleReportContent.battleList[idx].y);
        }
        else
        {
            battleCoord = new Coord((int)_mailVO.ReportContent.battleReportContent.defender_x, (int)_mailVO.ReportContent.battleReportContent.defender_y);
        }

        // Reset on every call, so the boss-summon override below does not carry over to the next
        // report.
        lblFixBattleAt.text = DI18n.T("report.battle_at") + ":";

        // The location text is chosen by the first round's type. The default case, and a
        // super-resource tile with no config, leave lblBattleAt with whatever text it already had.
        if (_mailVO.ReportContent.battleReportContent.battleList.Count > 0)
        {
            switch (_mailVO.ReportContent.battleReportContent.battleList[idx].type)
            {
                case BattleType.BATTLE_TYPE_CITY:
                case BattleType.BATTLE_TYPE_CITY_MASS:
                    lblBattleAt.text = _mailVO.ReportContent.battleReportContent.battleList[idx].defender_name + DI18n.T("common.player_castle");
                    break;
                case BattleType.BATTLE_TYPE_PRIVATE_RAID:
                    lblBattleAt.text = App.ProxyMgr.MapProxy.GetPVEPointName(battleCoord);
                    break;
                case BattleType.BATTLE_TYPE_WILD:
                    // 根据坐标拿到该点的等级
                    MapTileVO mapInfo = App.ProxyMgr.MapProxy.GetTile(battleCoord);
                    // Super-resource tiles take their name from the super_resource_tile config,
                    // keyed by the tile's pveLevel and camp1. Other tiles use the resource type
                    // and level recorded in the round's location, not the live map.
                    if (mapInfo != null && mapInfo.type == MapTileType.SuperResource)
                    {
                        GDSKit.super_resource_tile srTile = GDSKit.super_resource_tile.GetInstance(mapInfo.pveLevel, mapInfo.camp1);
                        if (srTile != null)
                        {
                            lblBattleAt.text = DI18n.T("super_resource_tile." + srTile.super_resource_tile_name + ".name");
                        }
                    }
                    else
                    {
                        lblBattleAt.text = DI18n.T(MapProxy.GetMapResourceNameKey(_mailVO.ReportContent.battleReportContent.battleList[idx].location.resourceType, _mailVO.ReportContent.battleReportContent.battleList[idx].location.resourceLevel));
                    }
                    break;
                case BattleType.BATTLE_TYPE_FRONTIER_FORTRESS:
                {
                    var tileInfo = App.ProxyMgr.MapProxy.GetTile(battleCoord);
                    // Asserts that the live tile at the coordinate is a Stronghold before reading
                    // its stronghold config for the name.
                    Utils.Assert(tileInfo.type == MapTileType.Stronghold, $"error coord x : {battleCoord.x} , y : {battleCoord.y}");
                    var strongholdInfo = tileInfo.GetStrongholdGDS();
                    lblBattleAt.text = DI18n.T("border_fortress." + strongholdInfo.tile_id + ".name");
                }
                    break;
                case BattleType.BATTLE_TYPE_CAPITAL_WAR:
                    var capitalTile = App.ProxyMgr.MapProxy.GetTile(battleCoord);
                    // A Center capital shows the capital's name. Any other capital tile shows the
                    // fortress name looked up by its fortress id.
                    if (capitalTile.GetCapitalType() == CapitalType.Center)
                    {
                        lblBattleAt.text = App.ProxyMgr.CapitalWarProxy.GetCapitalName();
                    }
                    else
                    {
                        lblBattleAt.text = App.ProxyMgr.CapitalWarProxy.GetFortressName(capitalTile.GetCapitalFortressId());
                    }
                    break;
                case BattleType.BATTLE_TYPE_BOSS_SUMMON:
                    // Replaces the fixed "battle at" prefix with the alliance boss fight title and
                    // leaves the location part empty.
                    lblFixBattleAt.text = DI18n.T("dialog.alliance_boss_fight");
                    lblBattleAt.text = string.Empty;
                    break;
                case BattleType.BATTLE_TYPE_TREASURE:
                    // The treasure id comes from the report content rather than the round. With no
                    // matching config, the location stays empty.
                    int treasureTID = _mailVO.ReportContent.battleReportContent.tid;
                    var gdsTel = treasure.HasInstance(treasureTID) ? treasure.GetInstance(treasureTID) : null;
                    if (gdsTel != null)
                    { lblBattleAt.text = DI18n.T($"treasure.{gdsTel.treasure_id}.name"); }
                    else
                    { lblBattleAt.text = string.Empty; }
                    break;
                case BattleType.BATTLE_TYPE_ALLIANCE_TERRITORY:
                    lbTerritoryBattleRlst.gameObject.SetActive(true);
                    string allianceTag = _mailVO.ReportContent.battleReportContent.battleList[idx].defenderAllianceTag;
                    // Example: tag "ABC" gives "[ABC]" followed by the building name for the
                    // territory type. The result label shows the damage dealt (beat_hp) and the
                    // remaining endurance (remain_hp).
                    lblBattleAt.text = "[" + allianceTag + "]" + AllianceTerritoryProxy.GetAllianceBuildingName(_mailVO.ReportContent.battleReportContent.territoryType);
                    Dictionary<string, object> data1 = new Dictionary<string, object>
            {
                {"beat_hp",_mailVO.ReportContent.battleReportContent.attackEndurance.ToString()},
                {"remain_hp",_mailVO.ReportContent.battleReportContent.currEndurance.ToString()}
            };
                    lbTerritoryBattleRlst.text = DI18n.T("report.attack_endure.tip", data1);
                    break;
                case BattleType.BATTLE_TYPE_PVE_BOSS:
                    // Reads the parsed round list in _battleReport, not the raw battle list, for
                    // the boss's PVE name.
                    lblBattleAt.text = _battleReport.roundList[idx].defender.pveName;
                    break;
                case BattleType.BATTLE_TYPE_CHALLENGE_MISSION:
                    lblBattleAt.text = _mailVO.ReportContent.battleReportContent.battleList[idx].defender_name + DI18n.T("common.player_castle");
                    break;
                case BattleType.BATTLE_TYPE_CITY_WAR:
                    lblBattleAt.text = DI18n.T("city_war.name." + _mailVO.ReportContent.battleReportContent.cId);

                    // The wall-HP line appears only when either endurance value is positive. A
                    // non-positive remaining value shows as "0"; for example, currEndurance -5 and
                    // attackEndurance 20 give beat_hp "20" and remain_hp "0".
                    if (_mailVO.ReportContent.battleReportContent.currEndurance > 0 || _mailVO.ReportContent.battleReportContent.attackEndurance > 0)
                    {
                        lbTerritoryBattleRlst.gameObject.SetActive(true);
                        Dictionary<string, object> data2 = new Dictionary<string, object>
                        {
                            { "beat_hp", _mailVO.ReportContent.battleReportContent.attackEndurance.ToString() },
                            { "remain_hp",_mailVO.ReportContent.battleReportContent.currEndurance > 0 ? _mailVO.ReportContent.battleReportContent.currEndurance.ToString() : "0"}
                        };
                        lbTerritoryBattleRlst.text = DI18n.T("report.city_war.wall_hp", data2);
                    }
                    else
                    {
                        lbTerritoryBattleRlst.gameObject.SetActive(false);
                    }
                    break;
                default:
                    break;
            }
        }
        else if (_mailVO.ReportContent.battleReportContent.cId != 0)
        {
            lblBattleAt.text = DI18n.T("city_war.name." + _mailVO.ReportContent.battleReportContent.cId);
        }
        else
        {
            // With no rounds and no city id, the report is treated as a territory attack. A null
            // tag adds no brackets, so only the building name shows.
            lbTerritoryBattleRlst.gameObject.SetActive(true);
            string dAllianceTag = _mailVO.ReportContent.battleReportContent.territoryAllianceTag;
            string allianceTagWithBrackets = dAllianceTag == null ? string.Empty : "[" + dAllianceTag + "]";
            lblBattleAt.text = allianceTagWithBrackets + AllianceTerritoryProxy.GetAllianceBuildingName(_mailVO.ReportContent.battleReportContent.territoryType);
            Dictionary<string, object> data = new Dictionary<string, object>
            {
                {"beat_hp",_mailVO.ReportContent.battleReportContent.attackEndurance.ToString()},
                {"remain_hp",_mailVO.ReportContent.battleReportContent.currEndurance.ToString()}
            };
            lbTerritoryBattleRlst.text = DI18n.T("report.attack_endure.tip", data);
        }

        // A battleTime of 0 falls back to the mail's creation time.
        if (_battleReport.battleTime != 0)
        {
            lblHeaderBattleTime.text = TimeFormatter.TimeStampToUTC(_battleReport.battleTime);
        }
        else
        {
            lblHeaderBattleTime.text = TimeFormatter.TimeStampToUTC(_mailVO.createdAt);
        }


        // The widget is built only once: the anchor's old children are destroyed, the clone is
        // attached and reset, and its GUIAnchor is marked dirty so it lays itself out.
        if (_battleCoordModel != null && _headerBattleCoord == null)
        {
            var obj = GameObject.Instantiate<GameObject>(_battleCoordModel);
            _headerBattleCoord = obj.GetComponent<BattleReportCoord>();
            obj.SetActive(true);
            Utils.DestroyAllChildren(headerBattleCoordAnchor);
            Utils.AddChildAndReset(headerBattleCoordAnchor, obj);
            obj.GetComponent<GUIAnchor>().SetDirty();
            _headerBattleCoord = obj.GetComponent<BattleReportCoord>();
            // On click: if the console menu is not folded, its expand handler is called; then all
            // dialogs close, the main chrome is restored, and the map moves to the clicked
            // coordinate.
            _headerBattleCoord.onClickHandler = delegate(Coord c)
            {
                if(!App.GUIMgr.MainChrome.consoleMenu.Folded)
                {
                    App.GUIMgr.MainChrome.consoleMenu.OnExpandClick();
                }
                App.GUIMgr.CloseAllDialogs();
                App.GUIMgr.MainChrome.ResumeFromHide();
                App.ProxyMgr.MapProxy.MoveTo(c);
            };
        }

        if (_headerBattleCoord != null)
        {
            // Runs on every refresh so a reused widget shows the new report's coordinate in
            // colCoord.
            _headerBattleCoord.SetData(battleCoord, colCoord);
        }
    }

    private void RefreshBattleResult()
    {
        // Each new report starts on the round view with the mass list hidden.
        massList.gameObject.SetActive(false);
        reportList.gameObject.SetActive(true);

        var isExistAttackMassList = (_battleReport.attackMassList != null && _battleReport.attackMassList.Count > 0);
        var isExistDefendMassList = (_battleReport.defendMassList != null && _battleReport.defendMassList.Count > 0);

        // The two flags tell the round list whether attack-side or defend-side mass data exist.
        reportList.SetData(_battleReport.roundList, isExistAttackMassList, isExistDefendMassList, _battleCoordModel);

        // Replay and detail act on round 0, so both buttons appear only when there is exactly one
        // round.
        Utils.SetActive(btnReplay.gameObject, _battleReport.roundList.Count == 1);
        Utils.SetActive(btnDetail.gameObject, _battleReport.roundList.Count == 1);

        //展示占领失败
        Dictionary<string, object> dict = new Dictionary<string, object>();
        // The failure text is filled with the configured flagplacing_deltalevel value. It is shown
        // only when the report is not a hijack and the flag status is
        // PLACED_FLAG_DELTA_LEVEL_FAILED.
        dict.Add("level_diff", parameter.GetInstance("flagplacing_deltalevel").parameter_value);
        lblFlagResult.text = DI18n.T("report.flagplacing_fail", dict);
        lblFlagResult.gameObject.SetActive(!_battleReport.isHijacked && _battleReport.placedFlagStatus == PlacedFlagStatus.PLACED_FLAG_DELTA_LEVEL_FAILED);
    }
    private void UpdateFeatsInfo(List<DropItemVO> itemList)
    {
        // Adds a glory entry only for positive feats; zero adds nothing.
        if (_battleReport.myFeats > 0)
        {
            itemList.Add(DropItemVO.CreatDropItemVO(ItemType.ITEM_GLORY, string.Empty, (int)_battleReport.myFeats, DropItemVO.DropStyle.CountBelowIcon, true, false));
        }
    }

    /// <summary>
    /// Rebuilds the spoils grid. It chooses the grid height and the stronghold-loss row first,
    /// forces the anchor to re-lay out, fills itemList, then reloads the grid and resets the mass
    /// switch.
    /// </summary>
    private void RefreshItem()
    {
        itemList.Clear();

        bool isShowStrongHoldLostInfo = false;
        // The loss row needs a stronghold territory type. That comes either from a first round of
        // alliance-territory type, or, when there are no rounds, from a report with no city id.
        if (_mailVO.ReportContent.battleReportContent.battleList.Count > 0)
        {
            var type = _mailVO.ReportContent.battleReportContent.battleList[0].type;
            if (type == BattleType.BATTLE_TYPE_ALLIANCE_TERRITORY && App.ProxyMgr.AllianceTerritoryProxy.IsStrongHoldType(_mailVO.ReportContent.battleReportContent.territoryType))
            {
                isShowStrongHoldLostInfo = true;
            }
        }
        else if (_mailVO.ReportContent.battleReportContent.cId == 0 &&  App.ProxyMgr.AllianceTerritoryProxy.IsStrongHoldType(_mailVO.ReportContent.battleReportContent.territoryType))
        {
            isShowStrongHoldLostInfo = true;
        }

        int situationNum = _mailVO.ReportContent.battleReportContent.battleList.Count;
        // The loss row appears only when the last round carries destroyedUnits.
        // SetStrongHoldLostInfo relies on this check for a non-empty battle list.
        bool isDefenderLoss = situationNum > 0 && _mailVO.ReportContent.battleReportContent.battleList[situationNum - 1].destroyedUnits != null;

        if (isShowStrongHoldLostInfo && isDefenderLoss)
        {
            itemGridAnchor.Height = shortItemGridHeight;
            Utils.SetActive(strongHoldLostGroup, true);
            SetStrongHoldLostInfo();
        }
        else
        {
            itemGridAnchor.Height = normalItemGridHeight;
            Utils.SetActive(strongHoldLostGroup, false);
        }

        // Pushes the new height through the anchor immediately, so the grid is laid out at its
        // final size before it reloads.
        itemGridAnchor.SetDirty();
        itemGridAnchor.ForceUpdateLayouts();
        itemGridAnchor.UpdateToAnchor();
        
        // 重新激活以刷新网格排列
        {
            var obj = itemGridView.gameObject;
            Utils.SetActive(obj, false);
            Utils.SetActive(obj, true);
        }
        if (_battleReport.hijackInfo != null)
        {
            // 被掠夺时数量取负
            var operatorInverter = _battleReport.isHijacked ? -1 : 1;
            // Feats are added first, so glory appears before silver, wood, food, experience and
            // then the item list.
            UpdateFeatsInfo(itemList);
            if (_battleReport.hijackInfo.silver != 0)
            {
                // Example: with isHijacked true and silver 500, the entry shows -500.
                itemList.Add(DropItemVO.CreatDropItemVO(ItemType.ITEM_SILVER, string.Empty, (int)_battleReport.hijackInfo.silver * operatorInverter, DropItemVO.DropStyle.CountBelowIcon, true, false));
            }

            if (_battleReport.hijackInfo.wood != 0)
            {
                itemList.Add(DropItemVO.CreatDropItemVO(ItemType.ITEM_WOOD, string.Empty, (int)_battleReport.hijackInfo.wood * operatorInverter, DropItemVO.DropStyle.CountBelowIcon, true, false));
            }

            if (_battleReport.hijackInfo.food != 0)
            {
                itemList.Add(DropItemVO.CreatDropItemVO(ItemType.ITEM_FOOD, string.Empty, (int)_battleReport.hijackInfo.food * operatorInverter, DropItemVO.DropStyle.CountBelowIcon, true, false));
            }

            if (_battleReport.hijackInfo.exp != 0)
            {
                // Experience keeps its sign even when the report is a hijack.
                itemList.Add(DropItemVO.CreatDropItemVO(ItemType.ITEM_GENERAL_EXP, string.Empty, (int)_battleReport.hijackInfo.exp, DropItemVO.DropStyle.CountBelowIcon, true, false));
            }

            for (int i = 0; i < _battleReport.hijackInfo.itemList.Count; i++)
            {
                var item = _battleReport.hijackInfo.itemList[i];
                var vo = DropItemVO.CreatDropItemVO(item, DropItemVO.DropStyle.CountBelowIcon, true, false);
                // Item counts are flipped after the VO is built, so a hijacked item of 3 shows as
                // -3.
                vo.count = vo.count * operatorInverter;
                itemList.Add(vo);
            }
        }
        else
        {
            UpdateFeatsInfo(itemList);
        }

        int createCount = itemList.Count - itemGrid.transform.childCount;
        // ReloadData calls back into the handlers from InitItemGridView, which read itemList for
        // the count and the cell data.
        itemGridView.ReloadData();
        itemGridView.ResetPosition();

        showMass = false;
        // The switch button shows when either mass list has entries, and its label is reset to the
        // mass-info text.
        bool isExistMassList = (_battleReport.attackMassList != null && _battleReport.attackMassList.Count > 0) || (_battleReport.defendMassList != null && _battleReport.defendMassList.Count > 0);
        btnSwitch.gameObject.SetActive(isExistMassList);
        btnSwitch.GetComponentInChildren<UILabel>().text = DI18n.T("button.mass_info");
    }

    /// <summary>
    /// Precondition: the battle list is non-empty and its last round has destroyedUnits, which
    /// RefreshItem checks before calling. The proxy sums the garrison count from those units, and
    /// the label prefixes a minus sign; for example, 120 becomes "-120".
    /// </summary>
    private void SetStrongHoldLostInfo()
    {
        int situationNum = _mailVO.ReportContent.battleReportContent.battleList.Count;
        var defenderDestroyedUnits = _mailVO.ReportContent.battleReportContent.battleList[situationNum - 1].destroyedUnits;
        UInt64 strongHoldLostTotalNum = App.ProxyMgr.AllianceTerritoryProxy.CountStrongHoldGarrisonNum(defenderDestroyedUnits);
        string num = "-" + strongHoldLostTotalNum.ToString();
        lbStrongHoldLost.text = num;
    }


    private void InitItemGridView()
    {
        // Reads itemList each time, so the count follows the latest RefreshItem.
        itemGridView.getItemCountHandler = delegate { return itemList.Count; };
        // Returned cells are hidden and queued rather than destroyed.
        itemGridView.returnItemHandler = delegate(GameObject item, int row, int col)
        {
            item.SetActive(false);
            itemPool.Enqueue(item);
        };
        // A pooled cell is reused when one is available; otherwise a new one is instantiated from
        // rewardItemTemplete. Either way it is activated before being returned.
        itemGridView.getItemHandler = delegate(int row, int col)
        {
            GameObject item = null;
            if (itemPool.Count > 0)
            {
                item = itemPool.Dequeue();
            }
            else
            {
                item = GameObject.Instantiate(rewardItemTemplete) as GameObject;
            }
            item.SetActive(true);
            return item;
        };
        itemGridView.updateItemDataHandler = delegate(GameObject item, int row, int col)
        {
            ReportAwardItem awardItem = item.GetComponent<ReportAwardItem>();
            // Turns the row and column into a flat index into itemList. itemTemplate's object is
            // passed to each cell along with its data.
            int index = itemGridView.RowColToIndex(row, col);

            DropItemVO dropItemVO = itemList[index];
            awardItem.SetData(dropItemVO, itemTemplate.gameObject);
        };
    }

    public void OnBtnReplayClicked()
    {
        // The header replay button always replays round 0.
        OnReplayClicked(0);
    }

    /// <summary>
    /// Shared by the header button and the round list's callback; it does nothing when no handler
    /// is set.
    /// </summary>
    private void OnReplayClicked(int index)
    {
        if (hdlBtnReplayClicked != null)
        {
            hdlBtnReplayClicked(index);
        }
    }

    public void OnBtnSwitchClicked()
    {
        showMass = !showMass;
        btnSwitch.GetComponentInChildren<UILabel>().text = showMass ? DI18n.T("button.fight_info") : DI18n.T("button.mass_info");
        massList.gameObject.SetActive(showMass);
        // The detail button is managed here only for single-round reports, and it is hidden while
        // the mass view is shown.
        if (_battleReport != null && _battleReport.roundList.Count == 1)
        {
            btnDetail.gameObject.SetActive(!showMass);
        }
        reportList.gameObject.SetActive(!showMass);

        if (showMass)
        {
            // The mass list is initialised and refilled every time it is shown, from the first
            // round's attacker, defender, win flag, and both mass lists.
            massList.Init();
            var att = _battleReport.roundList[0].attacker;
            var def = _battleReport.roundList[0].defender;
            massList.SetData(att, def, _battleReport.roundList[0].isWin, _battleReport.attackMassList, _battleReport.defendMassList, _battleCoordModel);
        }
    }

    public void OnBtnViewStrongHoldTroopClick()
    {
        int idx = _mailVO.ReportContent.battleReportContent.battleList.Count;
        // Returns quietly unless the last round has destroyed units. Those units are sent to the
        // troop dialog wrapped in a one-element list.
        var hasDestroyedUnits = idx > 0 && _mailVO.ReportContent.battleReportContent.battleList[idx - 1].destroyedUnits != null;
        if (!hasDestroyedUnits)
            return;

        RpUnitList defenderDestroyedUnits = _mailVO.ReportContent.battleReportContent.battleList[idx - 1].destroyedUnits;

        var list = new List<object>();
        list.Add(defenderDestroyedUnits);
        App.GUIMgr.OpenDialog(GUIDialogId.AllianceStrongHoldTroop, list);
    }

    public void OnBtnShareClicked()
    {
        if (hdlBtnShareClicked != null)
        {
            // Reports with no rounds cannot be shared.
            if (_battleReport.roundList.Count == 0)
            {
                return;
            }
            var curRound = _battleReport.roundList[0];
            // The title is the attacker's name, prefixed with [tag] when the attacker has an
            // alliance, and followed by a [mass] suffix for city-mass battles. Example: attacker
            // "A" with tag "T" against defender "B" without an alliance gives "[T]A VS B".
            var title = curRound.attacker.playerName;
            var desc = string.Empty;
            if (!string.IsNullOrEmpty(curRound.attacker.allianceId))
            {
                title = "[" + curRound.attacker.allianceTag + "]" + title;
            }
            if (curRound.battleType == BattleType.BATTLE_TYPE_CITY_MASS)
            {
                title += "[" + DI18n.T("common.mass") + "]";
            }

            if (curRound.battleType == BattleType.BATTLE_TYPE_BOSS_SUMMON
            || curRound.battleType == BattleType.BATTLE_TYPE_PRIVATE_RAID
            || curRound.battleType == BattleType.BATTLE_TYPE_PVE_BOSS)
            {
                // For PVE-style battles the description is the defender's PVE name.
                desc = curRound.defender.pveName;
            }
            else if (curRound.battleType == BattleType.BATTLE_TYPE_CITY_WAR)
            {
                // For city wars, the defender tile leads to the town's main coordinate and its
                // city-war config. The description joins the town key with the unit key chosen by
                // city type and tile index.
                var tileInfo= App.ProxyMgr.MapProxy.GetTile(curRound.defender.coord.x, curRound.defender.coord.y);
                var mainCoord = CityWarProxy.GetTownMainCoord(tileInfo);
                var cityWarInfo = App.ProxyMgr.CityWarProxy.GetCityWarGdsByCoord(mainCoord);
                desc = CityWarProxy.SpliceTownKey(cityWarInfo.city_war_id) + " " + CityWarProxy.SpliceTownUnitKey(cityWarInfo.city_type, tileInfo.index);
            }
            else
            {
                desc = curRound.defender.playerName;
                if (!string.IsNullOrEmpty(curRound.defender.allianceId))
                {
                    desc = "[" + curRound.defender.allianceTag + "]" + desc;
                }
            }

            ChatShareInfo shareInfo = new ChatShareInfo();
            shareInfo.shareId = _mailVO.id;
            shareInfo.shareDesc = title + " VS " + desc;
            shareInfo.reportInfo = new ReportInfo();
            // The share carries only the mail id, the "title VS desc" text and the battle type.
            shareInfo.reportInfo.battleType = curRound.battleType;
            hdlBtnShareClicked(shareInfo);
        }
    }

    public void OnBtnDetailClick()
    {
        // Detail mode applies to round 0 only, so it toggles only when there is exactly one round.
        if (_battleReport != null && _battleReport.roundList.Count == 1 && reportList != null)
        {
            showDetail = !showDetail;
            reportList.ShowDetailInfo(0, showDetail);
            lbBtnDetail.text = showDetail ? DI18n.T("common.common") : DI18n.T("button.detail");
        }
    }

    /// <summary>
    /// Returns true as soon as any round's attacker id matches the local player's id; an empty
    /// battle list returns false.
    /// </summary>
    private bool IsAttackBattle()
    {
        List<Battle> list = _mailVO.ReportContent.battleReportContent.battleList;
        foreach (Battle b in list)
        {
            if (b.attacker.player_id.Equals(App.ProxyMgr.PlayerProxy.playerId))
            {
                return true;
            }
        }
        return false;
    }
}
