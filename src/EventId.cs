/// <summary>
/// Declares the integer ids of the program's events, from None at 0, through startup, login, GUI,
/// map, battle, alliance, tutorial and activity events, up to StageBegin at 384. Only None is given
/// a value. Every other member takes the previous value plus one, so the 385 ids run without gaps
/// and each one depends only on its position in the list. Blank lines and group headings do not
/// change the numbering. The trailing numbers are hand-kept markers of the implied value.
/// </summary>
public enum EventId
{
    /// <summary>
    /// Because None is the only fixed value, inserting, removing or reordering any member shifts
    /// every later id by one, and the trailing markers would then no longer match.
    /// </summary>
    None = 0,                                                           //  0

    /// General Event
    StartUp,                                                            //  1
    ToasterHided,
    OnEnterNewDay,
    OnShowRestartDialog,
    OnObbDownloadFinish,

    /// <summary>
    /// OnRandomKeyReceive is 6, one past OnObbDownloadFinish at 5; the blank line above leaves no
    /// gap in the values.
    /// </summary>
    OnRandomKeyReceive,
    OnRandomKeyTimeOut,
    OnServerReconnect,
    LoginSceneStatus,
    LoginSceneProgressBar,

    LuaInitFinish,                                                      // 11
    GdsInitFinish,
    GuiMgrReInitFinish,
    PreloadFinish,
    DepositLoadFinish,
    PreloadProgress,
    DepositProgress,
    DownLoadError,
    DownLoadFinish,
    /// <summary>
    /// NewDownLoadFinish is 20 and DownLoadFinish is 19, so they are separate ids and the last two
    /// before OnSdkLoginSuccess at the marked 21.
    /// </summary>
    NewDownLoadFinish,

    OnSdkLoginSuccess,                                                  // 21
    LoginViewBtnClick,
    GuiMgrInitFinish,
    FileMirrorInitFinish,
    StreamingCopyFinish,
    SkipFTECreateUser,

    OnAnnounceOkClick,                                                  // 27
    OnDefaultRealmClickMore,
    OnDefaultRealmClickPlay,
    OnAnnouncementBtnClick,
    OnRealmListClickCreate,
    OnRealmListClickLogin,

    /// <summary>
    /// IntroVideoPreloadLoadScene is 33 because OnRealmListClickLogin above it is 32, which agrees
    /// with the marker of 34 on the next line.
    /// </summary>
    IntroVideoPreloadLoadScene,
    IntroVideoClose,                                                    // 34
    FteBeginConnectServer,
    FteNoShowBattleCloseResultDialog,
    CampListGot,
    CampChosen,
    LoginComplete,                                                      // 39
    LoginFailed,
    ReloginSuccess,
    /// <summary>
    /// ReloginFailed is 42, so the GameData group that follows starts at InitGDSComplete, 43.
    /// </summary>
    ReloginFailed,

    /// GameData Event

    InitGDSComplete,                                                    // 43
    /// <summary>
    /// GetFileMirrorSuccess is 44, an id separate from FileMirrorInitFinish at 24.
    /// </summary>
    GetFileMirrorSuccess,
    DownloadRequestConfirmed,
    LoginSceneSwitchAllTip,

    // GUI Event

    NGUIEvent,                                                          // 47
    /// <summary>
    /// HeartBeat is 48, and OpenNGUIEventListener after the blank line is 49.
    /// </summary>
    HeartBeat,

    OpenNGUIEventListener,
    MapDataReceived,
    MapDataTileUpdate,
    MapCoordDataReceived,
    TerritoryDataUpdate,
    BuildingListReceived,
    AutoBuildingStatusReceived,
    CityResourceUpdate,
    OuterCityBuildingListReceived,
    CityReceived,                                                       // 58
    OneJobAdded,
    OneJobUpdated,
    OneJobRemoving,
    RefreshJobs,
    OneBuildTrainTransportResearchJobRemoved,
    ResBuildingUpdated,
    UserUpdate,
    PlayerUpdate,
    /// <summary>
    /// OnChangeAlliance is 67, which is CityReceived's 58 plus the nine entries from OneJobAdded
    /// on. That makes CameraMgrInteractiveHandled 68.
    /// </summary>
    OnChangeAlliance,

    CameraMgrInteractiveHandled,
    CityViewUncoverCloud,
    MapViewUncoverCloud,
    PlayerDetailInfo,                                                       // 71
    PlayerNameCheck,
    PlayerSimpleInfo,
    PlayerLocationInfo,
    SpyCostGot,
    CityBroken,
    BuyFeatsTimesUpdate,
    BookmarkUpdated,
    BookmarkAdded,
    BookmarkRemoved,
    BookmarksReceived,                                                      // 81

