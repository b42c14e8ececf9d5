// Stand-in for the game server: the login's answers after the device registration (announcements,
// realm list, camp list, create or log in a player).
using System;
using System.Reflection;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [Answers(RequestId.H_GET_ANNOUNCEMENT_LIST)]
        private void OnAnnouncementList(RqData rq)
        {
            Send(ResponseId.ANNOUNCEMENT_LIST, new RpAnnouncementList());
        }

        [Answers(RequestId.H_GET_REALM_LIST)]
        private void OnRealmList(RqData rq)
        {
            Realm realm = new Realm();
            realm.id = ServerState.REALM_ID;
            realm.name = "Realm " + ServerState.REALM_ID;
            realm.status = RealmStatus.REALM_STATUS_NORMAL;
            PlayerState player;
            if (mAccount.players.TryGetValue(realm.id, out player))
            {
                realm.hasPlayer = true;
                RealmPlayer realmPlayer = new RealmPlayer();
                realmPlayer.playerId = player.player.id;
                realm.playerList.Add(realmPlayer);
            }

            RpRealmList rp = new RpRealmList();
            rp.realmList.Add(realm);
            Send(ResponseId.REALM_LIST, rp);
        }

        [Answers(RequestId.H_CAMP_STATUS_LIST)]
        private void OnCampStatusList(RqCampStatusList rq)
        {
            RpCampStatusList rp = new RpCampStatusList();
            foreach (CampType camp in Enum.GetValues(typeof(CampType)))
            {
                CampStatus status = new CampStatus();
                status.campType = camp;
                status.enabled = true;
                rp.campList.Add(status);
            }
            rp.recommended = rp.campList[(int)(rq.realmId % (uint)rp.campList.Count)].campType;
            Send(ResponseId.CAMP_STATUS_LIST, rp);
        }

        [Answers(RequestId.H_CREATE_USER)]
        private void OnCreateUser(RqCreateUser rq)
        {
            Account account = mServer.State.FindByToken(rq.token);
            if (account == null || account != mAccount)
            {
                throw new Refusal(ErrorId.E_FALIED_AUTH_MIDDLEWARE, "bad token");
            }
            if (!account.players.TryGetValue(rq.realmId, out mPlayer))
            {
                mPlayer = mServer.State.CreatePlayer(account, rq.realmId, (CampType)rq.camp);
                if (!rq.skipFte)
                {
                    PlayTutorial();
                }
            }
            SendLoginData();
        }

        [Answers(RequestId.H_USER_LOGIN)]
        private void OnUserLogin(RqUserLogin rq)
        {
            Account account = mServer.State.FindByToken(rq.token);
            PlayerState player;
            if (account == null || account != mAccount || !account.players.TryGetValue(rq.realmId, out player)
                || (rq.playerId != null && rq.playerId != player.player.id))
            {
                throw new Refusal(ErrorId.E_USER_NOT_EXIST_FOR_ID, "no such player");
            }
            mPlayer = player;
            SendLoginData();
        }

        /// <summary>
        /// What the areas' [AtLogin] methods make, the player's data, the lists the screens wait for
        /// and the chat lines of the player's channels, then LOGIN_DATA (the client's login
        /// completes on it) and LOGIN_COMPLETE.
        /// </summary>
        private void SendLoginData()
        {
            Quests();
            foreach (MethodInfo method in typeof(GameSession).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (method.GetCustomAttribute<AtLoginAttribute>() != null)
                {
                    method.Invoke(this, null);
                }
            }
            foreach (var pair in mPlayer.LoginMessages())
            {
                Send(pair.Key, pair.Value);
            }
            SendKeptChat();
            Send(ResponseId.LOGIN_DATA, new RpLoginData());
            Send(ResponseId.LOGIN_COMPLETE, new RpLoginComplete());
        }
    }
}
