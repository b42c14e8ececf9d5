// Stand-in for the game server: the answers of a general's growth, each paid as the general
// screens tell the player: a level up from the player's shared experience (general_level), not
// above the player's level; a skill level from skill books and silver (general_skill of the skill's
// level); an enhancement from growth points (general_growth). A rebirth, for a general grown in any
// of these ways, takes him back to level 1, his skills to level 1 and his enhancements to none, and
// gives back general_reborn's share of what they took (its gold consume paid). An evolve, once the
// enhancements reach general_evolve's need, takes its fragments and items; a skill is levelled once
// the evolves reach its unlock. A general is made from his fragments (general_fragment_state), and
// generals and fragments are decomposed into growth points. A general's detail is his and the
// equipment he wears, for any player's general.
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
                    if (skill.level == 0 && cost != null && general.evolveTimes < int.Parse(SkillEntry(general, skill.pos)[2]))
                    {
                        throw new Refusal(null, "skill " + skill.pos + " of " + general.name + " unlocks with more evolves");
                    }
                    if (cost == null)
                    {
                        throw new Refusal(null, "general " + general.name + " has no skill " + skill.pos + " of level " + skill.level);
                    }
                    PlayerItem books = mPlayer.items.itemList.Find(item => item.name == "skill_book");
                    int bookCost = int.Parse(cost["skill_book_cost"]);
                    ulong silverCost = ulong.Parse(cost["silver_cost"]);
                    if ((books != null ? books.quantity : 0) < bookCost || mPlayer.city.silver < silverCost)
                    {
                        throw new Refusal(null, "too few skill books or too little silver for skill " + skill.pos);
                    }
                    if (books != null)
                    {
                        books.quantity -= bookCost;
                    }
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
            var evolve = EvolveRow(general, general.evolveTimes + 1);
            if (evolve != null && general.enhanseTimes >= int.Parse(evolve["generl_revolution_need_gowth_level"]))
            {
                throw new Refusal(null, general.name + " evolves before his next enhancement");
            }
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
            if (general.level <= 1 && general.enhanseTimes == 0 && general.evolveTimes == 0 && !general.skillInfos.Exists(s => s.level > 1))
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
            long fragments = 0;
            for (int times = 1; times <= general.evolveTimes; times++)
            {
                var evolve = EvolveRow(general, times);
                fragments += long.Parse(evolve["general_revolution_fragment_need"]);
                foreach (string need in evolve["generl_revolution_item_need"].Split(';', StringSplitOptions.RemoveEmptyEntries))
                {
                    AddItem(need.Split(':')[0], (int)Math.Floor(int.Parse(need.Split(':')[1]) * double.Parse(reborn["general_reborn_item_multiply"])));
                }
            }
            AddFragments(general.name + "_fragment", (int)Math.Floor(fragments * double.Parse(reborn["general_reborn_fragment_multiply"])));
            general.level = 1;
            general.curexp = 0;
            general.enhanseTimes = 0;
            general.evolveTimes = 0;
            mPlayer.player.shareExp += (long)Math.Floor(exp * double.Parse(reborn["general_reborn_exp_multiply"]));
            mPlayer.player.growthPoint += (long)Math.Floor(growth * double.Parse(reborn["general_reborn_growth_multiply"]));
            mPlayer.city.silver += (ulong)Math.Floor(silver * double.Parse(reborn["general_reborn_silver_multiply"]));
            books = (long)Math.Floor(books * double.Parse(reborn["general_reborn_skill_book"]));
            if (books > 0)
            {
                AddItem("skill_book", (int)books);
            }
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.CITY, mPlayer.city);
            Send(ResponseId.PLAYER_ITEM_LIST, mPlayer.items);
            Send(ResponseId.GENERAL_FRAGMENT_LIST, mPlayer.generalFragments);
            Send(ResponseId.GENERAL_LIST, mPlayer.generals);
        }

        [Answers(RequestId.H_PUT_ENVOLE_GENERAL)]
        private void OnEvolveGeneral(RqGeneral rq)
        {
            General general = PlayerGeneral(rq.generalId);
            var evolve = EvolveRow(general, general.evolveTimes + 1);
            if (evolve == null || general.enhanseTimes != int.Parse(evolve["generl_revolution_need_gowth_level"]))
            {
                throw new Refusal(null, general.name + " is not enhanced to his next evolve");
            }
            string[][] needs = Array.ConvertAll(evolve["generl_revolution_item_need"].Split(';', StringSplitOptions.RemoveEmptyEntries), need => need.Split(':'));
            if (Array.Exists(needs, need => !mPlayer.items.itemList.Exists(i => i.name == need[0] && i.quantity >= int.Parse(need[1]))))
            {
                throw new Refusal(null, "too few items to evolve " + general.name);
            }
            AddFragments(general.name + "_fragment", -int.Parse(evolve["general_revolution_fragment_need"]));
            foreach (string[] need in needs)
            {
                AddItem(need[0], -int.Parse(need[1]));
            }
            general.evolveTimes++;
            Send(ResponseId.PLAYER_ITEM_LIST, mPlayer.items);
            Send(ResponseId.GENERAL_FRAGMENT_LIST, mPlayer.generalFragments);
            Send(ResponseId.GENERAL_INFO, new RpGeneralInfo { info = general });
        }

        /// <summary>
        /// A general not yet had, made of general_fragment_state's number of his fragments.
        /// </summary>
        [Answers(RequestId.H_PUT_COMPOSITE_GENERAL)]
        private void OnCompositeGeneral(RqCompositeGeneral rq)
        {
            var fragment = TableRow("general_fragment_state", "general_fragment_name", rq.type ?? string.Empty);
            string name = fragment["fragment_matching_general"];
            if (mPlayer.generals.generalList.Exists(g => g.name == name))
            {
                throw new Refusal(null, "the player has " + name);
            }
            AddFragments(rq.type, -int.Parse(fragment["generl_exchange_fragment"]));
            mPlayer.generals.generalList.Add(new General { id = mServer.State.NextId(mPlayer.player.id + "_g"), name = name, level = 1, teamPosition = -1 });
            Send(ResponseId.GENERAL_FRAGMENT_LIST, mPlayer.generalFragments);
            Send(ResponseId.GENERAL_LIST, mPlayer.generals);
        }

        /// <summary>
        /// The generals named (each in no team) and all the fragments of each kind named become
        /// growth points: a general the value of the fragments that make him, a fragment its value.
        /// </summary>
        [Answers(RequestId.H_PUT_DECOMPOSITE_GENERAL)]
        private void OnDecompositeGeneral(RqDeCompositeGeneral rq)
        {
            long growth = 0;
            List<General> generals = rq.generalIds.ConvertAll(PlayerGeneral);
            foreach (General general in generals)
            {
                if (general.teamPosition >= 0)
                {
                    throw new Refusal(null, general.name + " is in a team");
                }
                var fragment = TableRow("general_fragment_state", "fragment_matching_general", general.name);
                growth += long.Parse(fragment["generl_exchange_fragment"]) * long.Parse(fragment["general_fragment_value"]);
            }
            foreach (string type in rq.fragmentTypes)
            {
                GeneralFragment owned = mPlayer.generalFragments.list.Find(f => f.name == type);
                growth += (owned != null ? owned.quantity : 0) * long.Parse(TableRow("general_fragment_state", "general_fragment_name", type)["general_fragment_value"]);
            }
            mPlayer.generals.generalList.RemoveAll(generals.Contains);
            mPlayer.generalFragments.list.RemoveAll(f => rq.fragmentTypes.Contains(f.name));
            mPlayer.player.growthPoint += growth;
            Send(ResponseId.PLAYER, mPlayer.player);
            Send(ResponseId.GENERAL_LIST, mPlayer.generals);
            Send(ResponseId.GENERAL_FRAGMENT_LIST, mPlayer.generalFragments);
        }

        /// <summary>
        /// A general shared in chat (his id the detail's) or a player's top general (no detail id),
        /// of any player, with the pieces he wears.
        /// </summary>
        [Answers(RequestId.H_GET_GENERAL_DETAIL, RequestId.H_GET_GENERAL_DETAIL_BYGENERALID)]
        private void OnGeneralDetail(object rq)
        {
            RqGeneralDetail shared = rq as RqGeneralDetail;
            string id = shared != null ? shared.detailId : ((RqGeneralDetailByGeneralId)rq).generalId;
            foreach (PlayerState player in mServer.State.Players())
            {
                General general = player.generals.generalList.Find(g => g.id == id);
                if (general != null)
                {
                    RpGeneralDetail detail = new RpGeneralDetail { detailId = shared != null ? id : null, general = general };
                    detail.equipments.AddRange(player.equipments.equipmentList.FindAll(e => e.equipedOn == id));
                    Send(ResponseId.GENERAL_DETAIL, detail);
                    return;
                }
            }
            throw new Refusal(null, "no general " + id);
        }

        /// <summary>
        /// Adds to (or, with a negative count, takes from) the player's fragments of a kind; refused
        /// where he has too few.
        /// </summary>
        private void AddFragments(string name, int count)
        {
            GeneralFragment owned = mPlayer.generalFragments.list.Find(f => f.name == name);
            if ((owned != null ? owned.quantity : 0) + count < 0)
            {
                throw new Refusal(null, "too few " + name);
            }
            if (owned == null && count > 0)
            {
                mPlayer.generalFragments.list.Add(owned = new GeneralFragment { name = name });
            }
            if (owned != null && (owned.quantity += count) == 0)
            {
                mPlayer.generalFragments.list.Remove(owned);
            }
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
            string[] entry = SkillEntry(general, pos);
            return entry == null ? null : mServer.Table("general_skill").Find(r => r["skill_id"] == entry[1] && r["skill_level"] == level.ToString());
        }

        /// <summary>
        /// The general's position:skill:unlock entry of general_stats at a position, or null.
        /// </summary>
        private string[] SkillEntry(General general, uint pos)
        {
            foreach (string entry in GeneralStats(general)["skill_informationArr"].Split(';'))
            {
                string[] parts = entry.Split(':');
                if (parts.Length == 3 && parts[0] == pos.ToString())
                {
                    return parts;
                }
            }
            return null;
        }

        /// <summary>
        /// The general_evolve row of the general's quality for an evolve, or null.
        /// </summary>
        private Dictionary<string, string> EvolveRow(General general, int times)
        {
            string quality = GeneralStats(general)["general_quality"];
            return mServer.Table("general_evolve").Find(row => row["generl_revolution_level"] == times.ToString() && row["general_quality"] == quality);
        }
    }
}