    UnitListReceived,
    GeneralsReceived,
    GeneralUpgraded,
    GeneralSkillUpgraded,
    GeneralIllustrationUpdated,
    GeneralEnhanceUpdated,
    GeneralComposeAnimDone,
    GeneralUpgradeInfoUpdated,
    GeneralReBirthSuccess,
    GeneralViewSwitch,
    MarchTeamsReceived,                                                //92
    MarchTeamStatUpdated,
    MarchTeamPowerChanged,
    ResearchDataReceived,
    MailsReceived,
    MailContentReceived,
    MailDeleted,
    ReportContentReceived,
    MailReaded,
    CollectAllRewardReceived,
    SelfCityBattleStarted,                                              // 102

    SelfCityBattleEnded,
    BattleDataUpdated,
    InitBattleUIData,
    ShowBattleUI,
    CloseBattleUI,
    ClickBattleUI,
    ShowParadeUI,
    CloseParadeUI,
    TriggerParadeUI,
    DefenceWallDamaged,                                                 // 112

    DefenceWallCollapsed,
    DefenceWallRecovered,
    RealtimeBattleReadyToPlay,
    BattleSpectatorAddCallback,
    BattleSpectatorRealtime,
    BattleSpectatorPlayback,
    ReloginQuitBattleCheckCloudFinish,
    ReloginQuitBattleCall,
    ClearBattleEndCallBack,
    DialogOpened,                                                       // 122

    DialogClosed,
    SceneSwitchDone,
    SceneSwitchAnimationDone,
    MainChromeLoaded,
    GameLoadingProgressTip,
    GameLoadingProgress,
    CityBuildingLoaded,
    /// <summary>
    /// HideToaster is 130, an id distinct from ToasterHided at 2 and ToasterShown at 193.
    /// </summary>
    HideToaster,
    StartGlobalCloudMask,
    MainChromeOnHide,                                                   //132

    MainChromeOnUnhide,
    /// <summary>
    /// SceneSwitcherDone is 134, distinct from SceneSwitchDone at 124 and SceneSwitched at 140.
    /// </summary>
    SceneSwitcherDone,
    EventMenuSwitch,
    OnMenuShowDetail,
    ShowMainChromeMenu,
    HideMainChromeMenu,
    SceneWillExit,
    SceneSwitched,
    SceneLoaded,
    SceneClick,                                                         // 142

    SceneDragBegin,
    SceneDragEnd,
    SceneSwitchToLOD1,
    SceneSwitchToLOD0,
    MapViewMoved,
    CityViewInteractiveFocusToSlot,
    CityViewInteractiveClickTheSlot,
    CityViewInteractiveTweenCameraTo,
    CityViewInteractiveGestureEnabled,
    RaiseMarchTeamNavMenu,                                              // 152

    LowerMarchTeamNavMenu,
    MarchTeamSelected,
    EnableClickCloseAction,
    CloseAllSubMenus,
    PopupReportMenu,
    CityInfoViewBeforeRemove,
    EventMenuOpened,
    ConsoleTeamSelectable,
    UnpopupReportMenu,
    AttackerMarchesReceived,                                            // 162

    BlockMarchesReceived,
    TileMarchesUpdated,
    MyMarchUpdated,
    QuestsReceived,
    QuestsDataUpdated,
    QuestGuideDone,
    QuestGuideInfoUpdate,
    QuestAutoClaimedReceived,
    RaidRecordUpdated,
    SuperPveLeftAttackTImesUpdated,                                     // 172

    SuperPveBoughtTImesUpdated,
    OnCollectResource,
    PlayCollectEffectFromBottom,
    SyncCollectAnimationPos,
    /// <summary>
    /// ConnectSuccess is 177, and ConnectFailed, ConnectionLost, RpErrorReceived and Timeout follow
    /// as 178 to 181, ending just before the marked FTEInited at 182.
    /// </summary>
    ConnectSuccess,
    ConnectFailed,
    ConnectionLost,
    RpErrorReceived,
    Timeout,
    FTEInited,                                                          // 182

    FTEStop,
    NPCActionFinish,
    ComicsPictureActionFinish,
    FteChooseCampFinish,
    FTEFinish,
    FTEClick,
    FteJobLocalEnd,

    /// <summary>
    /// SocketRequest is 190, following FteJobLocalEnd at 189, which is FTEInited's 182 plus seven.
    /// </summary>
    SocketRequest,
    GeneralDropInSquad,
    GeneralDragInPveSquad,                                              // 192

