/*
 * Fills the military overview dialog with a per-type, per-level troop table and totals, and sends
 * the player to the infantry camp's training view from the train button. GetTroopDetail merges
 * available troops, troops in march teams and troops in training into one TroopVO per type and
 * level. It also records the totals in the two count fields that OnOpen then formats.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Military overview mediator.
/// </summary>
public class MilitaryOverviewMediator : Mediator<MilitaryOverviewDialog>
{
    /// <summary>
    /// Units in march teams, summed over all teams.
    /// </summary>
    private ulong mInTeamCount;
    /// <summary>
    /// Available units plus in-team units plus units in training.
    /// </summary>
    private ulong mOwnCount;

    public MilitaryOverviewMediator():base()
    {
    }

    public override void OnRegister()
    {
        base.OnRegister();
        AddListeners();   
    }

    public override void OnOpen(object param)
    {
        View.Init();
        // GetTroopDetail is evaluated before the other arguments, so the totals it sets are
        // current when the own/capacity text, such as "130 / 500", is built.
        View.SetData(GetTroopDetail(), mOwnCount+" / "+App.ProxyMgr.TroopProxy.TroopCapacity, mInTeamCount.ToString());
    }

    private void AddListeners()
    {
        //add listeners when View's buttons are clicked
        UIEventListener.Get(View.btnTrain.gameObject).onClick += Go2Train;
    }

    private void Go2Train(GameObject go)
    {
        View.CloseSelf();
        BuildingInfoDisplayVO bivo = new BuildingInfoDisplayVO();
        // The camp name is the enum name in lower case.
        bivo.name = BuildingType.InfantryCamp.ToString().ToLower();
        // Opens the troop training view for that building; the array carries the view id, the
        // building info and false.
        App.GUIMgr.MainChrome.OpenEventMenu(new object[]{GUIViewId.TroopTrainingView, bivo, false});
    }

    /// <summary>
    /// Collects troop detail list and statistics  of own, in team, training, troops
    /// </summary>
    /// <returns>The troop detail list.</returns>
    public List<TroopVO> GetTroopDetail()
    {
        List<TroopVO> troopDetailList = new List<TroopVO>();
        // Keyed by lower-case troop type name, then by level, so the team and training steps add
        // to the same TroopVO objects held in troopDetailList.
        Dictionary<string, Dictionary<int, TroopVO>> unitTypeLevelCount = new Dictionary<string, Dictionary<int, TroopVO>>();
        mOwnCount = 0;
        mInTeamCount = 0;

        //1. Collect own count
        TroopVO troopVO;
        foreach(KeyValuePair<TroopProxy.TroopType, Dictionary<int, ulong>> kvp in App.ProxyMgr.TroopProxy.AvailableTroops)
        {
            foreach(KeyValuePair<int, ulong> kvp1 in kvp.Value)
            {
                troopVO = new TroopVO();
                troopVO.troopType = kvp.Key;
                troopVO.troopName = kvp.Key.ToString().ToLower(); 
                troopVO.troopLevel = kvp1.Key;
                troopVO.ownCount = kvp1.Value;
                troopDetailList.Add(troopVO);
                mOwnCount += troopVO.ownCount;
                //record to calc in team count
                if(!unitTypeLevelCount.ContainsKey(troopVO.troopName))
                {
                    unitTypeLevelCount.Add(troopVO.troopName, new Dictionary<int, TroopVO>());
                }
                // Add throws if the same name and level appear twice.
                unitTypeLevelCount[troopVO.troopName].Add(troopVO.troopLevel, troopVO);
            }
        }

        //2. Calc in team count
        List<proto_structs.MarchTeam> teamList = App.ProxyMgr.MarchTeamProxy.GetAllMarchTeam();
        foreach(proto_structs.MarchTeam team in teamList)
        {
            foreach(proto_structs.General unit in team.generalList)
            {
                // Team units count as owned too: 100 available and 30 in teams give ownCount 130
                // and inTeamCount 30. Each unit's type and level must already exist among the
                // available troops, or the indexer throws KeyNotFoundException.
                unitTypeLevelCount[unit.unitType][unit.unitLevel].inTeamCount += unit.unitQty;
                unitTypeLevelCount[unit.unitType][unit.unitLevel].ownCount += unit.unitQty;
                mInTeamCount += unit.unitQty;
                mOwnCount += unit.unitQty;
            }
        }

        //3. Collect training troops
        foreach(JobVO job in App.ProxyMgr.JobProxy.TrainingJobs)
        {
            JobVO.TrainingJobArgs tja = job.TrainingArgs;
            // Training units add only to ownCount, with the same requirement that their type and
            // level already have an entry.
            unitTypeLevelCount[tja.type][tja.level].ownCount += (ulong)tja.quantity;
            mOwnCount += (ulong)tja.quantity;
        }



        // Entries still at zero after all three sources are dropped.
        troopDetailList.RemoveAll(delegate(TroopVO tvo) {
            return tvo.ownCount==0;
        }
        );

        // Highest level first, with equal levels ordered by troopType ascending.
        troopDetailList.Sort(TroopVO.CompareTroopByLevel);
        return troopDetailList;
    }
 

}
