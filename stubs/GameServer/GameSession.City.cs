// Stand-in for the game server: the city's answers. An upgrade raises the building a level (a
// slot the city's block table names but the city has no building on gets that building), a
// training adds the troops, a dismissal takes them away, a research raises its level. Nothing
// costs or takes time: each job is sent (JOB_INFO) and ends (JOB_COMPLETE) at once, the kept
// list it changed sent between.
using System;
using System.Reflection;
using common;
using Newtonsoft.Json;
using proto_structs;

namespace GameServer
{
    public partial class GameSession
    {
        [Answers(RequestId.H_PUT_UPGRADE_BUILDING, RequestId.H_INSTANCE_UPGRADE_BUILDING, RequestId.H_FREE_UPGRADE_BUILDING)]
        private void OnUpgradeBuilding(RqBuilding rq)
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
                mPlayer.buildings.buildingList.Add(building);
            }
            building.level++;
            RunJob(JobVO.JobType.Building, new { slot = rq.slot }, ResponseId.BUILDING_LIST, mPlayer.buildings);
            // A building quest may be done now.
            Send(ResponseId.QUESTS, Quests());
        }

        [Answers(RequestId.H_TRAIN_UNIT, RequestId.H_INSTANCE_TRAIN_UNIT)]
        private void OnTrainUnit(RqTraining rq)
        {
            LevelInfo troops = Troops(rq);
            troops.count += rq.quantity;
            RunJob(JobVO.JobType.Training, new JobVO.TrainingJobArgs { type = rq.type, level = rq.level, quantity = (int)rq.quantity },
                ResponseId.UNIT_LIST, mPlayer.units);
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

        [Answers(RequestId.H_UPGRADE_RESEARCH, RequestId.H_INSTANCE_UPGRADE_RESEARCH)]
        private void OnUpgradeResearch(RqResearch rq)
        {
            mPlayer.researches = mPlayer.researches ?? new RpResearchList();
            Research research = mPlayer.researches.researchList.Find(r => r.name == rq.name);
            if (research == null)
            {
                research = new Research { name = rq.name };
                mPlayer.researches.researchList.Add(research);
            }
            research.level++;
            RunJob(JobVO.JobType.Research, new { name = rq.name }, ResponseId.RESEARCH_LIST, mPlayer.researches);
        }

        /// <summary>
        /// Every job ends as it starts, so the speed-up of one the client still shows ends it.
        /// </summary>
        [Answers(RequestId.H_PUT_INSTNANT_JOB)]
        private void OnInstantJob(RqInstantJob rq)
        {
            Send(ResponseId.JOB_COMPLETE, new RpJobComplete { completedJobId = rq.id });
        }

        /// <summary>
        /// A job of the type with its args (JSON, as JobVO reads them), ended at once: JOB_INFO,
        /// the kept message it changed, JOB_COMPLETE.
        /// </summary>
        private void RunJob(JobVO.JobType type, object args, ResponseId changed, object message)
        {
            RpJobInfo job = new RpJobInfo();
            job.id = mServer.State.NextId("job");
            job.type = (int)type;
            job.args = JsonConvert.SerializeObject(args);
            job.runAt = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Send(ResponseId.JOB_INFO, job);
            Send(changed, message);
            Send(ResponseId.JOB_COMPLETE, new RpJobComplete { completedJobId = job.id });
        }
    }
}