    ToasterShown,
    FTESquadCenterHighLightSquad,
    FTEPveSquadHighLightSquadList,
    TriggerFTEStartExec,
    FTENobilityStart,
    FTEDragGeneralStart,
    FTEDragGeneralEnd,
    FTEPveExchangeGeneralEnd,
    FTELuckyDrawOpenDraw,
    FTEGamelevelBattleEnd,                                              // 202

    FTECreateUserEnd,
    FTEAddTriggerMarchTeamMenu,
    RankListReceived,
    MapTileLoaded,
    LoginRewardReceived,
    PlayerItemsUpdated,
    AllianceShopItemUpdated,
    GeneralFragmentUpdated,
    FragmentComposeAnimateEnd,
    ChatMsgReceived,                                                    // 212

    ChatFullMenuOpened,
    ChatFilterUpdated,
    ChatFullMenuClose,
    PlayerGMUpdated,
    GeneralDetailReceived,
    JoinRallyFromChat,
    LuckyDrawRecordUpdated,
    LuckyDrawResultArrived,
    AllianceListReceived,
    AllianceCreateSuccess,
    AllianceInfoReceived,                                               // 223

    AllianceApplicationstReceived,
    AllianceApplyResult,
    AllianceDiaryList,
    AllianceMemberReceived,
    AllianceValidateFailed,
    AllianceRefreshMemberList,
    AllianceChangeFlagConfirm,
    AllianceChangeFlagCancel,
    AllianceRaidCount,
    AllianceRaidList,                                                   // 233

    AllianceRaidHistroyList,
    AllianceTitleCount,
    AllianceHelpUpdated,
    AllianceHelperReceived,
    AllianceTransportTimeEnd,
    AllianceReinforceReceived,
    AllianceMemberShortCutChanged,
    AllianceTransportSoldierTimeEnd,
    AllianceGiftOperationUpdate,
    DailyActivityQuestUpdate,                                           // 243

    TournamentListUpdated,
    FortuneWheelDataUpdate,
    OneArmBanditDataUpdate,
    OneArmBanditFreeTimesUpdate,
    EnergyBuyTimesUpdate,
    ActivityLoginReward,
    GetBlackMarketItems,
    BuyBlackMarketItems,
    PveSweepReceived,
    CityWarTileDetailInfo,                                              // 253

    UpdateCityWarInfo,
    PaymentStatusUpdate,
    PaymentLockState,
    UpdateOutCityBuildingHUD,
    FortressDetailReceived,
    FortressLogsReceived,
    FortressSimpleInfoRecv,
    FortressWarInfoRecv,
    FortressScoreInfoRecv,
    FortressAwardInfoRecv,                                              // 263

    RecvUpgradeLevelQuest,
    RecvGrowthQuest,
    ActivitySumRechargeUpdate,
    ActivityContinuousChargeUpdate,
    ItemShopViewSwitchFilter,
    AllianceBossDropItemRecv,
    AllianceBossRankRecv,
    AllianceBossHistoryRecv,
    AllianceBossRevBossList,
    AllianceBossIndexPageRecv,                                          //273

    /// <summary>
    /// CopyStremingAssetEnd is 274, its own id apart from StreamingCopyFinish at 25.
    /// GdsAndLocaleFileCopyEnd below it comes to 277.
    /// </summary>
    CopyStremingAssetEnd,
    GdsAndLocaleFileListInitEnd,
    BundleFileListInitEnd,
    GdsAndLocaleFileCopyEnd,
    RecvTreasureInfo,
    TreasureInfoUpdate,
    TreasureHijackInfo,
    OnlineGift,
    MassMarchUpdate,                                                    //282

    MassMarchCountUpdate,
    AllianceTrerritoryListUpdate,
    AllianceTerritoryBuildDragStart,
    AllianceTerritoryBuildDrag,
    AllianceTerritoryBuildDragEnd,
    AllianceTerritoryStartBuild,
    AllianceTerritoryEndBuild,
    AllianceTerritoryReinforceTeamUpdate,
    AllianceTerritoryRankInfoUpdate,
    AllianceStrongHoldLogUpdate,                                               //292

    /// <summary>
    /// BaseListUpdate is 293, one past AllianceStrongHoldLogUpdate at 292. This block, through
    /// ResourceStatUpdate, covers 293 to 307.
    /// </summary>
    BaseListUpdate,
    BaseBuildDragStart,
    BaseBuildDrag,
    BaseBuildDragEnd,
    BaseStartBuild,
    BaseEndBuild,
    BaseReinforceTeamUpdate,
    BaseRankInfoUpdate,
    BaseLogUpdate,
    ActivitySevenGoalUpdate,
    ActivitySevenGoalNewUpdate,
    RecvSuperResourceList,
    RecvSuperResourceDetail,
    ActivitySumExpenseUpdate,
    ResourceStatUpdate,

