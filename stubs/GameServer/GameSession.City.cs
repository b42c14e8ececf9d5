// Stand-in for the game server: the city's answers. An upgrade raises the building a level (a
// slot the city's block table names but the city has no building on gets that building; a
// satellite city's slot makes its job a satellite city building job), a
// training adds the troops, a dismissal takes them away, a research raises its level. Each takes
// the food, wood and silver of its table row from the city, or, done at once (instant), the gold
// those and its time are worth. Each is a job (JOB_INFO) that lasts the time of its table row
// (city_building's need_time in thousandths, troop_stats' need_time in thousandths a troop,
// research's need_time in seconds), or none for the instant and free requests; at its end the kept
// list it changed is sent, then JOB_COMPLETE. The speed-up ends a job at once, for the gold its time
// left costs unless the time left is within the VIP free time. A resource building makes its
// building_<name> table's rate an hour up to its collect limit; a gather takes what the buildings
// of a resource have made into the city.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using common;
using Newtonsoft.Json;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        /// <summary>
        /// The resource each resource building makes.
        /// </summary>
        private static readonly Dictionary<string, ResourceType> RESOURCE_BUILDINGS = new Dictionary<string, ResourceType>
        {
            { "farm", ResourceType.RES_FOOD },
            { "loggingcamp", ResourceType.RES_WOOD },
            { "home", ResourceType.RES_SILVER },
        };

        [Answers(RequestId.H_PUT_UPGRADE_BUILDING)]
        private void OnUpgradeBuilding(RqBuilding rq)
        {
            UpgradeBuilding(rq, true, false);
        }

        [Answers(RequestId.H_FREE_UPGRADE_BUILDING)]
        private void OnFreeUpgradeBuilding(RqBuilding rq)
        {
            UpgradeBuilding(rq, false, false);
        }

        [Answers(RequestId.H_INSTANCE_UPGRADE_BUILDING)]
        private void OnInstantUpgradeBuilding(RqBuilding rq)
        {
            UpgradeBuilding(rq, false, true);
        }

        private void UpgradeBuilding(RqBuilding rq, bool timed, bool instant)
        {
            Building building = mPlayer.buildings.buildingList.Find(b => b.slot == rq.slot);
            if (building == null)
            {
                var block = mServer.Table("city_block").Find(row => row["block"] == rq.slot.ToString());
                if (block == null)
                {
                    throw new Refusal(null, "the city has no slot " + rq.slot);
                }
                building = new Building { id = mServer.State.NextId("building"), name = block["building"].Split(';')[0], slot = rq.slot };
            }
            var next = mServer.Table("city_building").Find(row => row["name"] == building.name && row["level"] == (building.level + 1).ToString());
            if (next == null)
            {
                throw new Refusal(null, building.name + " has no level " + (building.level + 1));
            }
            // The time as the building detail prices it: whole seconds, before rounding up.
            Charge(next, 1, instant, long.Parse(next["need_time"]) / 1000);
            bool resource = RESOURCE_BUILDINGS.ContainsKey(building.name);
            StartJob(OuterCityProxy.GetSlotJobType(rq.slot), new { slot = rq.slot }, timed ? (long)Math.Ceiling(long.Parse(next["need_time"]) / 1000.0) : 0, () =>
            {
                if (!mPlayer.buildings.buildingList.Contains(building))
                {
                    mPlayer.buildings.buildingList.Add(building);
                }
                if (resource)
                {
                    // What it made at its old level is kept; it makes at its new rate from now.
                    ResBuilding store = Store(building);
                    store.value = Made(building, store);
                    store.lastUpdatedAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                }
                building.level++;
                // A building quest may be done now.
                Quests();
            }, resource ? new[] { ResponseId.BUILDING_LIST, ResponseId.RES_BUILDING_LIST, ResponseId.QUESTS } : new[] { ResponseId.BUILDING_LIST, ResponseId.QUESTS });
        }

        [Answers(RequestId.H_GATHER_RES_BY_TYPE)]
        private void OnGatherRes(RqGatherResByType rq)
        {
            ulong gathered = 0;
            foreach (Building building in mPlayer.buildings.buildingList)
            {
                ResourceType made;
                if (RESOURCE_BUILDINGS.TryGetValue(building.name, out made) && made == rq.type)
                {
                    ResBuilding store = Store(building);
                    gathered += Made(building, store);
                    store.value = 0;
                    store.lastUpdatedAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                }
            }
            switch (rq.type)
            {
                case ResourceType.RES_FOOD: mPlayer.city.food += gathered; break;
                case ResourceType.RES_WOOD: mPlayer.city.wood += gathered; break;
                case ResourceType.RES_SILVER: mPlayer.city.silver += gathered; break;
                default: throw new Refusal(null, "no building makes " + rq.type);
            }
            Send(ResponseId.CITY, mPlayer.city);
            Send(ResponseId.RES_BUILDING_LIST, mPlayer.resBuildings);
        }

        /// <summary>
        /// The store of a resource building, empty from now where it has none yet.
        /// </summary>
        private ResBuilding Store(Building building)
        {
            ResBuilding store = mPlayer.resBuildings.resBuildingList.Find(r => r.slot == building.slot);
            if (store == null)
            {
                store = new ResBuilding { slot = building.slot, lastUpdatedAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
                mPlayer.resBuildings.resBuildingList.Add(store);
            }
            return store;
        }

        /// <summary>
        /// What a resource building holds now: its store and what its level's rate (an hour) has
        /// made since, up to its level's collect limit.
        /// </summary>
        private ulong Made(Building building, ResBuilding store)
        {
            string resource = ResourceName(building);
            var row = RateRow(building);
            if (row == null)
            {
                return store.value;
            }
            long seconds = Math.Max(0, DateTimeOffset.UtcNow.ToUnixTimeSeconds() - store.lastUpdatedAt);
            ulong made = store.value + (ulong)Math.Floor(seconds * double.Parse(row[resource + "_rate"]) / 3600);
            return Math.Min(made, ulong.Parse(row[resource + "_collectlimit"]));
        }

        /// <summary>
        /// The resource a resource building makes, as its table names it: food, wood or silver.
        /// </summary>
        private static string ResourceName(Building building)
        {
            return RESOURCE_BUILDINGS[building.name].ToString().Substring("RES_".Length).ToLower();
        }

        /// <summary>
        /// The building_<name> row of a resource building's level, or null.
        /// </summary>
        private Dictionary<string, string> RateRow(Building building)
        {
            return mServer.Table("building_" + building.name).Find(r => r[building.name + "_lv"] == building.level.ToString());
        }

        [Answers(RequestId.H_TRAIN_UNIT)]
        private void OnTrainUnit(RqTraining rq)
        {
            TrainUnit(rq, true);
        }

        [Answers(RequestId.H_INSTANCE_TRAIN_UNIT)]
        private void OnInstantTrainUnit(RqTraining rq)
        {
            TrainUnit(rq, false);
        }

        private void TrainUnit(RqTraining rq, bool timed)
        {
            LevelInfo troops = Troops(rq);
            var stats = mServer.Table("troop_stats").Find(row => row["troop_name"] == rq.type && row["troop_level"] == rq.level.ToString());
            if (stats == null)
            {
                throw new Refusal(null, "no troop " + rq.type + " of level " + rq.level);
            }
            long seconds = (long)Math.Ceiling(long.Parse(stats["need_time"]) * (double)rq.quantity / 1000);
            Charge(stats, rq.quantity, !timed, seconds);
            // The unit list names the troop from its training's start: the military overview
            // counts a training into its troop's entry.
            Send(ResponseId.UNIT_LIST, mPlayer.units);
            StartJob(JobVO.JobType.Training, new JobVO.TrainingJobArgs { type = rq.type, level = rq.level, quantity = (int)rq.quantity },
                timed ? seconds : 0, () => troops.count += rq.quantity, ResponseId.UNIT_LIST);
        }

        [Answers(RequestId.H_DISSMISS_UNIT)]
        private void OnDismissUnit(RqTraining rq)
        {
            LevelInfo troops = Troops(rq);
            if (rq.quantity > troops.count)
            {
                throw new Refusal(null, "only " + troops.count + " " + rq.type + " of level " + rq.level);
            }
            troops.count -= rq.quantity;
            Send(ResponseId.UNIT_LIST, mPlayer.units);
        }

        /// <summary>
        /// The kept troops of the request's type (a field of the unit list by its name) and level.
        /// </summary>
        private LevelInfo Troops(RqTraining rq)
        {
            PropertyInfo field = rq.type == null ? null
                : typeof(RpUnitList).GetProperty(rq.type, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (field == null || field.PropertyType != typeof(Unit))
            {
                throw new Refusal(null, "no troop type " + rq.type);
            }
            Unit unit = (Unit)field.GetValue(mPlayer.units);
            if (unit == null)
            {
                unit = new Unit();
                field.SetValue(mPlayer.units, unit);
            }
            LevelInfo troops = unit.LevelList.Find(level => level.Level == rq.level);
            if (troops == null)
            {
                troops = new LevelInfo { Level = rq.level };
                unit.LevelList.Add(troops);
            }
            return troops;
        }

        [Answers(RequestId.H_UPGRADE_RESEARCH)]
        private void OnUpgradeResearch(RqResearch rq)
        {
            UpgradeResearch(rq, true);
        }

        [Answers(RequestId.H_INSTANCE_UPGRADE_RESEARCH)]
        private void OnInstantUpgradeResearch(RqResearch rq)
        {
            UpgradeResearch(rq, false);
        }

        private void UpgradeResearch(RqResearch rq, bool timed)
        {
            mPlayer.researches = mPlayer.researches ?? new RpResearchList();
            Research research = mPlayer.researches.researchList.Find(r => r.name == rq.name);
            if (research == null)
            {
                research = new Research { name = rq.name };
                mPlayer.researches.researchList.Add(research);
            }
            var next = mServer.Table("research").Find(row => row["research_name"] == rq.name && row["research_level"] == (research.level + 1).ToString());
            if (next == null)
            {
                throw new Refusal(null, rq.name + " has no level " + (research.level + 1));
            }
            Charge(next, 1, !timed, long.Parse(next["need_time"]));
            StartJob(JobVO.JobType.Research, new { name = rq.name }, timed ? long.Parse(next["need_time"]) : 0,
                () => research.level++, ResponseId.RESEARCH_LIST);
        }

        /// <summary>
        /// The speed-up: the job ends now. A building (of the city or a satellite city) or research
        /// job whose time left is within the VIP free time ends for nothing, any other for the gold
        /// its time left costs.
        /// </summary>
        [Answers(RequestId.H_PUT_INSTNANT_JOB)]
        private void OnInstantJob(RqInstantJob rq)
        {
            Job job;
            if (!mPlayer.jobs.TryGetValue(rq.id ?? string.Empty, out job))
            {
                throw new Refusal(null, "no job " + rq.id);
            }
            long left = Math.Max(0, (long)job.info.runAt - DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            JobVO.JobType type = (JobVO.JobType)job.info.type;
            bool free = (type == JobVO.JobType.Building || type == JobVO.JobType.SatelliteCityBuilding || type == JobVO.JobType.Research) && left <= FreeSeconds();
            if (!free)
            {
                Pay(ItemType.ITEM_GOLD, InstantGold(left));
                Send(ResponseId.PLAYER, mPlayer.player);
            }
            EndJob(mPlayer, job);
        }

        /// <summary>
        /// The time a job may have left and still end for nothing: five minutes and the free time
        /// of the player's VIP level (the last level whose recharge his VIP experience reaches).
        /// </summary>
        private long FreeSeconds()
        {
            return 300 + long.Parse(VipRow()["free_time"]);
        }

        /// <summary>
        /// The vip row of the player's VIP level: the last level whose recharge his VIP experience
        /// reaches.
        /// </summary>
        private Dictionary<string, string> VipRow()
        {
            return mServer.Table("vip").FindLast(row => ulong.Parse(row["need_recharge_gold"]) <= mPlayer.player.vipExperience);
        }

        /// <summary>
        /// The gold that ends a job with the seconds left, and buys the food, wood and silver given,
        /// as the client's CityProxy.GetInstantBuildRubyByProductRate reckons it: 60 an hour of
        /// time and 60 an hour's making of each resource (the city's rate, at least 130000),
        /// each rounded up, less a discount that grows with the price down to half.
        /// </summary>
        private ulong InstantGold(long seconds, ulong food = 0, ulong wood = 0, ulong silver = 0)
        {
            double gold = Math.Ceiling(seconds * 60 / 3600.0) + Math.Ceiling(food * 60.0 / HourlyRate(ResourceType.RES_FOOD)
                + wood * 60.0 / HourlyRate(ResourceType.RES_WOOD) + silver * 60.0 / HourlyRate(ResourceType.RES_SILVER));
            return (ulong)Math.Ceiling(gold * Math.Max(0.5, 50000 / (50000 + gold)));
        }

        /// <summary>
        /// What the city's buildings of a resource make an hour at their levels, at least 130000
        /// (CityProxy.MIN_RESOURCE_PRODUCT_RATE).
        /// </summary>
        private double HourlyRate(ResourceType type)
        {
            double rate = 0;
            foreach (Building building in mPlayer.buildings.buildingList)
            {
                ResourceType made;
                var row = RESOURCE_BUILDINGS.TryGetValue(building.name, out made) && made == type ? RateRow(building) : null;
                rate += row != null ? double.Parse(row[ResourceName(building) + "_rate"]) : 0;
            }
            return Math.Max(rate, 130000);
        }

        /// <summary>
        /// Takes the cost of a table row's need_food, need_wood and need_silver, quantity times:
        /// from the city, refused where it holds less; or, for a request done at once (instant),
        /// the gold those and the seconds it saves are worth, refused without it.
        /// </summary>
        private void Charge(Dictionary<string, string> row, ulong quantity, bool instant, long seconds)
        {
            ulong food = ulong.Parse(row["need_food"]) * quantity, wood = ulong.Parse(row["need_wood"]) * quantity,
                silver = ulong.Parse(row["need_silver"]) * quantity;
            if (instant)
            {
                Pay(ItemType.ITEM_GOLD, InstantGold(seconds, food, wood, silver));
                Send(ResponseId.PLAYER, mPlayer.player);
                return;
            }
            if (mPlayer.city.food < food || mPlayer.city.wood < wood || mPlayer.city.silver < silver)
            {
                throw new Refusal(null, "the city has not the " + food + " food, " + wood + " wood and " + silver + " silver it takes");
            }
            mPlayer.city.food -= food;
            mPlayer.city.wood -= wood;
            mPlayer.city.silver -= silver;
            Send(ResponseId.CITY, mPlayer.city);
        }

        /// <summary>
        /// A job of the type with its args (JSON, as JobVO reads them) that ends in seconds: its
        /// JOB_INFO now, and at its end what it changes, the kept messages named and JOB_COMPLETE.
        /// A job of no time ends at once. Gives the job's info.
        /// </summary>
        private RpJobInfo StartJob(JobVO.JobType type, object args, long seconds, Action end, params ResponseId[] changed)
        {
            RpJobInfo info = new RpJobInfo();
            info.id = mServer.State.NextId("job");
            info.type = (int)type;
            info.args = JsonConvert.SerializeObject(args);
            info.duration = (uint)seconds;
            info.runAt = (ulong)(DateTimeOffset.UtcNow.ToUnixTimeSeconds() + seconds);
            Job job = new Job { info = info, end = end, changed = changed };
            mPlayer.jobs[info.id] = job;
            Send(ResponseId.JOB_INFO, info);
            if (seconds <= 0)
            {
                EndJob(mPlayer, job);
            }
            else if (mPlayer.jobClock == null)
            {
                PlayerState player = mPlayer;
                player.jobClock = new Timer(state => OnJobClock(player), null, 500, 500);
            }
            return info;
        }

        private void EndJob(PlayerState player, Job job)
        {
            player.jobs.Remove(job.info.id);
            job.end();
            foreach (ResponseId changed in job.changed)
            {
                mServer.Push(p => p == player, changed, player.Message(changed));
            }
            mServer.Push(p => p == player, ResponseId.JOB_COMPLETE, new RpJobComplete { completedJobId = job.info.id });
        }

        /// <summary>
        /// The jobs whose time has come end.
        /// </summary>
        private void OnJobClock(PlayerState player)
        {
            lock (mServer.State)
            {
                ulong now = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                foreach (Job job in new List<Job>(player.jobs.Values))
                {
                    if (job.info.runAt <= now)
                    {
                        EndJob(player, job);
                    }
                }
            }
        }
    }
}
