// Stand-in for the game server: the answers of a general's growth, each paid as the general
// screens tell the player: a level up from the player's shared experience (general_level), not
// above the player's level; a skill level from skill books and silver (general_skill of the skill's
// level); an enhancement from growth points (general_growth). A rebirth, for a general grown in any
// of these ways, takes him back to level 1, his skills to level 1 and his enhancements to none, and
// gives back general_reborn's share of what they took (its gold consume paid). Evolving is not
// answered here.
using System;
using System.Collections.Generic;
using common;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [Answers(RequestId.H_UPGRADE_GENERAL)]
        private void OnUpgradeGeneral(RqUpgradeGeneral rq)
        {
            General general = PlayerGeneral(rq.generalId);
            int levels = 0;
            for (; levels < Math.Max(1, rq.times); levels++)
            {
                var next = mServer.Table("general_level").Find(row => row["general_lv"] == (general.level + 1).ToString());
                if (next == null || general.level >= mPlayer.player.level || general.curexp + mPlayer.player.shareExp < long.Parse(next["general_exp"]))
                {
                    break;
                }
                mPlayer.player.shareExp -= long.Parse(next["general_exp"]) - general.curexp;
                general.curexp = 0;
                general.level++;
            }
            if (levels == 0)
            {
                throw new Refusal(null, "general " + general.name + " cannot rise above level " + general.level);
            }
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.GENERAL_INFO, new RpGeneralInfo { info = general });
        }

        [Answers(RequestId.H_PUT_UPGRADE_GENERAL_SKILL)]
        private void OnUpgradeGeneralSkill(RqUpgradeGeneralSkill rq)
        {
            General general = PlayerGeneral(rq.generalId);
            foreach (GeneralSkillInfo incr in rq.incrSkills)
            {
                GeneralSkillInfo skill = general.skillInfos.Find(s => s.pos == incr.pos);
                if (skill == null)
                {
                    general.skillInfos.Add(skill = new GeneralSkillInfo { pos = incr.pos });
                }
                for (uint i = 0; i < incr.level; i++)
                {
                    var cost = SkillRow(general, skill.pos, skill.level);
                    if (cost == null)
                    {
                        throw new Refusal(null, "general " + general.name + " has no skill " + skill.pos + " of level " + skill.level);
                    }
                    PlayerItem books = mPlayer.items.itemList.Find(item => item.name == "skill_book");
                    int bookCost = int.Parse(cost["skill_book_cost"]);
                    ulong silverCost = ulong.Parse(cost["silver_cost"]);
                    if (books == null || books.quantity < bookCost || mPlayer.city.silver < silverCost)
                    {
                        throw new Refusal(null, "too few skill books or too little silver for skill " + skill.pos);
                    }
                    books.quantity -= bookCost;
                    mPlayer.city.silver -= silverCost;
                    skill.level++;
                }
            }
            Send(ResponseId.CITY, mPlayer.city);
            Send(ResponseId.PLAYER_ITEM_LIST, mPlayer.items);
            Send(ResponseId.GENERAL_INFO, new RpGeneralInfo { info = general });
        }

        [Answers(RequestId.H_PUT_ENHANCE_GENERAL)]
        private void OnEnhanceGeneral(RqGeneral rq)
        {
            General general = PlayerGeneral(rq.generalId);
            var next = GrowthRow(general, general.enhanseTimes + 1);
            if (next == null || mPlayer.player.growthPoint < long.Parse(next["generl_gowth_need_value"]))
            {
                throw new Refusal(null, "too few growth points to enhance " + general.name);
            }
            mPlayer.player.growthPoint -= long.Parse(next["generl_gowth_need_value"]);
            general.enhanseTimes++;
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.GENERAL_INFO, new RpGeneralInfo { info = general });
        }

        [Answers(RequestId.H_PUT_REBORN_GENERAL)]
        private void OnRebornGeneral(RqGeneral rq)
        {
            General general = PlayerGeneral(rq.generalId);
            if (general.level <= 1 && general.enhanseTimes == 0 && !general.skillInfos.Exists(s => s.level > 1))
            {
                throw new Refusal(null, "general " + general.name + " has not grown");
            }
            var reborn = mServer.Table("general_reborn").Find(row => row["general_quality"] == GeneralStats(general)["general_quality"]);
            foreach (string consume in reborn["general_reborn_consume"].Split(';'))
            {
                string[] parts = consume.Split(':');
                if (parts.Length == 3 && parts[0] == ((int)ItemType.ITEM_GOLD).ToString())
                {
                    Pay(ItemType.ITEM_GOLD, ulong.Parse(parts[2]));
                }
            }
            long exp = general.curexp, growth = 0, silver = 0, books = 0;
            for (int level = 1; level <= general.level; level++)
            {
                exp += long.Parse(mServer.Table("general_level").Find(row => row["general_lv"] == level.ToString())["general_exp"]);
            }
            for (int times = 1; times <= general.enhanseTimes; times++)
            {
                growth += long.Parse(GrowthRow(general, times)["generl_gowth_need_value"]);
            }
            foreach (GeneralSkillInfo skill in general.skillInfos)
            {
                for (uint level = 2; level <= skill.level; level++)
                {
                    var row = SkillRow(general, skill.pos, level);
                    silver += row != null ? long.Parse(row["silver_cost"]) : 0;
                    books += row != null ? long.Parse(row["skill_book_cost"]) : 0;
                }
                skill.level = Math.Min(skill.level, 1);
            }
            general.level = 1;
            general.curexp = 0;
            general.enhanseTimes = 0;
            mPlayer.player.shareExp += (long)Math.Floor(exp * double.Parse(reborn["general_reborn_exp_multiply"]));
            mPlayer.player.growthPoint += (long)Math.Floor(growth * double.Parse(reborn["general_reborn_growth_multiply"]));
            mPlayer.city.silver += (ulong)Math.Floor(silver * double.Parse(reborn["general_reborn_silver_multiply"]));
            books = (long)Math.Floor(books * double.Parse(reborn["general_reborn_growth_multiply"]));
            if (books > 0)
            {
                AddItem("skill_book", (int)books);
            }
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.CITY, mPlayer.city);
            Send(ResponseId.PLAYER_ITEM_LIST, mPlayer.items);
            Send(ResponseId.GENERAL_LIST, mPlayer.generals);
        }

        private General PlayerGeneral(string id)
        {
            General general = mPlayer.generals.generalList.Find(g => g.id == id);
            if (general == null)
            {
                throw new Refusal(null, "no general " + id);
            }
            return general;
        }

        private Dictionary<string, string> GeneralStats(General general)
        {
            return mServer.Table("general_stats").Find(row => row["general_name"] == general.name);
        }

        /// <summary>
        /// The general_growth row of the general's quality for an enhancement, or null.
        /// </summary>
        private Dictionary<string, string> GrowthRow(General general, int times)
        {
            string quality = GeneralStats(general)["general_quality"];
            return mServer.Table("general_growth").Find(row => row["generl_gowth_level"] == times.ToString() && row["general_quality"] == quality);
        }

        /// <summary>
        /// The general_skill row of the skill the general has at a position (general_stats'
        /// position:skill:unlock entries), at a level, or null.
        /// </summary>
        private Dictionary<string, string> SkillRow(General general, uint pos, uint level)
        {
            foreach (string entry in GeneralStats(general)["skill_informationArr"].Split(';'))
            {
                string[] parts = entry.Split(':');
                if (parts.Length == 3 && parts[0] == pos.ToString())
                {
                    return mServer.Table("general_skill").Find(r => r["skill_id"] == parts[1] && r["skill_level"] == level.ToString());
                }
            }
            return null;
        }
    }
}
