// Stand-in for the game server: the accounts and players it keeps in memory, one account per
// device id and at most one player per realm.
using System;
using System.Collections.Generic;
using System.Reflection;
using common;
using proto_structs;

namespace GameServer
{
    /// <summary>
    /// A player: the city with its buildings, the troops, generals, items, mail and quests, each
    /// kept as the message the client gets for it; an area keeps more in a file of its own
    /// (partial), in fields marked [Kept].
    /// </summary>
    public partial class PlayerState
    {
        public RpPlayer player;
        public RpCity city = new RpCity();
        public RpBuildingList buildings = new RpBuildingList();
        public RpUnitList units = new RpUnitList();
        public RpGeneralList generals = new RpGeneralList();
        public RpPlayerItemList items = new RpPlayerItemList();
        public RpMailList mails = new RpMailList();
        public RpQuests quests = new RpQuests();
        /// <summary>
        /// The researches, from the first one the player starts.
        /// </summary>
        [Kept(ResponseId.RESEARCH_LIST)]
        public RpResearchList researches;
        /// <summary>
        /// The quests the player has claimed.
        /// </summary>
        public List<uint> claimedQuests = new List<uint>();
        /// <summary>
        /// The content of each mail and report in the mailbox, by the mail's id.
        /// </summary>
        public Dictionary<string, MailContent> mailContents = new Dictionary<string, MailContent>();
        public Dictionary<string, ReportContent> reports = new Dictionary<string, ReportContent>();
        /// <summary>
        /// What the player has done today, by name: the turns of each turn activity, the trade
        /// port's paid draws, the energy bought.
        /// </summary>
        public DailyCounts today = new DailyCounts();

        /// <summary>
        /// The player as the other players see them (a mail's sender, a chat line's speaker), with
        /// their alliance's title, name, tag and banner.
        /// </summary>
        public RpPlayerInfo Info()
        {
            RpPlayerInfo info = new RpPlayerInfo();
            info.playerId = player.id;
            info.playerName = player.name;
            info.playerIcon = player.icon;
            info.playerLevel = (int)player.level;
            info.camp = player.campType;
            info.featsLevel = (int)player.featsLevel;
            info.vipExperience = player.vipExperience;
            info.allianceId = player.allianceId;
            info.allianceTitle = player.allianceTitle;
            if (alliance != null)
            {
                info.allianceName = alliance.info.name;
                info.allianceTag = alliance.info.tag;
                info.allianceFlag = alliance.info.flag;
            }
            info.campPosition = player.campPosition;
            info.capitalPosition = player.capitalPosition;
            info.cityX = (int)city.x;
            info.cityY = (int)city.y;
            return info;
        }

        /// <summary>
        /// Puts a mail in the mailbox with its content.
        /// </summary>
        public void AddMail(MailSummary mail, MailContent content)
        {
            mails.mailList.Add(mail);
            mailContents[mail.id] = content;
        }

        /// <summary>
        /// The player's data in the order the login sends it.
        /// </summary>
        public IEnumerable<KeyValuePair<ResponseId, object>> LoginMessages()
        {
            yield return new KeyValuePair<ResponseId, object>(ResponseId.PLAYER, player);
            yield return new KeyValuePair<ResponseId, object>(ResponseId.CITY, city);
            yield return new KeyValuePair<ResponseId, object>(ResponseId.BUILDING_LIST, buildings);
            yield return new KeyValuePair<ResponseId, object>(ResponseId.UNIT_LIST, units);
            yield return new KeyValuePair<ResponseId, object>(ResponseId.GENERAL_LIST, generals);
            yield return new KeyValuePair<ResponseId, object>(ResponseId.PLAYER_ITEM_LIST, items);
            yield return new KeyValuePair<ResponseId, object>(ResponseId.MAIL_LIST, mails);
            yield return new KeyValuePair<ResponseId, object>(ResponseId.QUESTS, quests);
            foreach (Job job in jobs.Values)
            {
                yield return new KeyValuePair<ResponseId, object>(ResponseId.JOB_INFO, job.info);
            }
            foreach (FieldInfo field in GetType().GetFields())
            {
                KeptAttribute kept = field.GetCustomAttribute<KeptAttribute>();
                object message = kept != null ? field.GetValue(this) : null;
                if (message != null)
                {
                    yield return new KeyValuePair<ResponseId, object>(kept.responseId, message);
                }
            }
        }

