/*
 * Owns every proxy and tracks which group each one belongs to and which have been initialised.
 * Create only constructs a proxy and files it in a group. InitGroup calls DoInit once per proxy,
 * using mInited to skip proxies already done. DestroyProxys calls DoDestroy only on the proxies in
 * mInited, starting with the last group. CreateProxys must run before the three group init calls,
 * which otherwise find empty lists and do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes and holds the proxies. Proxies fall in four groups, each initialised at its own stage:
/// those needed before any file is ready (made and initialised by CreateFileNotDepProxys), those
/// that only listen for server data (InitNonGDSDependentProxys, before the design tables load),
/// those whose DoInit reads the design tables (InitGDSDependentProxys, once InitGDSTask has loaded
/// them), and those whose DoInit reads the activity scripts (InitLoginDependentProxys, as the load
/// ends and the login begins, or as the tutorial starts). DestroyProxys ends every initialised
/// proxy and drops them all.
/// </summary>
public class ProxyMgr : MonoBehaviour
{
    /// <summary>
    /// Any code can read these properties, but only this class sets them; each stays null until its
    /// create call and is null again after DestroyProxys.
    /// </summary>
    public LoadingLogProxy LoadingLogProxy { get; private set; }
    public ApplicationProxy ApplicationProxy { get; private set; }
    public AllianceBossProxy AllianceBossProxy { get; private set; }
    public AllianceProxy AllianceProxy { get; private set; }
    public AllianceTerritoryProxy AllianceTerritoryProxy { get; private set; }
    public ArenaProxy ArenaProxy { get; private set; }
    public BattleProxy BattleProxy { get; private set; }
    public BattleShareProxy BattleShareProxy { get; private set; }
    public BattleUIProxy BattleUIProxy { get; private set; }
    public BookmarkProxy BookmarkProxy { get; private set; }
    public BorderFortressProxy BorderFortressProxy { get; private set; }
    public BuffDataProxy BuffDataProxy { get; private set; }
    public CampLeadershipProxy CampLeadershipProxy { get; private set; }
    public CapitalWarProxy CapitalWarProxy { get; private set; }
    public ChatProxy ChatProxy { get; private set; }
    public CityProxy CityProxy { get; private set; }
    public CityWarProxy CityWarProxy { get; private set; }
    public CommentProxy CommentProxy { get; private set; }
    public DailyActivityProxy DailyActivityProxy { get; private set; }
    public DailyKingdomQuestProxy DailyKingdomQuestProxy { get; private set; }
    public EquipmentProxy EquipmentProxy { get; private set; }
    public GameLevelProxy GameLevelProxy { get; private set; }
    public GeneralFragmentProxy GeneralFragmentProxy { get; private set; }
    public GeneralProxy GeneralProxy { get; private set; }
    public IllustrationProxy IllustrationProxy { get; private set; }
    public JobProxy JobProxy { get; private set; }
    public LoginProxy LoginProxy { get; private set; }
    public LuckyDrawProxy LuckyDrawProxy { get; private set; }
    public MailProxy MailProxy { get; private set; }
    public MapProxy MapProxy { get; private set; }
    public MarchProxy MarchProxy { get; private set; }
    public MarchTeamProxy MarchTeamProxy { get; private set; }
    public NotificationProxy NotificationProxy { get; private set; }
    public OnlineGiftProxy OnlineGiftProxy { get; private set; }
    public OuterCityProxy OuterCityProxy { get; private set; }
    public PaymentProxy PaymentProxy { get; private set; }
    public PlayerInfoProxy PlayerInfoProxy { get; private set; }
    public PlayerItemProxy PlayerItemProxy { get; private set; }
    public PlayerProxy PlayerProxy { get; private set; }
    public PveBossProxy PveBossProxy { get; private set; }
    public PveProxy PveProxy { get; private set; }
    public QuestProxy QuestProxy { get; private set; }
    public RaidRecordProxy RaidRecordProxy { get; private set; }
    public RankListProxy RankListProxy { get; private set; }
    public RequirementProxy RequirementProxy { get; private set; }
    public ResearchProxy ResearchProxy { get; private set; }
    public SkillGDSProxy SkillGDSProxy { get; private set; }
    public TournamentProxy TournamentProxy { get; private set; }
    public TreasureProxy TreasureProxy { get; private set; }
    public TroopProxy TroopProxy { get; private set; }
    public VIPProxy VIPProxy { get; private set; }
    public PlotProxy PlotProxy { get; private set; }
    public ActivityGameLevelRankProxy ActivityGameLevelRankProxy { get; private set; }
    public ActivityOpenServerLevelProxy ActivityOpenServerLevelProxy { get; private set; }
    public ActivityGrowthFundProxy ActivityGrowthFundProxy { get; private set; }
    public ActivityLevelGiftProxy ActivityLevelGiftProxy { get; private set; }
    public ActivityLoginProxy ActivityLoginProxy { get; private set; }
    public ActivityPlainTextProxy ActivityPlainTextProxy { get; private set; }
    public ActivitySevenGoalProxy ActivitySevenGoalProxy { get; private set; }

    /// <summary>
    /// These activity proxies have no public property; the fields keep them so that they are
    /// created and initialised with their group.
    /// </summary>
    private ActivityFirstPayProxy _activityFirstPayProxy;
    private ActivitySevenDayProxy _activitySevenDayProxy;
    private ActivityLoopChargeProxy _activityLoopChargeProxy;
    private ActivityMysteryShopProxy _activityMysteryShopProxy;
    private ActivityOnlineTimeProxy _activityOnlineTimeProxy;
    private ActivityPaymentProxy _activityPaymentProxy;

    /// <summary>
    /// Each list keeps its proxies in creation order, and DoInit runs in that order.
    /// </summary>
    private List<Proxy> mFileNotDependent = new List<Proxy>();
    private List<Proxy> mNonGDSDependent = new List<Proxy>();
    private List<Proxy> mGDSDependent = new List<Proxy>();
    private List<Proxy> mLoginDependent = new List<Proxy>();
    /// <summary>
    /// Holds the proxies whose DoInit has run; it makes a repeated init call do nothing and limits
    /// DoDestroy to proxies that were actually initialised.
    /// </summary>
    private HashSet<Proxy> mInited = new HashSet<Proxy>();

    public void CreateFileNotDepProxys()
    {
        // These two are initialised at once, unlike the proxies from CreateProxys, which wait for
        // their group's init call.
        LoadingLogProxy = Create<LoadingLogProxy>(mFileNotDependent);
        // NewFileManager reads ApplicationProxy for the resource server address, so this proxy
        // must exist before a download begins.
        ApplicationProxy = Create<ApplicationProxy>(mFileNotDependent);
        InitGroup(mFileNotDependent);
    }

    /// <summary>
    /// This only constructs proxies and initialises none; call it once between DestroyProxys calls,
    /// because a second call adds new instances to the groups and repoints the properties while the
    /// earlier instances stay in the lists.
    /// </summary>
    public void CreateProxys()
    {
        AllianceBossProxy = Create<AllianceBossProxy>(mNonGDSDependent);
        AllianceProxy = Create<AllianceProxy>(mNonGDSDependent);
        AllianceTerritoryProxy = Create<AllianceTerritoryProxy>(mNonGDSDependent);
        ArenaProxy = Create<ArenaProxy>(mNonGDSDependent);
        BattleProxy = Create<BattleProxy>(mNonGDSDependent);
        BattleShareProxy = Create<BattleShareProxy>(mNonGDSDependent);
        BattleUIProxy = Create<BattleUIProxy>(mNonGDSDependent);
        BookmarkProxy = Create<BookmarkProxy>(mNonGDSDependent);
        // The group chosen for each proxy sets when it initialises: mNonGDSDependent is
        // initialised before the design tables load, so a proxy whose DoInit reads those tables
        // must go in mGDSDependent.
        BorderFortressProxy = Create<BorderFortressProxy>(mGDSDependent);
        BuffDataProxy = Create<BuffDataProxy>(mGDSDependent);
        CampLeadershipProxy = Create<CampLeadershipProxy>(mNonGDSDependent);
        CapitalWarProxy = Create<CapitalWarProxy>(mNonGDSDependent);
        ChatProxy = Create<ChatProxy>(mGDSDependent);
        CityProxy = Create<CityProxy>(mGDSDependent);
        CityWarProxy = Create<CityWarProxy>(mNonGDSDependent);
        CommentProxy = Create<CommentProxy>(mNonGDSDependent);
        DailyActivityProxy = Create<DailyActivityProxy>(mNonGDSDependent);
        DailyKingdomQuestProxy = Create<DailyKingdomQuestProxy>(mNonGDSDependent);
        EquipmentProxy = Create<EquipmentProxy>(mNonGDSDependent);
        GameLevelProxy = Create<GameLevelProxy>(mNonGDSDependent);
        GeneralFragmentProxy = Create<GeneralFragmentProxy>(mNonGDSDependent);
        GeneralProxy = Create<GeneralProxy>(mGDSDependent);
        IllustrationProxy = Create<IllustrationProxy>(mNonGDSDependent);
        JobProxy = Create<JobProxy>(mNonGDSDependent);
        LoginProxy = Create<LoginProxy>(mNonGDSDependent);
        LuckyDrawProxy = Create<LuckyDrawProxy>(mNonGDSDependent);
        MailProxy = Create<MailProxy>(mNonGDSDependent);
        MapProxy = Create<MapProxy>(mNonGDSDependent);
        MarchProxy = Create<MarchProxy>(mNonGDSDependent);
        MarchTeamProxy = Create<MarchTeamProxy>(mNonGDSDependent);
        NotificationProxy = Create<NotificationProxy>(mNonGDSDependent);
        OnlineGiftProxy = Create<OnlineGiftProxy>(mNonGDSDependent);
        OuterCityProxy = Create<OuterCityProxy>(mNonGDSDependent);
        PaymentProxy = Create<PaymentProxy>(mGDSDependent);
        PlayerInfoProxy = Create<PlayerInfoProxy>(mNonGDSDependent);
        PlayerItemProxy = Create<PlayerItemProxy>(mGDSDependent);
        PlayerProxy = Create<PlayerProxy>(mNonGDSDependent);
        PveBossProxy = Create<PveBossProxy>(mNonGDSDependent);
        PveProxy = Create<PveProxy>(mNonGDSDependent);
        QuestProxy = Create<QuestProxy>(mNonGDSDependent);
        RaidRecordProxy = Create<RaidRecordProxy>(mNonGDSDependent);
        RankListProxy = Create<RankListProxy>(mNonGDSDependent);
        RequirementProxy = Create<RequirementProxy>(mNonGDSDependent);
        ResearchProxy = Create<ResearchProxy>(mNonGDSDependent);
        SkillGDSProxy = Create<SkillGDSProxy>(mNonGDSDependent);
        TournamentProxy = Create<TournamentProxy>(mNonGDSDependent);
        TreasureProxy = Create<TreasureProxy>(mNonGDSDependent);
        TroopProxy = Create<TroopProxy>(mNonGDSDependent);
        VIPProxy = Create<VIPProxy>(mNonGDSDependent);
        // From here on the proxies wait for InitLoginDependentProxys.
        PlotProxy = Create<PlotProxy>(mLoginDependent);
        ActivityGameLevelRankProxy = Create<ActivityGameLevelRankProxy>(mLoginDependent);
        ActivityOpenServerLevelProxy = Create<ActivityOpenServerLevelProxy>(mLoginDependent);
        ActivityGrowthFundProxy = Create<ActivityGrowthFundProxy>(mLoginDependent);
        ActivityLevelGiftProxy = Create<ActivityLevelGiftProxy>(mLoginDependent);
        ActivityLoginProxy = Create<ActivityLoginProxy>(mLoginDependent);
        ActivityPlainTextProxy = Create<ActivityPlainTextProxy>(mLoginDependent);
        ActivitySevenGoalProxy = Create<ActivitySevenGoalProxy>(mLoginDependent);
        _activityFirstPayProxy = Create<ActivityFirstPayProxy>(mLoginDependent);
        _activitySevenDayProxy = Create<ActivitySevenDayProxy>(mLoginDependent);
        _activityLoopChargeProxy = Create<ActivityLoopChargeProxy>(mLoginDependent);
        _activityMysteryShopProxy = Create<ActivityMysteryShopProxy>(mLoginDependent);
        _activityOnlineTimeProxy = Create<ActivityOnlineTimeProxy>(mLoginDependent);
        _activityPaymentProxy = Create<ActivityPaymentProxy>(mLoginDependent);
    }

    public void InitNonGDSDependentProxys()
    {
        // Proxies already initialised are skipped, so repeating this call does nothing more.
        InitGroup(mNonGDSDependent);
    }

    public void InitGDSDependentProxys()
    {
        // Must follow the design table load, since the DoInit of these proxies reads those tables.
        InitGroup(mGDSDependent);
    }

    /// <summary>
    /// Each proxy is initialised once, so a second call does nothing.
    /// </summary>
    public void InitLoginDependentProxys()
    {
        InitGroup(mLoginDependent);
    }

    public void DestroyProxys()
    {
        // Groups are ended in the reverse of their init order, the login group first; a proxy that
        // was created but never initialised is only dropped, and DoDestroy is not called on it.
        foreach (List<Proxy> group in new List<Proxy>[] { mLoginDependent, mGDSDependent, mNonGDSDependent, mFileNotDependent })
        {
            foreach (Proxy proxy in group)
            {
                if (mInited.Contains(proxy))
                {
                    proxy.DoDestroy();
                }
            }
            // Each list is emptied after its pass, so a later CreateProxys starts with empty
            // groups.
            group.Clear();
        }
        // Drops the init marks along with the old proxies, so this class keeps no reference to
        // them.
        mInited.Clear();

        // After this, reading a property before the next create call gives null rather than a
        // destroyed proxy.
        LoadingLogProxy = null;
        ApplicationProxy = null;
        AllianceBossProxy = null;
        AllianceProxy = null;
        AllianceTerritoryProxy = null;
        ArenaProxy = null;
        BattleProxy = null;
        BattleShareProxy = null;
        BattleUIProxy = null;
        BookmarkProxy = null;
        BorderFortressProxy = null;
        BuffDataProxy = null;
        CampLeadershipProxy = null;
        CapitalWarProxy = null;
        ChatProxy = null;
        CityProxy = null;
        CityWarProxy = null;
        CommentProxy = null;
        DailyActivityProxy = null;
        DailyKingdomQuestProxy = null;
        EquipmentProxy = null;
        GameLevelProxy = null;
        GeneralFragmentProxy = null;
        GeneralProxy = null;
        IllustrationProxy = null;
        JobProxy = null;
        LoginProxy = null;
        LuckyDrawProxy = null;
        MailProxy = null;
        MapProxy = null;
        MarchProxy = null;
        MarchTeamProxy = null;
        NotificationProxy = null;
        OnlineGiftProxy = null;
        OuterCityProxy = null;
        PaymentProxy = null;
        PlayerInfoProxy = null;
        PlayerItemProxy = null;
        PlayerProxy = null;
        PveBossProxy = null;
        PveProxy = null;
        QuestProxy = null;
        RaidRecordProxy = null;
        RankListProxy = null;
        RequirementProxy = null;
        ResearchProxy = null;
        SkillGDSProxy = null;
        TournamentProxy = null;
        TreasureProxy = null;
        TroopProxy = null;
        VIPProxy = null;
        PlotProxy = null;
        ActivityGameLevelRankProxy = null;
        ActivityOpenServerLevelProxy = null;
        ActivityGrowthFundProxy = null;
        ActivityLevelGiftProxy = null;
        ActivityLoginProxy = null;
        ActivityPlainTextProxy = null;
        ActivitySevenGoalProxy = null;
        _activityFirstPayProxy = null;
        _activityLoopChargeProxy = null;
        _activityMysteryShopProxy = null;
        _activityOnlineTimeProxy = null;
        _activityPaymentProxy = null;
    }

    /// <summary>
    /// The new() constraint builds each proxy with its parameterless constructor; DoInit has not
    /// run when Create returns.
    /// </summary>
    private T Create<T>(List<Proxy> group) where T : Proxy, new()
    {
        T proxy = new T();
        // The group decides when DoInit runs; e.g. a proxy added to mGDSDependent is initialised
        // only by InitGDSDependentProxys.
        group.Add(proxy);
        return proxy;
    }

    private void InitGroup(List<Proxy> group)
    {
        // Proxies initialise in list order, so a proxy whose DoInit relies on another proxy of the
        // same group already being initialised must be created after it.
        foreach (Proxy proxy in group)
        {
            // HashSet.Add returns false for a proxy already present, which skips DoInit. The proxy
            // is marked before DoInit runs, so if DoInit throws, the proxy still counts as
            // initialised: a later call will not rerun DoInit, and DestroyProxys will call
            // DoDestroy on it.
            if (mInited.Add(proxy))
            {
                proxy.DoInit();
            }
        }
    }
}
