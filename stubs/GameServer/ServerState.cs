// Stand-in for the game server: the accounts and players it keeps in memory, one account per
// device id and at most one player per realm.
using System;
using System.Collections.Generic;
using proto_structs;

namespace GameServer
{
    public class PlayerState
    {
        public RpPlayer player;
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
                account.players[realmId] = state;
                account.user.currentRealmId = realmId;
                return state;
            }
        }
    }
}