        /// <summary>
        /// The kept message for a response id, or null.
        /// </summary>
        public object Message(ResponseId responseId)
        {
            foreach (var pair in LoginMessages())
            {
                if (pair.Key == responseId)
                {
                    return pair.Value;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Counts of what is done in a day (UTC), by name: a new day starts them all at 0.
    /// </summary>
    public class DailyCounts
    {
        private long mDay;
        private readonly Dictionary<string, int> mCounts = new Dictionary<string, int>();

        /// <summary>
        /// The days since 1970 (UTC).
        /// </summary>
        public static long Today()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds() / (24 * 3600);
        }

        public int this[string name]
        {
            get
            {
                int count;
                return mDay == Today() && mCounts.TryGetValue(name, out count) ? count : 0;
            }
            set
            {
                if (mDay != Today())
                {
                    mDay = Today();
                    mCounts.Clear();
                }
                mCounts[name] = value;
            }
        }
    }

    public class Account
    {
        public User user;
        public Dictionary<uint, PlayerState> players = new Dictionary<uint, PlayerState>();
    }

    public class ServerState
    {
        /// <summary>
        /// The one realm the stand-in runs.
        /// </summary>
        public const uint REALM_ID = 1;

        private readonly Dictionary<string, Account> mAccounts = new Dictionary<string, Account>();
        private readonly Dictionary<string, Account> mTokens = new Dictionary<string, Account>();
        private int mNextUserId = 0;
        private int mNextId = 0;

        /// <summary>
        /// The chat lines said, oldest first.
        /// </summary>
        public readonly List<RpChatMessage> chat = new List<RpChatMessage>();

        /// <summary>
        /// The announcement of each camp (by its name) and of the capital ("capital").
        /// </summary>
        public readonly Dictionary<string, string> announcements = new Dictionary<string, string>();

        /// <summary>
        /// A new id for something the server keeps (a job, a mail, a chat line).
        /// </summary>
        public string NextId(string kind)
        {
            lock (this)
            {
                return kind + (++mNextId);
            }
        }

        /// <summary>
        /// Every player of every account.
        /// </summary>
        public List<PlayerState> Players()
        {
            lock (this)
            {
                var players = new List<PlayerState>();
                foreach (Account account in mAccounts.Values)
                {
                    players.AddRange(account.players.Values);
                }
                return players;
            }
        }

        /// <summary>
        /// The account of the device, made on its first registration, and a new session token for
        /// it.
        /// </summary>
        public Account Register(string mobileId, out string token)
        {
            lock (this)
            {
                Account account;
                if (!mAccounts.TryGetValue(mobileId, out account))
                {
                    account = new Account();
                    account.user = new User();
                    account.user.id = "u" + (++mNextUserId);
                    account.user.createdAt = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                    mAccounts[mobileId] = account;
                }
                token = Guid.NewGuid().ToString("N");
                mTokens[token] = account;
                return account;
            }
        }

        public Account FindByToken(string token)
        {
            lock (this)
            {
                Account account;
                return token != null && mTokens.TryGetValue(token, out account) ? account : null;
            }
        }

        public PlayerState CreatePlayer(Account account, uint realmId, CampType camp)
        {
            lock (this)
            {
                PlayerState state = new PlayerState();
                state.player = new RpPlayer();
                state.player.id = account.user.id + "_" + realmId;
                state.player.userId = account.user.id;
                state.player.name = "Lord" + account.user.id;
                state.player.level = 1;
                state.player.realmId = realmId;
                state.player.campType = camp;
                state.player.createAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                // The growth points of a general's first enhancement, which the tutorial's
                // enhancement guide has the player make.
                state.player.growthPoint = 10;

                state.city.id = state.player.id + "_city";
                state.city.playerId = state.player.id;
                state.city.name = state.player.name;
                // Each account's city has its own tile, from the account's own number.
                int number = int.Parse(account.user.id.Substring(1));
                state.city.x = (uint)(100 + number * 3);
                state.city.y = (uint)(100 + number * 5);
                state.city.food = state.city.silver = state.city.wood = 1000;
                // A starting stock of gold, as of food, wood and silver: none is bought.
                state.player.gold = 1000;
                // The city the tutorial's offline one is: the fortress, the sentry unbuilt (level 0)
                // until the player builds it, the officer quarter, the infantry camp the tutorial
                // trains in; with the farm on its block, making food from now, and the storehouse
                // (slot 6) that holds the resources, the wall (BuildingManager.CITY_WALL_SLOT_ID) and the
                // reinforcements' hall (slot 9), whose model shows the teams reinforcing the city. The
                // research centre's block (2) is left for the player to build on.
                state.buildings.buildingList.Add(new Building { id = state.player.id + "_b1", name = "fortress", level = 1, slot = 1 });
                state.buildings.buildingList.Add(new Building { id = state.player.id + "_b5", name = "wall", level = 1, slot = 5 });
                state.buildings.buildingList.Add(new Building { id = state.player.id + "_b3", name = "sentry", level = 0, slot = 3 });
                state.buildings.buildingList.Add(new Building { id = state.player.id + "_b4", name = "officerquarter", level = 1, slot = 4 });
                state.buildings.buildingList.Add(new Building { id = state.player.id + "_b6", name = "storehouse", level = 1, slot = 6 });
                state.buildings.buildingList.Add(new Building { id = state.player.id + "_b9", name = "reinforce", level = 1, slot = 9 });
                state.buildings.buildingList.Add(new Building { id = state.player.id + "_b12", name = "infantrycamp", level = 1, slot = 12 });
                state.buildings.buildingList.Add(new Building { id = state.player.id + "_b29", name = "farm", level = 1, slot = 29 });
                state.resBuildings.resBuildingList.Add(new ResBuilding { slot = 29, lastUpdatedAt = state.player.createAt });
                state.generals.generalList.Add(new General { id = NextId(state.player.id + "_g"), name = "general_1", level = 1, teamPosition = -1 });
                state.items.itemList.Add(new PlayerItem { name = "item_1", quantity = 1 });
                state.mails.category = MailCategory.MAIL_CATEGORY_MAILS;
                state.AddMail(new MailSummary { id = state.player.id + "_m1", mailType = MailType.SYSTEM_MAIL, senderId = "system", senderName = "system",
                    senderInfo = new RpPlayerInfo { playerId = "system", playerName = "system" },
                    subject = "welcome", summary = "welcome", recipientId = state.player.id, createdAt = (ulong)state.player.createAt }, new MailContent());
                account.players[realmId] = state;
                account.user.currentRealmId = realmId;
                return state;
            }
        }
    }
}
