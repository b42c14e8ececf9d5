// Stand-in for the game server: a player's profile (their own or another player's, from the
// players it keeps, with their alliance and the record of the battles they fought) and the changes
// to name and icon (a rename after the first paid in gold, as the rename dialog asks); the glory
// upgrade: the next rank of player_nobility for the glory it takes.
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        /// <summary>
        /// The player of the id, or this connection's player for none; a refusal where no player
        /// has the id.
        /// </summary>
        private PlayerState FindPlayer(string playerId)
        {
            if (string.IsNullOrEmpty(playerId))
            {
                return mPlayer;
            }
            PlayerState found = mServer.State.Players().Find(p => p.player.id == playerId);
            if (found == null)
            {
                throw new Refusal(null, "no player " + playerId);
            }
            return found;
        }

        [Answers(RequestId.H_GET_PLAYER_DETAIL_INFO)]
        private void OnPlayerDetailInfo(RqGetPlayerDetailInfo rq)
        {
            PlayerState found = FindPlayer(rq.playerId);
            RpPlayerDetailInfo record = found.battleRecord;
            RpPlayerDetailInfo rp = new RpPlayerDetailInfo { killTroopCount = record.killTroopCount, loseTroopCount = record.loseTroopCount, attackWinTimes = record.attackWinTimes,
                attackLoseTimes = record.attackLoseTimes, defenseWinTimes = record.defenseWinTimes, defenseLoseTimes = record.defenseLoseTimes };
            rp.playerId = found.player.id;
            rp.playerName = found.player.name;
            rp.playerIcon = found.player.icon;
            rp.playerLevel = found.player.level;
            rp.playerExp = found.player.exp;
            rp.allianceId = found.player.allianceId;
            if (found.alliance != null)
            {
                rp.allianceName = found.alliance.info.name;
                rp.allianceTag = found.alliance.info.tag;
                rp.allianceFlag = found.alliance.info.flag;
            }
            rp.camp = found.player.campType;
            rp.featsLevel = found.player.featsLevel;
            foreach (General general in found.generals.generalList)
            {
                rp.topGeneral.Add(new SimpleGeneral { generalId = general.id, name = general.name, level = general.level, evolveTimes = general.evolveTimes });
            }
            Send(ResponseId.PLAYER_DETAIL_INFO, rp);
        }

        [Answers(RequestId.H_GET_PLAYER_SIMPLE_INFO)]
        private void OnPlayerSimpleInfo(RqGetPlayerSimpleInfo rq)
        {
            Send(ResponseId.PLAYER_SIMPLE_INFO, new RpPlayerSimpleInfo { playerInfo = FindPlayer(rq.playerId).Info() });
        }

        [Answers(RequestId.H_PLAYER_INFO_OPERATION)]
        private void OnPlayerInfoOperation(RqPlayerInfoOperation rq)
        {
            bool taken = rq.playerName != null && mServer.State.Players().Exists(p => p != mPlayer && p.player.name == rq.playerName);
            switch (rq.type)
            {
                case PlayerInfoOperationType.CHECK_PLAYER_NAME:
                    Send(ResponseId.CHECK_PLAYER_NAME, new RpCheckPlayerName { isOk = !taken, errorMessage = taken ? "name taken: " + rq.playerName : null });
                    return;
                case PlayerInfoOperationType.CHANGE_PLAYER_NAME:
                    if (taken || string.IsNullOrEmpty(rq.playerName))
                    {
                        throw new Refusal(null, "name taken or empty: " + rq.playerName);
                    }
                    if (mPlayer.player.nameChangedTimes > 0)
                    {
                        Pay(ItemType.ITEM_GOLD, PlayerInfoProxy.ReanmeCostGold);
                    }
                    mPlayer.player.name = rq.playerName;
                    mPlayer.player.nameChangedTimes++;
                    break;
                case PlayerInfoOperationType.CHANGE_PLAYER_ICON:
                    mPlayer.player.icon = rq.playerIcon;
                    break;
                case PlayerInfoOperationType.CHANGE_PLAYER_NOTSHOWIPPOS:
                    mPlayer.player.notShowIpPos = rq.notShowIPPos;
                    break;
            }
            Send(ResponseId.PLAYER, mPlayer.player);
        }

        /// <summary>
        /// The player's next glory rank (the player_nobility row after his featsLevel), for the
        /// glory (feats) its need_feats takes; refused past the last rank or without that glory.
        /// </summary>
        [Answers(RequestId.H_PUT_UPGRADE_FEATS_LEVEL)]
        private void OnUpgradeFeatsLevel(RqData rq)
        {
            Dictionary<string, string> next = TableRow("player_nobility", "nobility_id", (mPlayer.player.featsLevel + 1).ToString());
            uint price = uint.Parse(next["need_feats"]);
            if (mPlayer.player.feats < price)
            {
                throw new Refusal(null, "rank " + next["nobility_id"] + " takes " + price + " glory");
            }
            mPlayer.player.feats -= price;
            mPlayer.player.featsLevel++;
            Send(ResponseId.PLAYER, mPlayer.player);
        }
    }
}
