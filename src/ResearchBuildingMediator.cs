/*
 * Shows a research effect on the research building while any research job exists. Opening finds or
 * creates an "effect_root" child and hides it. On each heartbeat, the root is hidden when there
 * are no research jobs. Otherwise the effect prefab is loaded into the root if it is empty, and
 * the root is shown. Removal unloads the prefab resource only if an instance was attached.
 */
using UnityEngine;
using System.Collections.Generic;
using proto_structs;

public class ResearchBuildingMediator : CityBuildingMediator
{
    private GameObject researchEffectRoot;

    private const string RESEARCH_EFFECT_NAME = "ef_researchcenter_keyan";

    public override void OnRegister()
    {
        base.OnRegister();

        AddListener(EventId.HeartBeat, OnHeartBeat);
    }

    public override void OnOpen(object param)
    {
        base.OnOpen(param);

        AttachResearchEffect();

    }

    public override void OnRemove()
    {
        base.OnRemove();
        // A child under the root means the prefab was loaded, so only then is it unloaded.
        if(researchEffectRoot.transform.childCount>0)
            App.ResMgr.Unload(RESEARCH_EFFECT_NAME, typeof(GameObject));
    }

    private void AttachResearchEffect()
    {
        researchEffectRoot = Utils.FindChild(View.gameObject, "effect_root");
        if (null == researchEffectRoot)
        {
            researchEffectRoot = new GameObject("effect_root");
            Utils.AddChildAndReset(View.gameObject, researchEffectRoot);
        }
        // The root starts hidden; the next heartbeat decides whether it shows.
        Utils.SetActive(researchEffectRoot, false);
    }

    private void OnHeartBeat(object param)
    {

        if (null == researchEffectRoot || null == App.ProxyMgr || App.ProxyMgr.JobProxy == null)
            return;

        List<JobVO> jobVOs = App.ProxyMgr.JobProxy.GetJobsByType(JobVO.JobType.Research);
        // With no research jobs the root is hidden and the method returns before any loading.
        if (jobVOs.Count <= 0)
        {
            Utils.SetActive(researchEffectRoot, false);
            return;
        }
        // An empty root means no instance yet, so the load is requested again on each heartbeat
        // until a child has been added.
        if (researchEffectRoot.transform.childCount == 0)
        {
            App.ResMgr.LoadAsync<GameObject>(this, RESEARCH_EFFECT_NAME,
                delegate(GameObject prefab)
                {
                    GameObject researchEffect = GameObject.Instantiate(prefab) as GameObject;
                    // The instance's own layer is read before reparenting and reapplied
                    // recursively afterwards, so the whole effect keeps that layer.
                    int layer = researchEffect.layer;
                    Utils.AddChildAndReset(researchEffectRoot, researchEffect);
                    GameObjectExtension.SetLayerRec(researchEffect, layer);
                },
                // On failed
                delegate(string error)
                {
                    Debug.LogError(error);
                });

        }
        Utils.SetActive(researchEffectRoot, jobVOs.Count > 0);
    }
}