    /// <summary>
    /// NetWorkReachabilityChange is 308. The blank lines after it add nothing, so ArenaInfoUpdated
    /// is 309 and ArenaRankUpdated is 315.
    /// </summary>
    NetWorkReachabilityChange,
    

    ArenaInfoUpdated,
    ArenaSimpleInfoUpdated,
    ArenaTeamReceived,
    ArenaShopInfo,
    ArenaShopOnFinishBuy,
    ArenaHistoryUpdated,
    ArenaRankUpdated,

    /// <summary>
    /// ArenaBeChallenged is 316, and the recording and voice entries after it run up to
    /// FinishPlayVoiceTalk at 328.
    /// </summary>
    ArenaBeChallenged,
    StartRecording,
    StartRecordVoiceData,
    EndRecord,
    RecordVoiceInterrupt,
    /// <summary>
    /// ChatFullMenuStateChange is 321, separate from ChatFullMenuOpened at 213 and
    /// ChatFullMenuClose at 215.
    /// </summary>
    ChatFullMenuStateChange,
    ChatUIStateEvent,
    VoiceInputTimeOut,
    CloseRecordMenu,
    ShowRecordingMessge,
    RecordMaxTime,
    StartPlayVoiceTalk,
    FinishPlayVoiceTalk,

    /// <summary>
    /// EquipmentListUpdated is 329, and the equipment block ends at NewEquipments, 334.
    /// </summary>
    EquipmentListUpdated,
    EquipmentInfoUpdated,
    EquipmentLuckyStoneCountUpdated,
    EquipmentFragmentListUpdated,
    EquipmentReturnLuckyStone,
    NewEquipments,

    /// <summary>
    /// MobileBindingUpdate is 335, which puts PveBossTeamReceived at 340 and leaves
    /// DropZombieGiftBox at the marked 341.
    /// </summary>
    MobileBindingUpdate,
    ActivityPlayerLevelRankUpdate,
    ActivityPlayerPowerRankUpdate,
    ActivityAlliancePowerRankUpdate,
    ActivityGameLevelRankUpdate,
    PveBossTeamReceived,

    DropZombieGiftBox,                          /// 341
    PickUpZombieGiftBox,
    EventMenuEndAnimation,
    CloseFullScreenDialogWhenEventMenuOpen,
    PlayerItemBuffUpdate,
    OnBuffDialogListUpdate,                     /// 346
    OnCampSkillInfoUpdate,
    OnLeaderSignInfoUpdate,
    OnPirorLeaderSignListUpdate,
    OnCampLeadersInfoUpdate,
    OnPositoionSuitableListUpdate,
    OnCampHistroyUpdate,
    AllianceRecruitInfoReceived,
    RequestOnLineGiftSuccess,
    CampLeaderElectViewAotoChange,
    TriggerTipsNewMsgChange,               /// 356


    TriggerTipsUnfoldDataChange,                //357
    OnOfferListUpdated,
    UpdateTournamentView,
    HideTournamentView,
    OnCapitalBuildingSimpleUpdate,
    OnCapitalActivityUpdate,
    OnCapitalLeaderListReceived,                //363
    OnCapitalWarPlayerInfoReceived,
    OnCapitalWarBuilingInfoReceived,
    CapitalBuildingDetailReceived,
    CapitalBuildingLogsReceived,
    OnDebuffPositionSuitableListReceived,
    OnCapitalWarPlayerRankListReward,
    MapBompReceived,
    PlayerArtilleryInfoReceived,
    CampTakenTimeReceived,
    CloseForceMapTileUI,                        //373

    /// <summary>
    /// CastleSkinChanged is 374, one past CloseForceMapTileUI at 373. OnChangeFullMapTarget closes
    /// this block at 379, which puts the next entry at 380.
    /// </summary>
    CastleSkinChanged,
    SkinTicketSelected,
    CastleSkinListChanged,
    OnFullMapShowSettingUpdate,
    OnFullMapShowStatusUpdate,
    OnChangeFullMapTarget,
    /// <summary>
    /// Value 380. Append new events after the last entry so existing ids keep their values.
    /// </summary>
    OnCityListReceived,
    /// <summary>
    /// The tutorial's PvE battle, awaited in this order by FTEStepPve: the static battle info
    /// entered, the battle started, its info received, its first stage begun.
    /// </summary>
    FTEPveStaticInfoEnter,
    /// <summary>
    /// BattleStart is 382, two past OnCityListReceived at 380, and it is distinct from
    /// SelfCityBattleStarted at 102.
    /// </summary>
    BattleStart,
    BattleInfo,
    /// <summary>
    /// StageBegin is the last member, at 384, so an event appended after it would take 385.
    /// </summary>
    StageBegin
}
