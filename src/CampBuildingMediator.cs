/*
 * Shows or hides a camp building's "anim_training" child, depending on whether any training job
 * exists for this building's troop type. Opening derives the troop type from the building in its
 * slot. The check then runs on open and again on every heartbeat.
 */
using UnityEngine;
using System.Collections.Generic;
using proto_structs;

public class CampBuildingMediator : CityBuildingMediator
{
    private string troopType;

    public override void OnRegister()
    {
        base.OnRegister();

        AddListener(EventId.HeartBeat, OnHeartBeat);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        CityProxy cityProxy = App.ProxyMgr.CityProxy;

        proto_structs.Building building = cityProxy.GetBuilding(slotId);

        // troopType must be set before Reset runs, because Reset compares each training job's type
        // against it.
        troopType = TroopProxy.GetTroopType(building.name);

        Reset();
    }

    private void OnHeartBeat(object param)
    {
        Reset();
    }

    private void Reset()
    {
        CityProxy cityProxy = App.ProxyMgr.CityProxy;

        JobProxy jobProxy = App.ProxyMgr.JobProxy;
        List<JobVO> jobVOs = jobProxy.GetJobsByType(JobVO.JobType.Training);

        bool isTraining = false;
        for(int i = 0;i < jobVOs.Count;i++)
        {
            JobVO vo = jobVOs[i];
            JobVO.TrainingJobArgs args = vo.TrainingArgs;
            if(args.type == troopType)
            {
                isTraining = true;
                break;
            }
        }

        // If the view has no such child, the training state is still computed but nothing is
        // shown.
        Transform trans = View.transform.Find("anim_training");
        if(trans)
        {
            trans.gameObject.SetActive(isTraining);
        }
    }
}
